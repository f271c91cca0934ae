/*
 * Runs the exam client's link to the exam server. InitliazeCommunication must run first: it opens
 * a permanent TCP connection and blocks until the client's connect or connect-failed event signals
 * one of two wait handles, offering to reconfigure the server address after a failure. It then
 * loads system parameters, including the file port that every HTTP upload and download URL uses.
 * After that, a timer sends the current answers every five seconds, and other callers make
 * request/response calls for login, exam start, subject choice and paper commit. Packages pushed
 * by the server come in through the processor's ProcessComplete event: commands change the exam
 * context, and paper transfers are rebuilt in AnswerPaper and then restored into the exam or the
 * student directory.
 */
using Wellazo.Attributes;
using Wellazo.Communications;
using Wellazo.DesignPatterns;
using Wellazo.DesignPatterns.Command;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.IO;
using Wellazo.IO.FileWatchers;
using Wellazo.Net;
using Wellazo.Dratetra.Exams.Clients.Business;
using Wellazo.Dratetra.Exams.Clients.UI.Forms;
using Wellazo.Dratetra.Exams.Communications.V2Protocols;
using Wellazo.Dratetra.Exams.Communications.Protocols;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Wellazo.Exams;
using TcpClient = Wellazo.Net.TcpClient;
using CommandPackage = Wellazo.Dratetra.Exams.Communications.Protocols.CommandPackage;

namespace Wellazo.Dratetra.Exams.Clients.Communications
{
    public class CommunicationHelper : IDisposable
    {
        /// <summary>
        /// Keyed by file name. UpdateDeleteFileList drops a key once that name appears among
        /// existing files and adds removed files under their RemovedName. If the same RemovedName
        /// comes in more than once, the first entry is kept.
        /// </summary>
        private IDictionary<string, ChangedFile> DeleteFiles;
        public CommunicationHelper()
        {
            this.Processor = new ExamPackageProcessor { MaxProcessThreadCount = 50 };
            this.Client = new TcpClient();

            this.DeleteFiles = new Dictionary<string, ChangedFile>();

            // The disconnected and connected handles are the two that InitliazeCommunication waits
            // on. Each is an AutoResetEvent, so every wait consumes one signal and the next retry
            // waits for a new outcome.
            this.WaitDisConnected = new AutoResetEvent(false);
            this.WaitConnected = new AutoResetEvent(false);
            // Set when an empty paper-transfer package arrives.
            this.WaitDownPaperComplete = new AutoResetEvent(false);
        }

        /// <summary>
        /// Kept in a property so the heartbeat timer stays referenced; a System.Threading.Timer
        /// with no live reference can be collected and stop firing.
        /// </summary>
        private System.Threading.Timer Timer { get; set; }

        /// <summary>
        /// Raised with true from the connected handler and false when an established connection is
        /// lost.
        /// </summary>
        public event Action<bool> NotifiNetworkStatus;

        private AutoResetEvent WaitDisConnected { get; }
        private AutoResetEvent WaitConnected { get; }
        private AutoResetEvent WaitDownPaperComplete { get; }


