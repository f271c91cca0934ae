using System.Configuration;

namespace Wellazo.Dratetra.Exams.Clients.Properties
{
    /// <summary>
    /// 考试客户端的设置。SeverHost 和 SeverPort 可由用户改动并保存（Save）。
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the shared instance so it can be read and written from several
        /// threads.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// 考试服务器地址。
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("127.0.0.1")]
        public string SeverHost
        {
            get => (string)this[nameof(SeverHost)];
            // Assigning only changes the value in memory; it is kept for the next start only after
            // Save.
            set => this[nameof(SeverHost)] = value;
        }

        /// <summary>
        /// 考试服务器端口。
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("7000")]
        public int SeverPort
        {
            // The default string "7000" is converted to int on read; the setter must be given an
            // int.
            get => (int)this[nameof(SeverPort)];
            set => this[nameof(SeverPort)] = value;
        }

        /// <summary>
        /// 考试服务器的文件（HTTP）端口。
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("7001")]
        public int FilePort => (int)this[nameof(FilePort)];

        /// <summary>
        /// 本机 echarts 等网页服务的端口。
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("7002")]
        public int VirWebServerPort => (int)this[nameof(VirWebServerPort)];

        /// <summary>
        /// Application-scoped settings from here down have no setter; they are changed only in
        /// app.config.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("1.0")]
        public string Version => (string)this[nameof(Version)];

        /// <summary>
        /// 日志写入 Windows 事件日志。
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseEventLog => (bool)this[nameof(UseEventLog)];

        /// <summary>
        /// 只允许运行一个客户端。
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("True")]
        public bool SingletonMode => (bool)this[nameof(SingletonMode)];
    }
}
