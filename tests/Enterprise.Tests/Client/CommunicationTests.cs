using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Wellazo.Attributes;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.Communications.Models;
using Wellazo.Dratetra.Exams.Communications.Protocols;
using Wellazo.Dratetra.Exams.Communications.V2Protocols;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Net;
using Xunit;
using Batch = ExamServer.Batch;
using Server = ExamServer.ExamServer;
using ClientExamContext = Wellazo.Dratetra.Exams.Clients.ExamContext;

namespace Enterprise.Tests.Client
{
    /// <summary>
    /// The exam server stand-in on loopback ports of its own, and the client connected to it once through
    /// Initliazer.InitliazeLogin, as the program starts.
    /// </summary>
    public class ExamServerFixture : IDisposable
    {
        /// <summary>
        /// These ports are fixed, so the fixture fails if anything else already listens on them.
        /// </summary>
        public const int Port = 17430, FilePort = 17431;

        public ExamServerFixture()
        {
            this.DataFolder = Path.Combine(Path.GetTempPath(), "examserver-" + Path.GetRandomFileName());
            // The server writes what it receives under this folder: answers, commits, datas and
            // paper.
            this.Server = new Server(Port, FilePort, this.DataFolder, new List<Batch> { Student1 });
            this.Server.Start();
            // This is the same singleton ClientTests uses, which is why both classes share the
            // "Client" collection.
            this.Global = Singleton<GlobalVar>.Instance<ClientGlobalVar>();
            // A connection of its own, as a started program has (another test class may have closed the last one).
            this.Global.CommunicationHelper = new Wellazo.Dratetra.Exams.Clients.Communications.CommunicationHelper();
            // A host saved by an earlier run that is not the server chosen now: the HTTP requests go to the chosen one.
            Wellazo.Dratetra.Exams.Clients.Properties.Settings.Default.SeverHost = "127.0.0.2";
            // The result is kept rather than asserted here, so a failed login shows up in a test
            // instead of breaking every test in the class.
            this.Connected = new Initliazer(new IPEndPoint(IPAddress.Loopback, Port)).InitliazeLogin(this.Global);
        }

        public static Batch Student1 { get; } = new Batch
        {
            ExamNo = "2401010001", Name = "张三", BatchNo = "B2401", ExamId = "6b0e7d52-3a0c-4f7e-9d51-2f1c8a4e0001",
            Subject = "计算机基础", SubjectId = "00000001-0000-0000-0000-000000000001", BankFile = "SampleBank.db"
        };

        public Server Server { get; }

        public string DataFolder { get; }

        public ClientGlobalVar Global { get; }

        public bool Connected { get; }

        public void Dispose()
        {
            // The client connection is closed before the server stops.
            this.Global.CommunicationHelper.Dispose();
            this.Server.Dispose();
        }
    }

    [Collection("Client")]
    public class CommunicationTests : IClassFixture<ExamServerFixture>
    {
        private readonly ExamServerFixture fixture;

        public CommunicationTests(ExamServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private ClientGlobalVar Global => this.fixture.Global;

        /// <summary>
        /// A new object on each read. Its batch, exam number and exam ID match Student1 on the
        /// server.
        /// </summary>
        private static Student Student => new Student { BatchNo = "B2401", ExamNo = "2401010001", Name = "张三", CurrentExamId = ExamServerFixture.Student1.ExamId };

        private static bool WaitFor(Func<bool> condition, int seconds = 10)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            // The condition is checked every 100 ms until the deadline.
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(100);
            // One last check after the deadline, so a condition met at the very end still counts.
            return condition();
        }

        /// <summary>
        /// The text of a file the server writes; empty while it is missing or being written.
        /// </summary>
        private static string ReadText(string file)
        {
            try
            {
                // IOException also covers a missing file or folder and a file still held open by
                // the server.
                return File.ReadAllText(file);
            }
            catch (IOException)
            {
                return "";
            }
        }

