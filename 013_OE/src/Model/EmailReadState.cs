namespace OE.Model
{
    /// <summary>
    /// 邮件读取状态，以整数存于 Mail@ReadState（"0" 读回为未读）
    /// </summary>
    public enum EmailReadState
    {
        UnRead = 0,
        Readed = 1,
        未读 = UnRead,
    }
}
