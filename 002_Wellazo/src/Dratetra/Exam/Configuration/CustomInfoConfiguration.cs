using System.Configuration;

namespace Wellazo.Dratetra.Exam.Configuration
{
    /// <summary>
    /// 客户端定制配置，app.config 中的 customConfig 节：标题、考试服务器列表、演示视频及下载地址、各功能按钮是否显示。
    /// </summary>
    public class CustomInfoConfiguration : ConfigurationSection
    {
        /// <summary>
        /// 未配置时使用的缺省配置。
        /// </summary>
        public static CustomInfoConfiguration Default { get; } = new CustomInfoConfiguration();

        /// <summary>
        /// Each ConfigurationProperty string is the attribute or element name in app.config;
        /// renaming one here without the file makes loading fail.
        /// </summary>
        [ConfigurationProperty("title")]
        public string Title => (string)this["title"];

        /// <summary>
        /// 考试服务器，每项的 url 为 "主机:端口"。
        /// </summary>
        [ConfigurationProperty("servers")]
        [ConfigurationCollection(typeof(ServerConfigurationElement))]
        public ServerConfigurationElementCollection Servers => (ServerConfigurationElementCollection)this["servers"];

        /// <summary>
        /// A missing element still reads as an element with default values, so its url and title
        /// come back unset.
        /// </summary>
        [ConfigurationProperty("onlineUrl")]
        public UrlElement OnlineUrl => (UrlElement)this["onlineUrl"];

        [ConfigurationProperty("downloadUrl")]
        public UrlElement DownloadUrl => (UrlElement)this["downloadUrl"];

        [ConfigurationProperty("localVideoUrl")]
        public UrlElement LocalVideoUrl => (UrlElement)this["localVideoUrl"];

        /// <summary>
        /// CustomButton is a UrlElement, so its url, title and isShow are all set on one element.
        /// </summary>
        [ConfigurationProperty("customButton")]
        public UrlElement CustomButton => (UrlElement)this["customButton"];

        /// <summary>
        /// These ShowElement switches read as hidden unless app.config sets isShow to true on them.
        /// </summary>
        [ConfigurationProperty("analyse")]
        public ShowElement Analyse => (ShowElement)this["analyse"];

        [ConfigurationProperty("btnCollection")]
        public ShowElement BtnCollection => (ShowElement)this["btnCollection"];

        [ConfigurationProperty("btnHelper")]
        public ShowElement BtnHelper => (ShowElement)this["btnHelper"];

        [ConfigurationProperty("btnNote")]
        public ShowElement BtnNote => (ShowElement)this["btnNote"];

        [ConfigurationProperty("oneQuestionGrade")]
        public ShowElement OneQuestionGrade => (ShowElement)this["oneQuestionGrade"];

        [ConfigurationProperty("examResource")]
        public ShowElement ExamResource => (ShowElement)this["examResource"];

        [ConfigurationProperty("customServices")]
        public ShowElement CustomServices => (ShowElement)this["customServices"];

        [ConfigurationProperty("tutorialVideo")]
        public ShowElement TutorialVideo => (ShowElement)this["tutorialVideo"];

        /// <summary>
        /// “我的练习”页的链接：报名、打印、查询成绩、考试时间、领证时间。
        /// </summary>
        [ConfigurationProperty("enroll")]
        public UrlElement Enroll => (UrlElement)this["enroll"];

        /// <summary>
        /// Like Enroll, these links stay hidden unless their element sets isShow, because
        /// UrlElement inherits that false default.
        /// </summary>
        [ConfigurationProperty("print")]
        public UrlElement Print => (UrlElement)this["print"];

        [ConfigurationProperty("seek")]
        public UrlElement Seek => (UrlElement)this["seek"];

        [ConfigurationProperty("examTime")]
        public UrlElement ExamTime => (UrlElement)this["examTime"];

        [ConfigurationProperty("cerTime")]
        public UrlElement CerTime => (UrlElement)this["cerTime"];
    }
}