        [Fact]
        public void InitliazeLoginConnectsAndKeepsTheServersSystemParameters()
        {
            Assert.True(this.fixture.Connected);
            Assert.True(Global.CommunicationHelper.Socket.Connected);
            Assert.Equal(ExamServerFixture.FilePort, Global.FilePort);
            Assert.Equal("考试服务器（替身）", Global.Title);
            // StatusInterval 1 minute.
            Assert.Equal(60000, Global.UpdateInterval);
            Assert.True(Global.SystemParamterPackage.LoginExcise);
            Assert.True(Global.SystemParamterPackage.ExciseFunction.HasFlag(ExciseFunction.ViewAnswer));
        }

        [Fact]
        public void LoginGivesAKnownStudentHisBatchAndAnUnknownOneTheServersError()
        {
            // The argument order differs from CreateLoginPackage below: Login takes the exam
            // number first, the package takes the name first.
            var batches = Global.CommunicationHelper.Login("2401010001", "张三", false);

            var batch = Assert.Single(batches);
            Assert.Equal("B2401", batch.BatchNo);
            Assert.Equal(ExamServerFixture.Student1.ExamId, batch.ExamId);
            Assert.Equal("SampleBank.db", batch.QuestionBankFileName);

            // CommunicationHelper.Login shows this error in a message box; here it is read off the reply.
            var login = new ExamPackageProcessor().CreateLoginPackage("王五", "2409999999", false);
            // The reply is awaited for up to 3000 ms.
            var response = Global.CommunicationHelper.Client.Request(Global.CommunicationHelper.Socket, login, 3000);
            var error = Assert.IsType<ResponsePackage>(response);
            Assert.Equal(ResponseResult.StudentNotFound, error.Result);
            Assert.Equal("准考证号或姓名不正确，请重新输入。", error.Result.ToString2());
        }

        [Fact]
        public void StartExamIsAnswered()
        {
            Assert.Equal(ResponseResult.Done, Global.CommunicationHelper.StartExam(ExamServerFixture.Student1.ExamId).Result);
        }

