using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Wellazo.Net.Web.Server
{
    /// <summary>
    /// 本机网页服务（echarts 等页面）：在本机的 port 端口上以 GET 提供 root 文件夹里的文件。
    /// </summary>
    public class HttpServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string root;

        public HttpServer(string root, int port)
        {
            // Relative to the application folder and made absolute once, so the prefix check on
            // each request compares full paths.
            this.root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root));
            this.listener.Prefixes.Add($"http://localhost:{port}/");
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            // Requests are handled one at a time on this thread.
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    // Close makes GetContext throw; any of these ends the thread.
                    return;
                }
                using (var response = context.Response)
                {
                    // The leading slash is trimmed so Combine does not treat the path as rooted.
                    // GetFullPath resolves ".." before the check, so "/../a.js" falls outside
                    // root.
                    var file = Path.GetFullPath(Path.Combine(this.root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                    // Only files inside root are served.
                    if (!file.StartsWith(this.root + Path.DirectorySeparatorChar) || !File.Exists(file))
                    {
                        response.StatusCode = (int)HttpStatusCode.NotFound;
                        // Leaving the using block sends the 404. A request for root itself also
                        // fails the check.
                        continue;
                    }
                    response.ContentType = ContentType(Path.GetExtension(file));
                    var bytes = File.ReadAllBytes(file);
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        private static string ContentType(string extension)
        {
            switch (extension.ToLowerInvariant())
            {
                case ".htm":
                case ".html": return "text/html; charset=utf-8";
                case ".js": return "application/javascript";
                case ".css": return "text/css";
                case ".json": return "application/json";
                default: return "application/octet-stream";
            }
        }

        public void Dispose()
        {
            this.listener.Close();
        }
    }
}
