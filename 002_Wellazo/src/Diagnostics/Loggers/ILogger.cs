namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 日志记录器。
    /// </summary>
    public interface ILogger
    {
        void WriteLine(string message);

        /// <summary>
        /// Trace uses category as its category. The event log prefixes it to the text.
        /// </summary>
        void WriteLine(string message, string category);
    }
}