        [Fact]
        public void HeartbeatUploadsTheChoiceAnswersOfTheStartedExam()
        {
            var choice = new QuestionType { Name = "单项选择题" };
            var operation = new QuestionType { Name = "Excel 操作题", IsOperationType = true };
            var context = new ClientExamContext { ExamStudent = Student, InitliazeComplete = true };
            context.Questions.Add(choice, new Question { StudentAnswer = "A" });
            context.Questions.Add(choice, new Question());
            context.Questions.Add(operation, new Question { StudentAnswer = "x" });
            var file = Path.Combine(this.fixture.DataFolder, "answers", "B2401-2401010001.txt");
            try
            {
                // The program sets the exam on GlobalVar; the heartbeat (every 5 s) reads it from there.
                Global.ExamContext = context;

                // "A" is sent as 65, its character code, and the unanswered choice as 0. The
                // operation question's answer is not sent at all.
                Assert.True(WaitFor(() => ReadText(file).Contains("Answers=65,0\r\n")));
            }
            finally
            {
                // The exam is removed from GlobalVar so later heartbeats stop uploading it.
                Global.ExamContext = null;
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task PaperDataFromTheServerRestoresTheChoiceAnswers()
        {
            var choice = new QuestionType { Name = "单项选择题" };
            var first = new Question { StudentAnswer = "B" };
            var second = new Question { StudentAnswer = "C" };
            // A second choice type: its answers follow the first type's in the bytes.
            var third = new Question { StudentAnswer = "D" };
            var context = new ClientExamContext { ExamStudent = Student, InitliazeComplete = true };
            context.Questions.Add(choice, first);
            context.Questions.Add(choice, second);
            context.Questions.Add(new QuestionType { Name = "多项选择题" }, third);
            var file = Path.Combine(this.fixture.DataFolder, "answers", "B2401-2401010001.txt");
            try
            {
                Global.ExamContext = context;
                Assert.True(WaitFor(() => ReadText(file).Contains("Answers=66,67,68\r\n")));
                // No more heartbeats; the answers are lost on this machine.
                context.InitliazeComplete = false;
                first.StudentAnswer = second.StudentAnswer = third.StudentAnswer = null;

                await Global.CommunicationHelper.DownloadPaperData(Student);

                // Answers are still being restored after the awaited call returns, so the test
                // waits for the last question.
                Assert.True(WaitFor(() => third.IsDone));
                Assert.Equal(new[] { "B", "C", "D" }, new[] { first.StudentAnswer, second.StudentAnswer, third.StudentAnswer });
                Assert.True(first.IsDone);
            }
            finally
            {
                Global.ExamContext = null;
            }
        }

        [Fact]
        public void CountDownAndAllowChoiceFromTheServerReachTheExam()
        {
            var context = new ClientExamContext { AllowTime = TimeSpan.FromMinutes(10), Step = 1 };
            var stepChanged = false;
            context.StepChanged += (s, e) => stepChanged = true;
            try
            {
                Global.ExamContext = context;

                this.fixture.Server.Execute("countdown 120");

                // 10 minutes plus the 120 seconds sent gives 12 minutes.
                Assert.True(WaitFor(() => context.AllowTime == TimeSpan.FromMinutes(12)));

                // GeneralExamForm opens the choice part again on StepChanged.
                Assert.StartsWith("allowchoice sent to 1 ", this.fixture.Server.Execute("allowchoice"));
                // allowchoice moves the exam from step 1 back to 0 and raises StepChanged.
                Assert.True(WaitFor(() => stepChanged && context.Step == 0));
            }
            finally
            {
                Global.ExamContext = null;
            }
        }

        [Fact]
        public void ForceClosedFromTheServerHandsThePaperIn()
        {
            var choice = new QuestionType { Name = "单项选择题" };
            // IsTimeLimited is false, so no timer hands the paper in; only the forceclose command
            // can. The one answer matches Answer, which scores 2.
            var context = new ClientExamContext { Id = "2401010004", ExamStudent = Student, ExamMode = ExamMode.Exam, GradeMethod = GradeMethod.All, IsTimeLimited = false };
            context.Questions.Add(choice, new Question { QuestionType = choice, StudentAnswer = "2", Answer = "2", Score = 2 });
            try
            {
                Global.ExamContext = context;

                this.fixture.Server.Execute("forceclose");

                // The client hands in 10 s after the command.
                Assert.True(WaitFor(() => context.ExamStatus == ExamStatus.Completed, 20));
                Assert.StartsWith("Score=2\r\n", File.ReadAllText(Path.Combine(this.fixture.DataFolder, "commits", "2401010004.txt")));
            }
            finally
            {
                Global.ExamContext = null;
            }
        }

        [Fact]
        public void ExamFolderIsBackedUpWhenItChanged()
        {
            // A fresh exam folder, so the backup holds only the file this test writes.
            Global.ExamPath = Path.Combine(Path.GetTempPath(), "wexam-" + Path.GetRandomFileName());
            var context = new ClientExamContext { ExamStudent = new Student { BatchNo = "B2401", ExamNo = "2401010003" }, ExamMode = ExamMode.Exam, IsTimeLimited = false };
            var backup = Path.Combine(this.fixture.DataFolder, "datas", "2401010003.zip");
            // StartExam creates the student folder and the watcher that marks it changed.
            context.StartExam();
            try
            {
                File.WriteAllText(Path.Combine(context.ExamStudentPath, "answer.txt"), "my answer");

                Assert.True(WaitFor(() =>
                {
                    // The upload is retried inside the wait because the watcher may not have seen
                    // the new file yet.
                    Global.CommunicationHelper.UploadPaper(context);
                    return File.Exists(backup);
                }));
                using (var zip = new ZipFile(backup))
                    Assert.NotNull(zip.GetEntry("answer.txt"));

                // Nothing changed since: nothing is sent.
                File.Delete(backup);
                Global.CommunicationHelper.UploadPaper(context);
                Assert.False(File.Exists(backup));
            }
            finally
            {
                // The exam is marked completed and the watcher disposed, so nothing keeps watching
                // the temporary folder.
                context.ExamStatus = ExamStatus.Completed;
                context.FileChangedWatcher.Dispose();
            }
        }

        [Fact]
        public void CommitPaperReachesTheServerInAnExamAndStaysLocalInPractice()
        {
            var mode = Global.ExamMode;
            try
            {
                Global.ExamMode = ExamMode.Exam;
                Assert.True(Global.CommunicationHelper.CommitPaper("2401010001", 85, new Dictionary<string, int> { { "q1", 5 }, { "q2", 0 } }));
                // The server stores the total first, then one line per question in the order of
                // the dictionary.
                Assert.Equal("Score=85\r\nq1=5\r\nq2=0\r\n", File.ReadAllText(Path.Combine(this.fixture.DataFolder, "commits", "2401010001.txt")));

                Global.ExamMode = ExamMode.Exercise;
                // In practice mode this still returns true, though nothing is sent.
                Assert.True(Global.CommunicationHelper.CommitPaper("2401010009", 70, new Dictionary<string, int>()));
                Assert.False(File.Exists(Path.Combine(this.fixture.DataFolder, "commits", "2401010009.txt")));
            }
            finally
            {
                Global.ExamMode = mode;
            }
        }

        [Fact]
        public void PaperZipIsUploadedOnTheServersFilePort()
        {
            var zip = Path.GetTempFileName();
            File.WriteAllBytes(zip, new byte[] { 1, 2, 3, 4 });
            using (var stream = new FileStream(zip, FileMode.Open, FileAccess.Read))
                Global.CommunicationHelper.UploadPaper(Student, stream);

            // The server stores the upload under paper/<batch>/<exam number>.zip.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(Path.Combine(this.fixture.DataFolder, "paper", "B2401", "2401010001.zip")));
        }

        [Fact]
        public async System.Threading.Tasks.Task BackupOnTheServerReplacesTheStudentFolder()
        {
            Global.ExamPath = Path.Combine(Path.GetTempPath(), "wexam-" + Path.GetRandomFileName());
            var student = Student;
            var path = ExamHelper.StudentPath(student);
            Directory.CreateDirectory(path);
            // This file is not in the backup, so it must be gone once the backup replaces the
            // folder.
            File.WriteAllText(Path.Combine(path, "old.txt"), "old");
            var backup = Path.Combine(this.fixture.DataFolder, "datas", "2401010001.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(backup));
            using (var zip = new ZipOutputStream(File.Create(backup)))
            {
                zip.PutNextEntry(new ZipEntry("sub/a.txt"));
                var bytes = System.Text.Encoding.UTF8.GetBytes("backed up");
                zip.Write(bytes, 0, bytes.Length);
            }

            // true asks for the server's backup of the folder, not for the paper data.
            await Global.CommunicationHelper.DownloadPaperData(student, true);

            Assert.Equal("backed up", File.ReadAllText(Path.Combine(path, "sub", "a.txt")));
            Assert.False(File.Exists(Path.Combine(path, "old.txt")));
            // The temporary folder path + "~" must not be left behind.
            Assert.False(Directory.Exists(path + "~"));
        }

        [Fact]
        public void PracticeScoreIsPostedAndReadBackOnTheServersFilePort()
        {
            var examId = Guid.NewGuid();
            var subjectId = Guid.NewGuid();
            var score = new ExciseScore { StudentId = examId, SubjectId = subjectId, Score = 90, SetNo = 2, ItemsScore = "q1=5;q2=0", ExamTime = DateTime.Now };

            Assert.True(Global.WebApiCommu.UploadExciseScore(score));

            var read = Assert.Single(Global.WebApiCommu.GetExciseScore(examId.ToString(), subjectId.ToString()));
            Assert.Equal(90, read.Score);
            Assert.Equal("q1=5;q2=0", read.ItemsScore);
            // An unknown student gives an empty list, not an error.
            Assert.Empty(Global.WebApiCommu.GetExciseScore(Guid.NewGuid().ToString(), subjectId.ToString()));
        }

        [Fact]
        public void PracticeScoresFailQuietlyWhenTheFilePortDoesNotAnswer()
        {
            var port = Global.FilePort;
            try
            {
                // The web API follows the file port the server sent.
                Global.FilePort = 17439;
                Assert.False(Global.WebApiCommu.UploadExciseScore(new ExciseScore()));
                Assert.Empty(Global.WebApiCommu.GetExciseScore(Guid.NewGuid().ToString(), Guid.NewGuid().ToString()));
            }
            finally
            {
                // The server's file port is put back for the tests that follow.
                Global.FilePort = port;
            }
        }
    }
}
