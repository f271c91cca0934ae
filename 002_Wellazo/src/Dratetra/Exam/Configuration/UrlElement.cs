using System.Configuration;

namespace Wellazo.Dratetra.Exam.Configuration
{
    /// <summary>
    /// 带地址和标题的功能配置。
    /// </summary>
    public class UrlElement : ShowElement
    {
        /// <summary>
        /// Url and Title are optional, so either can be unset even when isShow is true.
        /// </summary>
        [ConfigurationProperty("url")]
        public string Url => (string)this["url"];

        [ConfigurationProperty("title")]
        public string Title => (string)this["title"];
    }
}
