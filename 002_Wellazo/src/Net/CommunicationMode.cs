namespace Wellazo.Net
{
    /// <summary>
    /// 通道的通信方式。
    /// </summary>
    public enum CommunicationMode
    {
        /// <summary>
        /// 请求、回复和推送都在同一条连接上，各为一个带长度前缀的帧。
        /// </summary>
        Aggreance,
    }
}
