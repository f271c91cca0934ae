namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 缺省日志配置：Default.Source 给出时写入 Windows 事件日志的该来源。
    /// </summary>
    public class DefaultConfiger : ILogConfiger
    {
        /// <param name="name">日志名称，null 表示缺省。</param>
        public DefaultConfiger(string name)
        {
        }

        public LogConfigerItem Default { get; } = new LogConfigerItem();
    }

    /// <summary>
    /// 一项日志配置。
    /// </summary>
    public class LogConfigerItem
    {
        /// <summary>
        /// 事件日志来源。
        /// </summary>
        public string Source { get; set; }
    }
}
