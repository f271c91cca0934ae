namespace BrabeRix.ParseParam
{
    /// <summary>
    /// OE仿真(OEFile.data)的评分属性，名称即评分约定的PropKey：Pop3*为收件箱，Smtp*为已发送邮件
    /// </summary>
    internal enum BOOutlookEnum
    {
        /// <summary>
        /// 不支持的属性
        /// </summary>
        NotSupport = 0,
        OEContacts,
        Pop3From,
        Pop3To,
        Pop3Subject,
        Pop3Content,
        Pop3Attach,
        SmtpFrom,
        SmtpTo,
        SmtpSubject,
        SmtpContent,
        SmtpAttach,
        /// <summary>
        /// SmtpReply has no Pop3 counterpart and applies only to sent mail.
        /// </summary>
        SmtpReply
    }
}
