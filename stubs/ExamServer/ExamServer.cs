// Part of the exam server stand-in (stubs/ExamServer): a plain stand-in of the exam server, not the
// real one (a server that commands client machines is not rebuilt). On this machine's loopback address
// it answers the client's packages on the TCP port and serves files on the file port, and keeps what
// clients send in its data folder.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Wellazo.Communications;
using Wellazo.Dratetra.Exams.Communications.Models;
using Wellazo.Dratetra.Exams.Communications.Protocols;
using Wellazo.Dratetra.Exams.Communications.V2Protocols;
using Wellazo.Exams;
using Wellazo.Net;

namespace ExamServer
{
    /// <summary>
    /// The data folder holds: db/ (question banks served at /db/&lt;file&gt;), answers/&lt;batch-no&gt;.txt (the
    /// last heartbeat), commits/&lt;no&gt;.txt (committed scores), paper/&lt;batch&gt;/&lt;no&gt;.zip and
    /// datas/&lt;no&gt;.zip (uploaded folders), scores.json (practice scores).
    /// </summary>
    public class ExamServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly HttpListener fileListener = new HttpListener();
        private readonly ExamPackageProcessor processor = new ExamPackageProcessor();
        private readonly List<SocketChannel> channels = new List<SocketChannel>();
        private readonly object scoresLock = new object();
        private readonly ConcurrentDictionary<string, byte[]> answers = new ConcurrentDictionary<string, byte[]>();

        public ExamServer(int port, int filePort, string dataFolder, IList<Batch> batches)
        {
            this.FilePort = filePort;
            this.DataFolder = Path.GetFullPath(dataFolder);
            this.Batches = batches;
            this.listener = new TcpListener(IPAddress.Loopback, port);
            this.fileListener.Prefixes.Add($"http://{IPAddress.Loopback}:{filePort}/");
        }

        public int FilePort { get; }

        public string DataFolder { get; }

        public IList<Batch> Batches { get; }

        public TextWriter Log { get; set; } = TextWriter.Null;