        /// <summary>
        /// Returns false if the user declines to reconfigure or cancels the server dialog.
        /// Otherwise it returns RetriveSystemParamter's result, so a true here also means the file
        /// port and other global parameters are loaded.
        /// </summary>
        public bool InitliazeCommunication(ClientGlobalVar globalVar, IPEndPoint iPEndPoint)
        {
            // The HTTP URLs are built from the settings' host: it is the server chosen at start, as
            // the reconfigure dialog below sets it.
            Clients.Properties.Settings.Default.SeverHost = iPEndPoint.Address.ToString();
            Clients.Properties.Settings.Default.SeverPort = iPEndPoint.Port;
            var channel = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            var conn = new SocketChannel(channel, CommunicationMode.Aggreance, null, null)
            {
                RemoteEndPoint = new IPChannelEndPoint(iPEndPoint)
            };
            // The handlers are attached before Connect so the connection outcome is sure to reach
            // the wait handles below.
            this.Client.OnConnected += this.ExamClient_OnConnected;
            this.Client.OnDisConnected += Client_OnDisConnected;
            this.Client.OnDisableConnected += ExamClient_OnDisableConnected;
            this.Processor.ProcessComplete += Processor_ProcessComplete;

            // The returned channel is kept in Socket; every later Request and Send in this class
            // goes through it.
            this.Socket = this.Client.Connect(conn, this.Processor, ConnectionMethod.Permanent, 2);

            // Due time 0 with a 5000 ms period: the first heartbeat fires at once, possibly before
            // the connection is up. UploadAnswer checks Socket.Connected for that reason.
            this.Timer = new System.Threading.Timer(this.SendHeartBeat, null, 0, 5000);
            // WaitAny returns the index of the handle that fired. Index 0 (WaitDisConnected) means
            // the attempt failed and the loop body runs. Index 1 (WaitConnected) ends the loop.
            // After a reconfigured retry, the loop waits again for that attempt's outcome.
            while (WaitHandle.WaitAny(new[] { WaitDisConnected, WaitConnected }) == 0)
            {
                // The prompt asks whether to reconfigure the server IP and port. No disposes the
                // client and gives up.
                if (MessageBox.Show("无法连接到考试服务器，是否重新配置服务器IP地址及端口？", "提示", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    var global = GlobalVar.Instance<ClientGlobalVar>();
                    var setServerForm = new SetServer();
                    if (setServerForm.ShowDialog() == DialogResult.OK)
                    {
                        // The saved host and port are used for this retry and on later runs; the
                        // host also by every HTTP upload and download URL.
                        Clients.Properties.Settings.Default.SeverHost =
                            setServerForm.ServerIpEndPoint.Address.ToString();
                        Clients.Properties.Settings.Default.SeverPort = setServerForm.ServerIpEndPoint.Port;

                        Clients.Properties.Settings.Default.Save();
                        // The failed socket is released, and a fresh socket and channel are built
                        // from the values just saved.
                        channel.Dispose();
                        channel = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        conn = new SocketChannel(channel, CommunicationMode.Aggreance, null, null)
                        {
                            RemoteEndPoint =
                                new IPChannelEndPoint(new IPEndPoint(
                                    IPAddress.Parse(Clients.Properties.Settings.Default.SeverHost),
                                    Clients.Properties.Settings.Default.SeverPort))
                        };

                        this.Socket = this.Client.Connect(conn, this.Processor, ConnectionMethod.Permanent, 4);
                    }
                    else
                        return false;
                }
                else
                {
                    this.Client.Dispose();
                    return false;
                }
            }
            // Only reached once WaitConnected has fired.
            return this.RetriveSystemParamter(globalVar);
        }

        /// <summary>
        /// Fires for a connection that is lost. A failed connect attempt goes to
        /// ExamClient_OnDisableConnected instead.
        /// </summary>
        private void Client_OnDisConnected(object sender, EventArgs<SocketChannel> e)
        {
            Program.Logger.WriteLine($"{e.Argument.LocalEndPoint.IPEndPoint}", "CONNECTED LOST");
            this.NotifiNetworkStatus?.Invoke(false);
        }

        /// <summary>
        /// Timer callback on a thread-pool thread. It goes through the global instance's helper and
        /// passes the current ExamContext, which may be null; UploadAnswer then does nothing.
        /// </summary>
        private void SendHeartBeat(object state)
        {
            GlobalVar.Instance<ClientGlobalVar>().CommunicationHelper.UploadAnswer(this.ExamContext);
        }

        /// <summary>
        /// Waits up to 3000 ms. It returns null on timeout or on any response that is not a
        /// StartExamResponsePackage.
        /// </summary>
        public StartExamResponsePackage StartExam(string id)
        {
            var examPackage = this.Processor.CreateStartExamPackage(id);
            var response = this.Client.Request(this.Socket, examPackage, 3000);
            var packageResponse = response as StartExamResponsePackage;
            if (packageResponse != null)
            {
                return (StartExamResponsePackage)packageResponse;
            }

            return null;
        }

        /// <summary>
        /// Returns the login results from a LoginResponsePackage. A plain ResponsePackage has its
        /// result text shown in a message box and yields null, as does a timeout or any other
        /// package type.
        /// </summary>
        public List<LoginResponsePackage.LoginResponseResult> Login(string no, string name, bool isExcise)
        {
            var examPackage = this.Processor.CreateLoginPackage(name, no, isExcise);
            var response = this.Client.Request(this.Socket, this.Processor.CreateLoginPackage(name, no, isExcise), 3000);
            var packageResponse = response as LoginResponsePackage;
            if (packageResponse != null)
            {
                return ((LoginResponsePackage)packageResponse).Result;
            }

            var responsePackage = response as ResponsePackage;
            if (responsePackage != null)
            {
                var result = responsePackage.Result;
                MessageBox.Show(result.ToString2(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return null;
        }

        public SocketChannel Socket { get; set; }

        private ExamPackageProcessor Processor { get; }
        public TcpClient Client { get; }

        /// <summary>
        /// Read from the global instance on every access. It is null when the global context is
        /// missing or of another type.
        /// </summary>
        public ExamContext ExamContext => GlobalVar.Instance().ExamContext as ExamContext;

        /// <summary>
        /// Sends a fire-and-forget snapshot of the choice answers. StudentNo is "BatchNo-ExamNo".
        /// LeftTime is whole seconds with the fraction cut off, so 90.8 s becomes 90.
        /// </summary>
        public void UploadAnswer(ExamContext exam)
        {
            if (this.Socket.Connected && exam != null && exam.InitliazeComplete)
            {
                var student = exam.ExamStudent;
                var cmd = new UploadAnswerPackage(null)
                {
                    StudentNo = $"{student.BatchNo}-{student.ExamNo}",
                    LeftTime = (int)exam.LeftTime.TotalSeconds
                };

                // Gives one byte per question of every non-operation group, in dictionary
                // enumeration order. The byte is the low byte of the first answer character, or 0
                // if unanswered: answers "A", none, "C" give 65, 0, 67. ProcesseDownloadFile's Xml
                // branch maps bytes back to questions in the same order.
                var answers = from v in exam.Questions
                              where !v.Key.IsOperationType
                              from g in v.Value
                              select (byte)(g.StudentAnswer == null ? 0 : g.StudentAnswer[0]);

                cmd.Answers = answers.ToArray();

                // Send is used rather than Request, so no reply is awaited.
                this.Client.Send(this.Socket, cmd);
            }
        }

        /// <summary>
        /// The last argument of the ZipArchive constructor is leaveOpen, so baseStream stays open
        /// for the caller after the archive is written. Paths that are neither a directory nor a
        /// file are skipped.
        /// </summary>
        public static void CreateZip(Stream baseStream, string sourcepath, IList<ChangedFile> existFiles, IList<ChangedFile> removedFiles, bool useAbsolutePath = false)
        {
            var sourceUri = new Uri(sourcepath + "\\");
            using (var zipArchive = new ZipArchive(baseStream, ZipArchiveMode.Create, true))
            {
                foreach (var file in existFiles.Select(o => o.Name))
                {
                    // Without useAbsolutePath, names are relative to sourcepath: sourcepath C:\s
                    // with name a\b.txt reads C:\s\a\b.txt and stores the entry as a\b.txt.
                    var filePath = useAbsolutePath ? file : Path.Combine(sourcepath, file);
                    var displayPath = useAbsolutePath ? new Uri(sourcepath).MakeRelative(new Uri(filePath)) : file;
                    if (Directory.Exists(filePath))
                    {
                        // A trailing "/" marks the entry as a directory inside the zip.
                        var entry = zipArchive.CreateEntry(displayPath + "/");
                        entry.LastWriteTime = Directory.GetLastWriteTime(filePath);
                    }
                    else if (File.Exists(filePath))
                    {
                        try
                        {
                            // A file that throws IOException here, for example one still locked,
                            // is left out of the archive without error.
                            zipArchive.CreateEntryFromFile(filePath, displayPath);
                        }
                        catch (IOException)
                        {
                        }
                    }
                }

                // The "~~.~~" entry is a manifest: one ChangedFile.ToString() per line,
                // CRLF-separated and UTF-8 encoded, covering both existing and removed files. It
                // is written only when at least one file is listed.
                var allFiles = existFiles.Concat(removedFiles);
                if (allFiles.Count() > 0)
                {
                    var info = string.Join("\r\n", allFiles.Select(o => o.ToString()));
                    var entry = zipArchive.CreateEntry("~~.~~");
                    var bytes = Encoding.UTF8.GetBytes(info);
                    using (var fileEntry = entry.Open())
                    {
                        fileEntry.Write(bytes, 0, bytes.Length);
                        fileEntry.Close();
                    }

                }
            }
        }

        /// <summary>
        /// POSTs the stream from its current position to /paper/BatchNo/ExamNo.zip on the settings
        /// host and the FilePort from system parameters. GetResponse waits for the server's reply.
        /// Every exception is swallowed, so the caller cannot tell whether the upload succeeded.
        /// </summary>
        public void UploadPaper(Student student, FileStream m)
        {
            try
            {
                var file = string.Format(@"http://{0}:{1}/paper/{2}/{3}.zip", Clients.Properties.Settings.Default.SeverHost, GlobalVar.Instance<ClientGlobalVar>().FilePort, student.BatchNo, student.ExamNo);
                var request = WebRequest.Create(file);
                request.Method = "POST";

                using (var stream = request.GetRequestStream())
                {
                    m.CopyTo(stream);
                    stream.Close();
                    using (var response = request.GetResponse())
                    {
                    }
                }
            }
            catch (Exception exp)
            {
                //Continue.
            }
        }

        /// <summary>
        /// Keeps DeleteFiles current: a name that exists again is no longer pending deletion.
        /// </summary>
        private void UpdateDeleteFileList(IList<ChangedFile> exists, IList<ChangedFile> delete)
        {
            foreach (var file in exists)
            {
                if (DeleteFiles.ContainsKey(file.Name))
                    DeleteFiles.Remove(file.Name);
            }

            foreach (var file in delete)
                if (!DeleteFiles.ContainsKey(file.RemovedName))
                    DeleteFiles.Add(file.RemovedName, file);
        }

        /// <summary>
        /// Runs only in Exam mode and only while the exam is not Completed. Even though only
        /// changed files trigger it, the whole student directory is uploaded, to the same
        /// /datas/ExamNo.zip that DownloadWithWeb fetches.
        /// </summary>
        public void UploadPaper(ExamContext st)
        {
            if (st.ExamStatus == ExamStatus.Completed)
                return;

            var b = new byte[32 * 30];
            var length = b.Length;
            var mode = st.ExamMode;

            if (mode == ExamMode.Exam)
            {
                var path = ExamHelper.StudentPath(st.ExamStudent);

                // Changes are dequeued before the upload. If the upload throws, the next call
                // uploads again only after further changes are queued.
                var changedFiles = st.FileChangedWatcher.DequeueChangedFiles().ToList();
                if (ChangedFile.CombineChangedFiles(changedFiles, out var existFiles, out var removedFiles) > 0)
                {
                    try
                    {
                        var paperFile = Path.Combine(Path.GetTempPath(), $"{Path.GetRandomFileName()}.zip");
                        var tempStudentPath = Path.Combine(Path.GetTempPath(), $"{Path.GetRandomFileName()}");
                        // The zip is built from a copy in a random temp folder, so it holds the
                        // directory as it was at copy time.
                        FileSystemInfoHelper.Copy(new DirectoryInfo(path), tempStudentPath);

                        ZipFile.CreateFromDirectory(tempStudentPath, paperFile);
                        FileSystemInfoHelper.DeleteForce(new DirectoryInfo(tempStudentPath));
                        var file = string.Format(@"http://{0}:{1}/datas/{2}.zip", Clients.Properties.Settings.Default.SeverHost, GlobalVar.Instance<ClientGlobalVar>().FilePort,st.ExamStudent.ExamNo);

                        var request = WebRequest.Create(file);
                        request.Method = "POST";

                        using (var fs = new FileStream(paperFile, FileMode.Open, FileAccess.Read))
                        using (Stream stream = request.GetRequestStream())
                        {
                            fs.CopyTo(stream);
                            stream.Close();
                            using (var response = request.GetResponse())
                            {

                            }
                        }
                        File.Delete(paperFile);
                        FileSystemInfoHelper.DeleteForce(new DirectoryInfo(tempStudentPath));
                    }
                    catch (Exception exp)
                    {
                    }


                }
            }
        }


        /// <summary>
        /// Restores the student directory from the server's /datas/ExamNo.zip backup and reports
        /// success. A failure before the old directory has been moved aside, including the rename
        /// itself failing (for example when a "~" folder already exists), returns false and leaves
        /// the directory as it was.
        /// </summary>
        private async Task<bool> DownloadWithWeb(Student st)
        {
            try
            {
                var path = ExamHelper.StudentPath(st);
                var request =
                    WebRequest.Create(string.Format("http://{0}:{1}//datas//{2}.zip", Clients.Properties.Settings.Default.SeverHost, GlobalVar.Instance<ClientGlobalVar>().FilePort, st.ExamNo));
                var fil = Path.Combine(path, $"{st.ExamNo}.zip");
                request.Method = "GET";

                if(File.Exists(fil))
                    File.Delete(fil);
                // GetTempFileName already returns a full path and creates an empty file.
                // Path.Combine keeps a rooted second argument, so the result is that file;
                // OpenOrCreate then overwrites it.
                var file = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());
                using (var fs = new FileStream(file, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    using (var response = request.GetResponse())
                        response.GetResponseStream().CopyTo(fs);
                    fs.Close();
                }

                // The current directory becomes the backup path plus "~" (C:\x\123 becomes
                // C:\x\123~) and is restored if extraction fails.
                Directory.Move(path,path+"~");
                try
                {
                    ExtractZipToDirectory(file, path);
                }
                catch (Exception exp)
                {
                    if (Directory.Exists(path))
                        FileSystemInfoHelper.DeleteForce(new DirectoryInfo(path));
                    Directory.Move(path+"~", path);
                    return false;
                }

                File.Delete(file);

                if(Directory.Exists(path+"~"))
                    FileSystemInfoHelper.DeleteForce(new DirectoryInfo(path+"~"));

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Extracts into destination, creating it if needed. A failure partway leaves the already
        /// extracted entries in place; both callers undo this with their "~" backup.
        /// </summary>
        private static void ExtractZipToDirectory(string zipFile, string destination)
        {
            var root = Path.GetFullPath(destination);
            // The trailing separator makes the prefix test exact: with root C:\a\b, a target
            // C:\a\bc\f would otherwise pass.
            var rootWithSeparator = root.EndsWith(Path.DirectorySeparatorChar.ToString())
                ? root
                : root + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            using (var archive = ZipFile.OpenRead(zipFile))
            {
                foreach (var entry in archive.Entries)
                {
                    var target = Path.GetFullPath(Path.Combine(root, entry.FullName));
                    // Entry names such as ..\x resolve outside the root and abort the whole
                    // extraction. The comparison ignores case, as Windows paths do.
                    if (!target.StartsWith(rootWithSeparator, StringComparison.OrdinalIgnoreCase))
                        throw new IOException($"Zip entry '{entry.FullName}' lies outside the target directory.");
                    // An entry name that ends in a separator has no file name and only creates a
                    // directory.
                    if (Path.GetFileName(target).Length == 0)
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    // Overwrite is false, so a duplicate entry name or an existing file throws
                    // IOException.
                    entry.ExtractToFile(target, false);
                }
            }
        }

        /// <summary>
        /// Sends the DownLoadPaperData request ("BatchNo-ExamNo", 10 s timeout) without awaiting
        /// its reply. When downpaper is set, it also fetches the HTTP backup.
        /// </summary>
        public async Task DownloadPaperData(Student st, bool downpaper = false)
        {
            var pack = new DownloadDataCommandPackage(CommandType.DownLoadPaperData, false)
            {
                No = $"{st.BatchNo}-{st.ExamNo}"
            };
            var data = pack.ToByteArray();
            var response = this.Client.RequestAsync(this.Socket, pack, 10000);

            var times = 0;
            if (downpaper)
            {
                // The download runs before times is tested. Failures move times to 1, 2 and then
                // 3, and the message is shown on the third. The condition then calls
                // DownloadWithWeb once more before times < 3 ends the loop, so there are up to
                // four attempts.
                while (!(downpaper = await this.DownloadWithWeb(st)) && times < 3)
                {
                    if (++times == 3)
                        MessageBox.Show("没有备份文件下载，联系老师，修改状态为重新考试", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Holds the paper-transfer chunks received so far. It is created on a Begin package and
        /// read on an End package.
        /// </summary>
        private MemoryStream AnswerPaper { get; set; }

        /// <summary>
        /// Rebuilds a paper sent in chunks by the server. A single package flagged both Begin and
        /// End carries the whole transfer.
        /// </summary>
        private void ProcesseDownloadFile(TransferPaperPackage arg)
        {
            if (this.ExamContext == null)
                return;

            var current = arg;

            // An empty package only signals WaitDownPaperComplete and appends nothing.
            if (current.Content.Length == 0)
            {
                this.WaitDownPaperComplete.Set();
                return;
            }

            {
                if (current.Postion.HasFlag(TransferPaperPackage.PositionType.Begin))
                    this.AnswerPaper = new MemoryStream();
                if (current.Content.Length != 0)
                    this.AnswerPaper.Write(arg.Content, 0, arg.Content.Length);

                if (current.Postion.HasFlag(TransferPaperPackage.PositionType.End))
                {
                    // The Xml branch reads only this final package's bytes, not the buffered
                    // stream.
                    if (arg.TranferFileType == TransferPaperPackage.FileType.Xml)
                    {
                        var answers =
                            this.ExamContext.Questions.Where(o => !o.Key.IsOperationType).SelectMany(o => o.Value).
                                ToArray();

                        // Byte i restores question i of all non-operation groups in order. A 0
                        // clears the answer and leaves IsDone unchanged. Extra bytes or questions
                        // beyond the shorter length are ignored.
                        for (var i = 0; i < Math.Min(arg.Content.Length, answers.Length); i++)
                        {
                            // A byte of 65 restores the answer "A", which reverses the byte
                            // mapping in UploadAnswer.
                            answers[i].StudentAnswer = arg.Content[i] == 0 ? null : ((char)arg.Content[i]).ToString();
                            if (arg.Content[i] != 0)
                                answers[i].IsDone = true;
                        }
                    }
                    else
                    {
                        try
                        {
                            // Rewound before the buffer is copied out; ToArray returns the whole
                            // buffer regardless of position.
                            this.AnswerPaper.Seek(0, SeekOrigin.Begin);

                            var paperFile = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());

                            File.WriteAllBytes(paperFile, AnswerPaper.ToArray());

                            var zip = new ZipArchive(this.AnswerPaper);

                            var path = ExamHelper.StudentPath(this.ExamContext.ExamStudent);
                            // Uses the same "~" backup and restore steps as DownloadWithWeb. On a
                            // failed extraction, the temp file and the buffer are left as they
                            // are.
                            Directory.Move(path, path + "~");
                            try
                            {
                                ExtractZipToDirectory(paperFile, path);
                            }
                            catch (Exception exp)
                            {
                                if (Directory.Exists(path))
                                    FileSystemInfoHelper.DeleteForce(new DirectoryInfo(path));
                                Directory.Move(path + "~", path);
                                return;
                            }
                            File.Delete(paperFile);

                            this.AnswerPaper.Close();
                            this.AnswerPaper.Dispose();

                            if(Directory.Exists(path+"~"))
                                 FileSystemInfoHelper.DeleteForce(new DirectoryInfo(path + "~"));
                        }
                        catch (Exception exp)
                        {
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Package types other than Command and TranferPaper, ScreenRequest included, are ignored.
        /// </summary>
        private void Processor_ProcessComplete(object sender, EventArgs<IPackage> e)
        {
            switch ((e.Argument as ExamPackage).PackageType)
            {
                case PackageType.ScreenRequest:
                    {
                        break;
                    }
                case PackageType.Command:
                    {
                        this.ProcessorCommandPackage(e.Argument as CommandPackage);
                        break;
                    }
                case PackageType.TranferPaper:
                    {
                        ProcesseDownloadFile(e.Argument as TransferPaperPackage);
                        break;
                    }
            }
        }

        /// <summary>
        /// The ResponsePackage built at the end is not used by Processor_ProcessComplete.
        /// </summary>
        private ResponsePackage ProcessorCommandPackage(CommandPackage p)
        {
            switch (p.Command)
            {
                case CommandType.CountDown:
                {
                    // A DelayPackage with Seconds 300 adds five minutes to AllowTime; any other
                    // package type adds zero.
                    this.ExamContext.AllowTime += new TimeSpan(0, 0, 0, (p as DelayPackage)?.Seconds ?? 0);
                        break;
                    }
                case CommandType.AllowContinueChoice:
                    {
                        this.ExamContext.NotifyAllowEnterChoice();
                        break;
                    }
                case CommandType.LogOff:
                    {
                        break;
                    }
                case CommandType.ForceClosed:
                    {
                        // c is fixed at 10, so the branch below always runs.
                        var c = 10;
                        if (c > 0)
                        {
                            //提前提交最终结果
                            this.ExamContext.CommitPaper(this.ExamContext.GradeMethod, c, true);
                            Wellazo.Windows.Forms.ExtendedMessageBox.Show(IntPtr.Zero, $"系统将在{c}秒后强制交卷，请立即保存答案。", "提示",
                                MessageBoxButtons.OK, 3000);

                            Wellazo.Exams.UI.Forms.FrmNoticeClose.CloseProcess();
                        }
                        break;
                    }
                default:
                    break;
            }

            var response = new ResponsePackage();
            response.RequestIdentity = p.Identity;

            return response;
        }
        /// <summary>
        /// Setting WaitConnected ends the wait loop in InitliazeCommunication. The log call
        /// tolerates a missing endpoint.
        /// </summary>
        private void ExamClient_OnConnected(object sender, EventArgs<SocketChannel> e)
        {
            GlobalVar.Instance<ClientGlobalVar>().Logger.WriteLine(e.Argument?.LocalEndPoint?.IPEndPoint?.ToString() ?? "", "CONNECTED");
            this.NotifiNetworkStatus?.Invoke(true);
            this.WaitConnected.Set();
        }

        /// <summary>
        /// Setting WaitDisConnected makes InitliazeCommunication offer to reconfigure the server.
        /// </summary>
        private void ExamClient_OnDisableConnected(object sender, EventArgs<SocketChannel> e)
        {
            GlobalVar.Instance().Logger.WriteLine($"{e.Argument.LocalEndPoint.IPEndPoint}", "CONNECTED FAILED");
            this.WaitDisConnected.Set();
        }

        /// <summary>
        /// In Exercise mode it returns true without contacting the server. Otherwise it waits up to
        /// 30 s and returns true only for a ResponsePackage whose Result is Done.
        /// </summary>
        public bool CommitPaper(string no, int score, IDictionary<string, int> itemScores)
        {
            if (!GlobalVar.Instance<ClientGlobalVar>().ExamMode.HasFlag(ExamMode.Exercise))
            {
                // The score is sent as one byte and must lie in 0–255; in the default unchecked
                // context 300 would arrive as 44.
                var response = this.Client.Request(this.Socket, new CommitPaperPackage(no, (byte)score)
                {
                    ItemsScore = itemScores
                }, 30 * 1000) as ResponsePackage;
                return response?.Result == ResponseResult.Done;
            }
            else
                return true;
        }


        /// <summary>
        /// Waits up to 200 s (200*1000 ms). Only a null response shows the error and disposes the
        /// client; any other package type returns false silently.
        /// </summary>
        public bool RetriveSystemParamter(ClientGlobalVar global)
        {
            var response = this.Client.Request(this.Socket, new CommandPackage(CommandType.SystemParamter),
                200*1000);
            if (response == null)
            {
                MessageBox.Show("服务器未作出正确的响应，程序即将退出。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Client.Dispose();
                return false;
            }


            var res = response as SystemParamterPackage;
            if (res != null)
            {
                var parameter = response as SystemParamterPackage;
                global.FilePort = parameter.FilePort;
                // StatusInterval is multiplied by 1000*60, so 2 gives an UpdateInterval of 120000.
                global.UpdateInterval = parameter.StatusInterval * 1000 * 60;
                global.Title = parameter.Title;
                global.AutoOpenClient = parameter.AutoOpenClient;
                global.SystemParamterPackage = res;
                global.ShowScore = parameter.ShowScore;

                return true;
            }
            else
                return false;
        }



        /// <summary>
        /// Waits up to 20 s. In Exam mode it only records the mode. In other modes a subject must
        /// be chosen: none on the server fails, a single subject is picked automatically, and with
        /// several the user chooses in a dialog.
        /// </summary>
        public bool RetriveSubject(ClientGlobalVar global)
        {
            var response = this.Client.Request(this.Socket, new CommandPackage(CommandType.Mode),
                20*1000);
            if (response == null)
            {
                MessageBox.Show("服务器未作出正确的响应，程序即将退出。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Client.Dispose();
                return false;
            }

            switch (response)
            {
                case ExamModePackage res:
                {
                    global.ExamMode = res.ExamMode;
                    if (res.ExamMode != ExamMode.Exam)
                    {
                        if (res.Subjects.Count == 0)
                        {
                            MessageBox.Show("服务器端不包含任何科目，请联系管理人员进行科目设置。", "错误", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return false;
                        }
                        else if (res.Subjects.Count == 1)
                        {
                            global.QuestionBank = res.Subjects.First();
                            return true;
                        }
                        else
                        {
                            var form = new ChoiceQuestionBank(res.Subjects);

                            form.ShowDialog();
                            // Application.Exit does not stop this method; it still returns false
                            // because no subject was chosen.
                            if (form.Subject == null)
                                Application.Exit();
                            return (global.QuestionBank = form.Subject) != null;
                        }
                    }

                    return true;
                }
                case ResponsePackage res:
                {
                    MessageBox.Show(res.Result.ToString2(), "提示");
                    return false;
                }
                default:
                    return false;
            }
        }



        /// <summary>
        /// Releases the TcpClient that every connection, request and send in this class goes
        /// through.
        /// </summary>
        public void Dispose()
        {
            this.Client.Dispose();
        }
    }
}
