using System;

namespace Wellazo.Communications
{
    /// <summary>
    /// 经 Wellazo.Net 收发的一个通信包。
    /// </summary>
    public interface IPackage
    {
        /// <summary>
        /// 包的标识。
        /// </summary>
        Guid Identity { get; }

        /// <summary>
        /// 回复包所回复的请求的 Identity；不是回复时为 Guid.Empty。
        /// </summary>
        Guid RequestIdentity { get; }

        /// <summary>
        /// 包在线路上的字节（不含长度前缀）。
        /// </summary>
        byte[] ToByteArray();
    }
}
