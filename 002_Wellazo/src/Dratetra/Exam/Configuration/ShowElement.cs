using System.Configuration;

namespace Wellazo.Dratetra.Exam.Configuration
{
    /// <summary>
    /// 一个功能（按钮）是否显示；没有配置的功能不显示。
    /// </summary>
    public class ShowElement : ConfigurationElement
    {
        /// <summary>
        /// A missing attribute and a missing element both read as false.
        /// </summary>
        [ConfigurationProperty("isShow", DefaultValue = false)]
        public bool IsShow => (bool)this["isShow"];
    }
}
