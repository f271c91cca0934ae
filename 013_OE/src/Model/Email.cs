using System;

namespace OE.Model
{
    /// <summary>
    /// 邮件：OEFile.data 中邮箱节点下的一个 Mail 节点（属性 SID、From、To、Cc、Subject、Attach、Flag、ReadState、Time，正文为节点文本）
    /// </summary>
    public class Email
    {
        public string SID { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Cc { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// 附件文件名，多个以“;”分隔；文件存于 OEAttach 目录，名后加 .attach
        /// </summary>
        public string Attach { get; set; }
        public string Flag { get; set; }
        /// <summary>
        /// Kept as an integer in the data file, so the EmailReadState values must not be
        /// renumbered.
        /// </summary>
        public EmailReadState ReadState { get; set; }
        public DateTime Time { get; set; }
        public string Content { get; set; }
    }
}
