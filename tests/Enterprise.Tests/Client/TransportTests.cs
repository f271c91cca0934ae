using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Wellazo.Dratetra.Exams.Communications.Protocols;
using Wellazo.Dratetra.Exams.Communications.V2Protocols;
using Wellazo.IO.FileWatchers;
using Wellazo.Net;
using Wellazo.Net.Web.Server;
using Xunit;
using Batch = ExamServer.Batch;
using Server = ExamServer.ExamServer;
using TcpClient = Wellazo.Net.TcpClient;

namespace Enterprise.Tests.Client
{
    public class TransportTests
    {
        /// <summary>
        /// Polls every 50 ms until the condition holds or the time runs out. The condition is
        /// checked once more at the end, so one that turns true right at the deadline still counts.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int seconds = 10)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(50);
            return condition();
        }

        /// <summary>
        /// The server takes port and port + 1. That is why the tests space their ports: 17432 and
        /// 17433 belong to this server, and 17434 and 17435 are free for other tests.
        /// </summary>
        private static Server StartServer(int port, string data)
        {
            var server = new Server(port, port + 1, data, new List<Batch> { new Batch { ExamNo = "1", Name = "A", BatchNo = "B", BankFile = "x.db" } });
            server.Start();
            return server;
        }

        /// <summary>
        /// Each call makes a new socket aimed at the loopback address, so a channel is never shared
        /// between connects.
        /// </summary>
        private static SocketChannel Channel(int port)
        {
            return new SocketChannel(new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp), CommunicationMode.Aggreance, null, null)
            {
                RemoteEndPoint = new IPChannelEndPoint(new IPEndPoint(IPAddress.Loopback, port))
            };
        }

        [Fact]
        public void RepliesMeetTheirRequestsAndAPermanentLinkComesBackAfterTheServerRestarts()
        {
            // A unique folder per run. It is kept across the restart so the second server starts
            // on the same data.
            var data = Path.Combine(Path.GetTempPath(), "examserver-" + Path.GetRandomFileName());
            var server = StartServer(17432, data);
            var processor = new ExamPackageProcessor();
            var connected = 0;
            var lost = 0;
            using (var client = new TcpClient())
            {
                client.OnConnected += (s, e) => Interlocked.Increment(ref connected);
                client.OnDisConnected += (s, e) => Interlocked.Increment(ref lost);
                // With the Permanent method the client is expected to reconnect on its own once
                // the server is back, which is what connected == 2 checks later.
                var channel = client.Connect(Channel(17432), processor, ConnectionMethod.Permanent, 2);
                Assert.True(WaitFor(() => connected == 1));

                // Sent together, each reply goes to its own request.
                var parameters = client.RequestAsync(channel, new CommandPackage(CommandType.SystemParamter), 3000);
                // Both requests are in flight before either result is read, so a reply matched to
                // the wrong request would fail the type checks.
                var login = client.RequestAsync(channel, processor.CreateLoginPackage("A", "1", false), 3000);
                Assert.IsType<SystemParamterPackage>(parameters.Result);
                Assert.Equal("B", Assert.IsType<LoginResponsePackage>(login.Result).Result.Single().BatchNo);

                // After the server goes down, a request must return null within its timeout rather
                // than hang or throw.
                server.Dispose();
                Assert.True(WaitFor(() => lost == 1));
                Assert.Null(client.Request(channel, new CommandPackage(CommandType.SystemParamter), 1000));

                // Same port and same data folder, so the existing channel can reach the new
                // server.
                server = StartServer(17432, data);
                Assert.True(WaitFor(() => connected == 2));
                Assert.IsType<SystemParamterPackage>(client.Request(channel, new CommandPackage(CommandType.SystemParamter), 3000));
            }
            // Disposes the restarted server, since the variable was reassigned.
            server.Dispose();
        }

        [Fact]
        public void ConnectGivesUpAfterItsRetries()
        {
            var disabled = new ManualResetEventSlim();
            using (var client = new TcpClient())
            {
                client.OnDisableConnected += (s, e) => disabled.Set();
                // Nothing listens on 17434. After its two retries the client must raise
                // OnDisableConnected and leave the channel disconnected.
                var channel = client.Connect(Channel(17434), new ExamPackageProcessor(), ConnectionMethod.Permanent, 2);

                Assert.True(disabled.Wait(10000));
                Assert.False(channel.Connected);
                Assert.Null(client.Request(channel, new CommandPackage(CommandType.SystemParamter), 1000));
            }
        }

        [Fact]
        public void CombineChangedFilesKeepsTheLastChangeOfEachFile()
        {
            var changes = new List<ChangedFile>
            {
                new ChangedFile("a.txt", null), new ChangedFile("b.txt", null), new ChangedFile(null, "a.txt"),
                new ChangedFile("c.txt", null), new ChangedFile(null, "c.txt"), new ChangedFile("C.TXT", null),
            };

            // Six changes collapse to 3, and names compare without regard to case. a.txt ends
            // removed. c.txt is removed and then re-added as C.TXT, so it counts as existing under
            // the last spelling.
            Assert.Equal(3, ChangedFile.CombineChangedFiles(changes, out var exist, out var removed));
            Assert.Equal(new[] { "b.txt", "C.TXT" }, exist.Select(o => o.Name));
            Assert.Equal(new[] { "a.txt" }, removed.Select(o => o.RemovedName));
        }

        [Fact]
        public void FileChangedWatcherQueuesTheChangesOfTheFolderOnce()
        {
            var path = Path.Combine(Path.GetTempPath(), "watch-" + Path.GetRandomFileName());
            // The subfolder exists before the watcher starts, so only the new file inside it is a
            // change.
            Directory.CreateDirectory(Path.Combine(path, "sub"));
            File.WriteAllText(Path.Combine(path, "old.txt"), "old");
            // old.txt is written before the watcher starts, so only its deletion is seen.
            using (var watcher = new FileChangedWatcher(path))
            {
                File.WriteAllText(Path.Combine(path, "sub", "new.txt"), "new");
                File.Delete(Path.Combine(path, "old.txt"));

                var changes = new List<ChangedFile>();
                // Changes may arrive over several dequeues, so they are collected until both are
                // present. The final Empty check proves nothing is queued a second time.
                Assert.True(WaitFor(() =>
                {
                    changes.AddRange(watcher.DequeueChangedFiles());
                    return changes.Any(o => o.RemovedName == "old.txt") && changes.Any(o => o.Name == Path.Combine("sub", "new.txt"));
                }));
                Assert.Empty(watcher.DequeueChangedFiles());
            }
        }

        [Fact]
        public void HttpServerServesTheFilesOfItsRootOnly()
        {
            var root = Path.Combine(Path.GetTempPath(), "web-" + Path.GetRandomFileName());
            Directory.CreateDirectory(root);
            File.WriteAllText(Path.Combine(root, "index.html"), "<p>chart</p>");
            // This file lies next to the root, not inside it. The encoded "..%2F" request below
            // tries to climb out of the root to reach it.
            File.WriteAllText(root + "-secret.txt", "secret");
            using (new HttpServer(root, 17435))
            using (var web = new WebClient())
            {
                Assert.Equal("<p>chart</p>", web.DownloadString("http://localhost:17435/index.html"));
                var missing = Assert.Throws<WebException>(() => web.DownloadString("http://localhost:17435/none.html"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
                var outside = Assert.Throws<WebException>(() => web.DownloadString("http://localhost:17435/..%2F" + Path.GetFileName(root) + "-secret.txt"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)outside.Response).StatusCode);
            }
        }
    }
}
