namespace BrabeRix.ParseParam
{
    /// <summary>
    /// OEFile.data中的一封邮件(Mail节点)
    /// </summary>
    internal class OutlookMail
    {
        public string From { get; set; }
        public string To { get; set; }
        public string Cc { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// Attach is one string per mail, so any list of attachments has to fit in that text.
        /// </summary>
        public string Attach { get; set; }
        /// <summary>
        /// 邮件正文
        /// </summary>
        public string Content { get; set; }
    }
}
