namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 日志配置。
    /// </summary>
    public interface ILogConfiger
    {
        /// <summary>
        /// May be null, and LoggerFactory then logs to Trace.
        /// </summary>
        LogConfigerItem Default { get; }
    }
}
