using System.Configuration;

namespace Wellazo.Configuration
{
    /// <summary>
    /// 读取应用程序配置文件中的配置节。
    /// </summary>
    public static class ConfigurationManager
    {
        /// <summary>
        /// 按名称读取配置节；名称为 null 时取第一个类型为 <typeparamref name="T"/> 的配置节。没有时返回 null。
        /// </summary>
        public static T GetSection<T>(string name = null) where T : ConfigurationSection
        {
            // Returns null when the named section is missing or is not a T.
            if (name != null)
                return System.Configuration.ConfigurationManager.GetSection(name) as T;
            // Opens the executable's configuration and returns the first T in section order, so
            // the order decides when there are several.
            var configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach (ConfigurationSection section in configuration.Sections)
            {
                if (section is T found)
                    return found;
            }
            return null;
        }
    }
}
