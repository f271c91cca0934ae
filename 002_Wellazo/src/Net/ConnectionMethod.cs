namespace Wellazo.Net
{
    /// <summary>
    /// TcpClient 的连接方式。
    /// </summary>
    public enum ConnectionMethod
    {
        /// <summary>
        /// 常连接：断线后自动重新连接。
        /// </summary>
        Permanent,
    }
}
