namespace Wellazo.Windows
{
    /// <summary>
    /// 显示下一个窗口的方式。
    /// </summary>
    public enum DispatchNextWindowMethod
    {
        /// <summary>
        /// 非模式显示，立即返回。
        /// </summary>
        Async,
        /// <summary>
        /// 模式显示，下一个窗口关闭后才返回。
        /// </summary>
        Sync,
    }
}
