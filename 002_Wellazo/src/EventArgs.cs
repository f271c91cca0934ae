namespace Wellazo
{
    /// <summary>
    /// 携带一个参数的事件数据。
    /// </summary>
    public class EventArgs<T> : System.EventArgs
    {
        public EventArgs(T argument)
        {
            // Argument is set only here and cannot change afterwards.
            Argument = argument;
        }

        public T Argument { get; }
    }
}
