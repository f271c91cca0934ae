using System.Net;

namespace Wellazo.Net
{
    /// <summary>
    /// 通道一端的地址。
    /// </summary>
    public class IPChannelEndPoint
    {
        public IPChannelEndPoint(IPEndPoint ep)
        {
            this.IPEndPoint = ep;
        }

        /// <summary>
        /// 地址；套接字尚未连接时可为 null。
        /// </summary>
        public IPEndPoint IPEndPoint { get; }
    }
}
