namespace OE.Model
{
    /// <summary>
    /// Outlook 文件状态，以整数存于 Outlook@Receive：1 表示已收取邮件（评分只在此时读收件箱），0 表示还没有收取
    /// </summary>
    public enum OutlookState
    {
        Action = 1,
    }
}
