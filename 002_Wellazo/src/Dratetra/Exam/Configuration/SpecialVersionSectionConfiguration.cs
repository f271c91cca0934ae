using System.Configuration;

namespace Wellazo.Dratetra.Exam.Configuration
{
    /// <summary>
    /// 特别版本配置，app.config 中的 encryptConfig 节。
    /// </summary>
    public class SpecialVersionSectionConfiguration : ConfigurationSection
    {
        /// <summary>
        /// All three switches default to false, so a missing or empty encryptConfig section gives
        /// the ordinary version.
        /// </summary>
        [ConfigurationProperty("useChoiceNotice", DefaultValue = false)]
        public bool UseChoiceNotice => (bool)this["useChoiceNotice"];

        [ConfigurationProperty("useKeywords", DefaultValue = false)]
        public bool UseKeywords => (bool)this["useKeywords"];

        /// <summary>
        /// 调试版本显示评分规则按钮。
        /// </summary>
        [ConfigurationProperty("debugVersion", DefaultValue = false)]
        public bool DebugVersion => (bool)this["debugVersion"];
    }
}