        public void Start()
        {
            Directory.CreateDirectory(Path.Combine(this.DataFolder, "db"));
            this.listener.Start();
            this.fileListener.Start();
            new Thread(this.Accept) { IsBackground = true }.Start();
            new Thread(this.ServeFiles) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 执行一条控制台命令：countdown &lt;秒数&gt; 给所有考生加时，forceclose 让所有考生强制交卷，
        /// allowchoice 让所有考生可以再次进入选择题。
        /// 返回给控制台的说明。
        /// </summary>
        public string Execute(string command)
        {
            var words = (command ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault()?.ToLowerInvariant())
            {
                case "countdown" when words.Length == 2 && int.TryParse(words[1], out var seconds):
                    return $"countdown {seconds}s sent to {this.Push(new DelayPackage { Seconds = seconds })} client(s)";
                case "forceclose":
                    return $"forceclose sent to {this.Push(new CommandPackage(CommandType.ForceClosed))} client(s)";
                case "allowchoice":
                    return $"allowchoice sent to {this.Push(new CommandPackage(CommandType.AllowContinueChoice))} client(s)";
                default:
                    return "commands: countdown <seconds> | forceclose | allowchoice | quit";
            }
        }

        private int Push(IPackage package)
        {
            SocketChannel[] channels;
            lock (this.channels)
                channels = this.channels.ToArray();
            var count = 0;
            foreach (var channel in channels)
            {
                try
                {
                    channel.Write(package);
                    count++;
                }
                catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
                {
                }
            }
            return count;
        }

        private void Accept()
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = this.listener.AcceptSocket();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                var channel = new SocketChannel(socket, CommunicationMode.Aggreance, null, null);
                lock (this.channels)
                    this.channels.Add(channel);
                this.Log.WriteLine($"connected {socket.RemoteEndPoint}");
                new Thread(() => this.Serve(channel)) { IsBackground = true }.Start();
            }
        }

        private void Serve(SocketChannel channel)
        {
            try
            {
                IPackage package;
                while ((package = channel.Read(this.processor)) != null)
                {
                    var response = this.Answer(package, channel);
                    if (response != null)
                    {
                        response.RequestIdentity = package.Identity;
                        channel.Write(response);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidDataException)
            {
            }
            lock (this.channels)
                this.channels.Remove(channel);
            channel.Close();
            this.Log.WriteLine("disconnected");
        }

        /// <summary>
        /// 对一个包的回复；心跳不回复（null）。
        /// </summary>
        private ExamPackage Answer(IPackage package, SocketChannel channel)
        {
            switch (package)
            {
                case CommandPackage command when command.Command == CommandType.SystemParamter:
                    this.Log.WriteLine("system parameters");
                    return new SystemParamterPackage
                    {
                        Title = "考试服务器（替身）",
                        FilePort = this.FilePort,
                        LoginExcise = true,
                        ExciseFunction = ExciseFunction.ShowDemo | ExciseFunction.UsePractice | ExciseFunction.ViewAnalysis | ExciseFunction.ViewAnswer,
                        ShowScore = true,
                        StatusInterval = 1,
                        UploadInterval = 60,
                    };
                case CommandPackage command when command.Command == CommandType.Mode:
                    return new ExamModePackage
                    {
                        ExamMode = ExamMode.Exam,
                        Subjects = this.Batches.GroupBy(o => o.BankFile).Select(o => o.First())
                            .Select(o => new QuestionBankInfo { Id = o.SubjectId, Name = o.Subject, Path = o.BankFile }).ToList()
                    };
                case LoginPackage login:
                    return this.Login(login);
                case StartExamPackage start:
                    var started = this.Batches.FirstOrDefault(o => o.ExamId == start.Id);
                    this.Log.WriteLine($"start exam {start.Id}: {(started == null ? "unknown" : started.ExamNo)}");
                    return new StartExamResponsePackage { Result = started == null ? ResponseResult.Failed : ResponseResult.Done };
                case DownloadDataCommandPackage download:
                    // The student's choice answers of his last heartbeat go back as one Xml chunk (empty: none kept).
                    this.answers.TryGetValue(download.No ?? "", out var kept);
                    channel.Write(new TransferPaperPackage
                    {
                        Content = kept ?? new byte[0],
                        Postion = TransferPaperPackage.PositionType.Begin | TransferPaperPackage.PositionType.End,
                        TranferFileType = TransferPaperPackage.FileType.Xml
                    });
                    this.Log.WriteLine($"paper data {download.No}: {kept?.Length ?? 0} answer(s)");
                    return new ResponsePackage { Result = ResponseResult.Done };
                case UploadAnswerPackage answer:
                    this.answers[answer.StudentNo ?? ""] = answer.Answers ?? new byte[0];
                    var answersFolder = Path.Combine(this.DataFolder, "answers");
                    Directory.CreateDirectory(answersFolder);
                    File.WriteAllText(Path.Combine(answersFolder, Path.GetFileName(answer.StudentNo) + ".txt"),
                        $"LeftTime={answer.LeftTime}\r\nAnswers={string.Join(",", answer.Answers ?? new byte[0])}\r\n");
                    return null;
                case CommitPaperPackage commit:
                    var commits = Path.Combine(this.DataFolder, "commits");
                    Directory.CreateDirectory(commits);
                    File.WriteAllText(Path.Combine(commits, Path.GetFileName(commit.No) + ".txt"),
                        $"Score={commit.Score}\r\n" + string.Concat((commit.ItemsScore ?? new Dictionary<string, int>()).Select(o => $"{o.Key}={o.Value}\r\n")));
                    this.Log.WriteLine($"commit {commit.No}: {commit.Score}");
                    return new ResponsePackage { Result = ResponseResult.Done };
                default:
                    return new ResponsePackage { Result = ResponseResult.Failed };
            }
        }

        /// <summary>
        /// 已知考生得到他的批次；不登录的练习（没有准考证号）得到每个题库一项；其余回复 StudentNotFound。
        /// </summary>
        private ResponsePackage Login(LoginPackage login)
        {
            var batches = login.No == null && login.LoginMethod == LoginMethodType.Excise
                ? this.Batches.GroupBy(o => o.BankFile).Select(o => o.First()).ToList()
                : this.Batches.Where(o => o.ExamNo == login.No && o.Name == login.Name).ToList();
            this.Log.WriteLine($"login {login.No} {login.Name} ({login.LoginMethod}): {batches.Count} batch(es)");
            if (batches.Count == 0)
                return new ResponsePackage { Result = ResponseResult.StudentNotFound };
            var response = new LoginResponsePackage();
            response.Result.AddRange(batches.Select(o => new LoginResponsePackage.LoginResponseResult
            {
                BatchNo = o.BatchNo,
                ExamId = login.No == null ? null : o.ExamId,
                Subject = o.Subject,
                SubjectId = o.SubjectId,
                QuestionBankFileName = o.BankFile,
                HasDemoFile = false,
            }));
            return response;
        }

        private void ServeFiles()
        {
            while (this.fileListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this.fileListener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                using (var response = context.Response)
                {
                    byte[] body = null;
                    try
                    {
                        response.StatusCode = (int)this.ServeFile(context.Request, out body);
                    }
                    catch (Exception e) when (e is IOException || e is JsonException || e is HttpListenerException)
                    {
                        response.StatusCode = (int)HttpStatusCode.InternalServerError;
                    }
                    if (body != null)
                    {
                        response.ContentLength64 = body.Length;
                        response.OutputStream.Write(body, 0, body.Length);
                    }
                    this.Log.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.AbsolutePath}: {response.StatusCode}");
                }
            }
        }

        private HttpStatusCode ServeFile(HttpListenerRequest request, out byte[] body)
        {
            body = null;
            // The client writes some URLs with doubled slashes (//datas//x.zip): empty segments are dropped.
            var path = request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(Uri.UnescapeDataString).ToArray();
            if (path.Any(o => o != Path.GetFileName(o) || o == ".."))
                return HttpStatusCode.BadRequest;
            var post = request.HttpMethod == "POST";
            var route = string.Join("/", path.Take(path.Length - 1));

            if (post && (route == "datas" || path.Length == 3 && path[0] == "paper"))
            {
                var file = Path.Combine(this.DataFolder, Path.Combine(path));
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (var stream = File.Create(file))
                    request.InputStream.CopyTo(stream);
                return HttpStatusCode.OK;
            }
            if (!post && (route == "datas" || route == "db"))
            {
                var file = Path.Combine(this.DataFolder, Path.Combine(path));
                if (!File.Exists(file))
                    return HttpStatusCode.NotFound;
                body = File.ReadAllBytes(file);
                return HttpStatusCode.OK;
            }
            if (post && string.Join("/", path) == "api/exam")
            {
                ExciseScore score;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    score = JsonConvert.DeserializeObject<ExciseScore>(reader.ReadToEnd());
                lock (this.scoresLock)
                {
                    var scores = this.ReadScores();
                    scores.Add(score);
                    File.WriteAllText(this.ScoresFile, JsonConvert.SerializeObject(scores, Formatting.Indented), Encoding.UTF8);
                }
                return HttpStatusCode.OK;
            }
            if (!post && route == "api/exam")
            {
                List<ExciseScore> scores;
                lock (this.scoresLock)
                    scores = this.ReadScores();
                Guid.TryParse(path[2], out var examId);
                Guid.TryParse(request.QueryString["subject"], out var subjectId);
                body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(
                    scores.Where(o => o.StudentId == examId && o.SubjectId == subjectId).ToArray()));
                return HttpStatusCode.OK;
            }
            return HttpStatusCode.NotFound;
        }

        private string ScoresFile => Path.Combine(this.DataFolder, "scores.json");

        private List<ExciseScore> ReadScores()
        {
            return File.Exists(this.ScoresFile)
                ? JsonConvert.DeserializeObject<List<ExciseScore>>(File.ReadAllText(this.ScoresFile, Encoding.UTF8))
                : new List<ExciseScore>();
        }

        public void Dispose()
        {
            this.listener.Stop();
            this.fileListener.Close();
            lock (this.channels)
                foreach (var channel in this.channels.ToArray())
                    channel.Close();
        }
    }
}
