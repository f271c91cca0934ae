using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Wellazo.Communications;
using Wellazo.Dratetra.Exams.Communications.Protocols;

namespace Wellazo.Net
{
    /// <summary>
    /// 客户端的 TCP 连接：后台连接（可重试），请求按包的 Identity 与回复的 RequestIdentity 配对，
    /// 不是回复的包（服务器的推送）交给 ExamPackageProcessor.Process。
    /// </summary>
    public class TcpClient : IDisposable
    {
        /// <summary>
        /// Requests waiting for a reply, keyed by the Identity of the sent package. Request adds
        /// its own entry and always removes it; Receive completes entries with the reply, or with
        /// null once the connection ends.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, TaskCompletionSource<IPackage>> requests =
            new ConcurrentDictionary<Guid, TaskCompletionSource<IPackage>>();

        /// <summary>
        /// The channel of the latest Connect. A background loop whose channel is no longer this one
        /// ends instead of reconnecting.
        /// </summary>
        private SocketChannel channel;
        /// <summary>
        /// Written by Dispose and read by the background thread, hence volatile.
        /// </summary>
        private volatile bool disposed;

        /// <summary>
        /// 连接成功（也包括断线后重新连上）。
        /// </summary>
        public event EventHandler<EventArgs<SocketChannel>> OnConnected;

        /// <summary>
        /// 连接断开。
        /// </summary>
        public event EventHandler<EventArgs<SocketChannel>> OnDisConnected;

        /// <summary>
        /// 连接 retry 次都失败。
        /// </summary>
        public event EventHandler<EventArgs<SocketChannel>> OnDisableConnected;

        /// <summary>
        /// 不等结果即返回 channel；在后台连接 channel.RemoteEndPoint，最多 retry 次、每次间隔 1 秒，
        /// 连上后引发 OnConnected 并开始接收，都失败则引发 OnDisableConnected。Permanent 方式断线后
        /// 引发 OnDisConnected，并一直重新连接到连上或 Dispose 为止。
        /// </summary>
        public SocketChannel Connect(SocketChannel channel, ExamPackageProcessor processor, ConnectionMethod method, int retry)
        {
            this.channel = channel;
            // A background thread, so a pending connect or receive does not keep the process
            // alive.
            new Thread(() => this.Run(channel, processor, method, retry)) { IsBackground = true }.Start();
            return channel;
        }

        private void Run(SocketChannel channel, ExamPackageProcessor processor, ConnectionMethod method, int retry)
        {
            if (!this.Open(channel, retry))
            {
                if (!this.disposed)
                    this.OnDisableConnected?.Invoke(this, new EventArgs<SocketChannel>(channel));
                return;
            }

            while (true)
            {
                this.Receive(channel, processor);
                // After Dispose, or once Connect has been given another channel, the loop ends
                // without raising OnDisConnected.
                if (this.disposed || channel != this.channel)
                    return;
                this.OnDisConnected?.Invoke(this, new EventArgs<SocketChannel>(channel));
                if (method != ConnectionMethod.Permanent)
                    return;
                while (!this.Open(channel, retry))
                    if (this.disposed || channel != this.channel)
                        return;
            }
        }

        /// <summary>
        /// Makes at most retry attempts; with retry of 0 or less it returns false without trying.
        /// </summary>
        private bool Open(SocketChannel channel, int retry)
        {
            for (var i = 0; i < retry && !this.disposed; i++)
            {
                try
                {
                    channel.Open();
                    this.OnConnected?.Invoke(this, new EventArgs<SocketChannel>(channel));
                    return true;
                }
                catch (SocketException)
                {
                    // Only a SocketException counts as a failed attempt; the one-second wait also
                    // follows the last attempt.
                    Thread.Sleep(1000);
                }
            }
            return false;
        }

        private void Receive(SocketChannel channel, ExamPackageProcessor processor)
        {
            try
            {
                IPackage package;
                while ((package = channel.Read(processor)) != null)
                {
                    // An empty RequestIdentity marks a push. A reply whose request has already
                    // timed out finds no entry and also goes to the processor.
                    if (package.RequestIdentity != Guid.Empty && this.requests.TryRemove(package.RequestIdentity, out var request))
                        request.TrySetResult(package);
                    else
                        processor.Process(package);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidDataException)
            {
            }
            // Reached when Read returns null or throws one of the listed exceptions.
            channel.Close();
            // Requests still waiting get no reply on this connection.
            foreach (var identity in this.requests.Keys)
                if (this.requests.TryRemove(identity, out var request))
                    request.TrySetResult(null);
        }

        /// <summary>
        /// 发出请求并等待回复，最多 timeout 毫秒；未连接、断线或超时返回 null。
        /// </summary>
        public IPackage Request(SocketChannel channel, IPackage package, int timeout)
        {
            if (channel == null || !channel.Connected)
                return null;
            var request = new TaskCompletionSource<IPackage>();
            // Registered before Write, so a reply that arrives before Wait starts still finds its
            // entry.
            this.requests[package.Identity] = request;
            try
            {
                channel.Write(package);
                // A timeout of -1 waits without limit. Result is null when the connection ended
                // before the reply came.
                return request.Task.Wait(timeout) ? request.Task.Result : null;
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
            {
                return null;
            }
            finally
            {
                this.requests.TryRemove(package.Identity, out _);
            }
        }

        public Task<IPackage> RequestAsync(SocketChannel channel, IPackage package, int timeout)
        {
            // Holds a thread-pool thread for up to timeout.
            return Task.Run(() => this.Request(channel, package, timeout));
        }

        /// <summary>
        /// 发出不要回复的包；未连接或断线时不发。
        /// </summary>
        public void Send(SocketChannel channel, IPackage package)
        {
            if (channel == null || !channel.Connected)
                return;
            try
            {
                channel.Write(package);
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
            {
            }
        }

        public void Dispose()
        {
            this.disposed = true;
            // disposed is set before Close, so a receive loop that ends because of the close
            // returns without raising OnDisConnected or reconnecting.
            this.channel?.Close();
        }
    }
}
