namespace Wellazo
{
    /// <summary>
    /// 带名称的值，例如按钮的文字和它启动的程序。
    /// </summary>
    public class NamedValuePair<T>
    {
        /// <summary>
        /// Name and value are set only here.
        /// </summary>
        public NamedValuePair(string name, T value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public T Value { get; }
    }
}
