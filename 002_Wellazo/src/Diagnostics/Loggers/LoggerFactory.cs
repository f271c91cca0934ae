using System.Diagnostics;

namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 创建日志记录器：配置给出事件日志来源时写事件日志，否则写到 Trace 监听器。
    /// </summary>
    public class LoggerFactory
    {
        public ILogger Create(ILogConfiger configer, string name)
        {
            // A null configer, Default or Source all lead to the Trace logger.
            var source = configer?.Default?.Source;
            // An empty Source is treated as none.
            if (!string.IsNullOrEmpty(source))
                return new EventLogLogger(source);
            return new TraceLogger(name);
        }

        private class TraceLogger : ILogger
        {
            private readonly string name;

            public TraceLogger(string name)
            {
                this.name = name;
            }

            public void WriteLine(string message)
            {
                // The logger's name serves as the category.
                WriteLine(message, name);
            }

            public void WriteLine(string message, string category)
            {
                Trace.WriteLine(message, category);
            }
        }

        private class EventLogLogger : ILogger
        {
            private readonly string source;

            public EventLogLogger(string source)
            {
                this.source = source;
            }

            public void WriteLine(string message)
            {
                // If the source is not registered, WriteEntry tries to create it, which needs
                // administrator rights.
                EventLog.WriteEntry(source, message);
            }

            public void WriteLine(string message, string category)
            {
                // The event log entry has no category text, so it is prefixed, as in "Exam:
                // started".
                EventLog.WriteEntry(source, $"{category}: {message}");
            }
        }
    }
}
