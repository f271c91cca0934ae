using System.Configuration;

namespace Wellazo.Dratetra.Exam.Configuration
{
    /// <summary>
    /// 一台考试服务器，url 为 "主机:端口"。
    /// </summary>
    public class ServerConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// url is the key, so two servers with the same "host:port" text cannot both be listed.
        /// </summary>
        [ConfigurationProperty("url", IsKey = true, IsRequired = true)]
        public string Url => (string)this["url"];
    }

    public class ServerConfigurationElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ServerConfigurationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Keys compare as whole strings, so the same host written two ways gives two servers.
            return ((ServerConfigurationElement)element).Url;
        }
    }
}
