using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Wellazo.Communications;
using Wellazo.Dratetra.Exams.Communications.Protocols;

namespace Wellazo.Net
{
    /// <summary>
    /// 一条 TCP 连接。每个包是一帧：4 字节长度（小端），然后是包的 ToByteArray()。
    /// 客户端（TcpClient）和服务器端都用它收发。
    /// </summary>
    public class SocketChannel
    {
        private readonly object writeLock = new object();
        /// <summary>
        /// True once the socket has connected or tried to; such a socket cannot be connected again.
        /// </summary>
        private bool used;
        /// <summary>
        /// Volatile because Close may run on a different thread from the one that reads Connected.
        /// </summary>
        private volatile bool closed;

        /// <param name="socket">连接所用的套接字；服务器端传入已接受的连接。</param>
        /// <param name="mode">通信方式。</param>
        /// <param name="a">不使用（调用者传 null）。</param>
        /// <param name="b">不使用（调用者传 null）。</param>
        public SocketChannel(Socket socket, CommunicationMode mode, object a, object b)
        {
            this.Socket = socket;
            // An accepted socket counts as used, so Open replaces it instead of reconnecting it.
            this.used = socket.Connected;
        }

        private Socket Socket { get; set; }

        public IPChannelEndPoint RemoteEndPoint { get; set; }

        public IPChannelEndPoint LocalEndPoint
        {
            get
            {
                try
                {
                    return new IPChannelEndPoint(this.Socket.LocalEndPoint as IPEndPoint);
                }
                catch (ObjectDisposedException)
                {
                    return new IPChannelEndPoint(null);
                }
            }
        }

        /// <summary>
        /// closed is checked first, so Close reports disconnected at once.
        /// </summary>
        public bool Connected => !this.closed && this.Socket.Connected;

        /// <summary>
        /// 连接 RemoteEndPoint；套接字已用过（连过或连接失败）时换一个新的。
        /// </summary>
        internal void Open()
        {
            if (this.used)
            {
                var old = this.Socket;
                // Same address family, socket type and protocol, so the same endpoint still
                // applies.
                this.Socket = new Socket(old.AddressFamily, old.SocketType, old.ProtocolType);
                old.Dispose();
            }
            // Marked before Connect, so a failed attempt also forces a fresh socket next time.
            this.used = true;
            this.Socket.Connect(this.RemoteEndPoint.IPEndPoint);
            this.closed = false;
        }

        /// <summary>
        /// 写出一帧；连接断开时抛出 IOException、SocketException 或 ObjectDisposedException。
        /// </summary>
        public void Write(IPackage package)
        {
            var bytes = package.ToByteArray();
            var frame = new byte[bytes.Length + 4];
            // BitConverter uses host byte order, little-endian on Windows x86/x64; e.g. a 300-byte
            // package gets the prefix 2C 01 00 00.
            BitConverter.GetBytes(bytes.Length).CopyTo(frame, 0);
            bytes.CopyTo(frame, 4);
            // One write per frame under the lock, so frames from different threads never
            // interleave. The stream does not own the socket.
            lock (this.writeLock)
                new NetworkStream(this.Socket, false).Write(frame, 0, frame.Length);
        }

        /// <summary>
        /// 读一帧并还原为包；对方关闭连接时返回 null。
        /// </summary>
        public IPackage Read(ExamPackageProcessor processor)
        {
            // Neither the reader nor the stream owns the socket, so disposing them leaves the
            // connection open.
            using (var reader = new BinaryReader(new NetworkStream(this.Socket, false), Encoding.UTF8, true))
            {
                int length;
                try
                {
                    // If the peer closes before the length arrives, Read returns null.
                    length = reader.ReadInt32();
                }
                catch (EndOfStreamException)
                {
                    return null;
                }
                var bytes = reader.ReadBytes(length);
                // A frame cut short by a close also returns null, so no partial package is parsed.
                if (bytes.Length < length)
                    return null;
                return processor.Parse(bytes);
            }
        }

        public void Close()
        {
            // Set first, so Connected is false even if shutdown fails.
            this.closed = true;
            try
            {
                // Errors from shutdown are ignored, so Close always reaches Socket.Close.
                if (this.Socket.Connected)
                    this.Socket.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            this.Socket.Close();
        }
    }
}
