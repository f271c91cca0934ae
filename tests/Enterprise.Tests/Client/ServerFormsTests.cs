using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Wellazo.Collections;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.Clients.Communications;
using Wellazo.Dratetra.Exams.Clients.UI.Forms;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UI.Forms;
using Xunit;
using Batch = ExamServer.Batch;
using ClientExamContext = Wellazo.Dratetra.Exams.Clients.ExamContext;
using Server = ExamServer.ExamServer;

namespace Enterprise.Tests.Client
{
    /// <summary>
    /// The exam server stand-in on loopback ports of the forms tests, and the client connected to it through
    /// Initliazer.InitliazeLogin with a CommunicationHelper of its own (the shared ClientGlobalVar keeps one);
    /// afterwards the ClientGlobalVar gets a fresh, unconnected one for the next tests.
    /// </summary>
    public class FormsServerFixture : IDisposable
    {
        public const int Port = 17460, FilePort = 17461;

        public FormsServerFixture()
        {
            this.DataFolder = Path.Combine(Path.GetTempPath(), "examserver-" + Path.GetRandomFileName());
            this.Server = new Server(Port, FilePort, this.DataFolder, new List<Batch> { ExamServerFixture.Student1 });
            this.Server.Start();
            this.Global = Singleton<GlobalVar>.Instance<ClientGlobalVar>();
            this.Global.CommunicationHelper = new CommunicationHelper();
            Assert.True(new Initliazer(new IPEndPoint(IPAddress.Loopback, Port)).InitliazeLogin(this.Global));
        }

        public Server Server { get; }

        public string DataFolder { get; }

        public ClientGlobalVar Global { get; }

        public void Dispose()
        {
            this.Global.CommunicationHelper.Dispose();
            this.Global.CommunicationHelper = new CommunicationHelper();
            this.Server.Dispose();
        }
    }

    /// <summary>
    /// The screens that talk to the exam server stand-in (FormsServerFixture) or grade through the ExamContext,
    /// opened under Xvfb and driven as a user would.
    /// </summary>
    [Collection("Client")]
    public class ServerFormsTests : IClassFixture<FormsServerFixture>
    {
        private readonly FormsServerFixture fixture;

        public ServerFormsTests(FormsServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private ClientGlobalVar Global => this.fixture.Global;

        private static string AppDb => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");

        private static Student Student => new Student { BatchNo = "B2401", ExamNo = "2401010001", Name = "张三", CurrentExamId = ExamServerFixture.Student1.ExamId };

        /// <summary>
        /// Puts the sample bank on the server as &lt;data&gt;/db/SampleBank.db and returns its path.
        /// </summary>
        private string ServeSampleBank()
        {
            var served = Path.Combine(this.fixture.DataFolder, "db", "SampleBank.db");
            Directory.CreateDirectory(Path.GetDirectoryName(served));
            File.Copy(Path.Combine(AppDb, BankTests.BuildSampleBank()), served, true);
            return served;
        }

        /// <summary>
        /// The sample bank downloaded and opened as LoginWindow.LoadQuestionBank does, for Student.
        /// </summary>
        private void OpenSampleBank()
        {
            ServeSampleBank();
            using (var form = new DownloadFile("SampleBank.db"))
                form.ShowDialog();
            Assert.True(new Initliazer(new IPEndPoint(IPAddress.Loopback, FormsServerFixture.Port)).InitliazeDbContext("SampleBank.db", null, Global));
            Global.QuestionBank = new QuestionBankInfo { Path = "SampleBank.db", ExamId = Student.CurrentExamId, Id = ExamServerFixture.Student1.SubjectId, BatchNo = "B2401" };
            Global.Student = Student;
            Global.ExamPath = Path.Combine(Path.GetTempPath(), "wexam-" + Path.GetRandomFileName());
        }

        [Fact]
        public void DownloadFileFetchesTheBankFromTheServersFilePortIntoDb()
        {
            var served = ServeSampleBank();
            var target = Path.Combine(AppDb, "SampleBank.db");
            File.Delete(target);
            using (var form = new DownloadFile("SampleBank.db"))
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(File.ReadAllBytes(served), File.ReadAllBytes(target));

            // A bank the server does not have: the message, and no file (nor a partial one) in db/.
            using (var dialogs = new FormsTests.Dialogs())
            using (var form = new DownloadFile("Missing.db"))
            {
                Assert.Equal(DialogResult.Abort, form.ShowDialog());
                Assert.StartsWith("下载题库失败：", dialogs.Texts.Single());
            }
            Assert.Empty(Directory.EnumerateFiles(AppDb, "Missing.db*"));
        }
    
        [Fact]
        public void FrmLoginShowsTheServersRefusalOfAnUnknownExam()
        {
            OpenSampleBank();
            Global.Student = new Student { BatchNo = "B2401", ExamNo = "2401010001", Name = "张三", CurrentExamId = Guid.NewGuid().ToString() };
            Global.ExamContext = null;
            // As LoginWindow opens it (invisible; ShowDialog shows it).
            using (var dialogs = new FormsTests.Dialogs())
            using (var login = new FrmLogin(Global.PaperSolution) { Visible = false })
            {
                login.ShowDialog();
                Assert.Equal(new[] { "服务器处理失败。" }, dialogs.Texts);
            }
            Assert.Null(Global.ExamContext);
        }
    
        [Fact]
        public void ExamBarCountsDownGradesAQuestionAndHandsInToTheServer()
        {
            OpenSampleBank();
            var choices = Global.DbContext.Questions.Where(o => o.QuestionType.No == 1).OrderBy(o => o.SourceNo).Take(2).ToList();
            // As FrmLogin builds the exam: the number the server files the commit under.
            var context = new ClientExamContext { ExamMode = ExamMode.Exam, ExamStudent = Student, Id = "B2401-2401010001", AllowTime = TimeSpan.FromMinutes(90) };
            foreach (var question in choices)
            {
                question.Score = 2;
                context.Questions.Add(question.QuestionType, question);
            }
            choices[0].StudentAnswer = choices[0].Answer;
            context.InitliazePaper(noShuffleOptions: false, localUnAnsweredQuestion: true);
            context.StartExam();
            var commit = Path.Combine(this.fixture.DataFolder, "commits", "B2401-2401010001.txt");
            File.Delete(commit);

            // As GeneralExamForm opens it.
            using (var owner = new Form())
            using (var bar = new ExamBarFrm(owner, Global.PaperSolution, context))
            {
                bar.Show();
                Application.DoEvents();
                Assert.StartsWith("剩余时间：01:", FormsTests.Find<Label>(bar, "lblTime").Text);

                using (var dialogs = new FormsTests.Dialogs())
                {
                    // UCOperation's 评分 for the current question.
                    bar.Commit(choices[0]);
                    Assert.Equal(new[] { "得分：2/2\r\n" }, dialogs.Texts);
                }
                using (var dialogs = new FormsTests.Dialogs("Yes"))
                {
                    FormsTests.Find<Button>(bar, "BtnCommit").PerformClick();
                    Assert.Equal(new[] { "确定要交卷吗？" }, dialogs.Texts);
                }
            }
            Assert.Equal(ExamStatus.Completed, context.ExamStatus);
            Assert.Equal($"Score=2\r\n{choices[0].Id}=2\r\n{choices[1].Id}=0\r\n", File.ReadAllText(commit));
        }

        [Fact]
        public void ChoiceOnlyPracticeHandsInAndShowsTheScore()
        {
            OpenSampleBank();
            var type = Global.DbContext.Set<QuestionType>().Single(o => o.No == 1);
            var questions = Global.DbContext.Questions.Where(o => o.QuestionType.No == 1).OrderBy(o => o.SourceNo).Take(2).ToList()
                .ToGroupDictionary(o => o.QuestionType, o => o);
            foreach (var question in questions[type])
                question.Score = 2;
            var right = (int)Math.Log(int.Parse(questions[type][0].Answer), 2);

            // As ChapterExcise opens it for practice without attachments.
            var form = new ClientWinFormStarter().StartFrmQuestionWithoutAttachment(questions, ExamMode.Practice, true);
            form.Show();
            Application.DoEvents();
            FormsTests.Find<FlowLayoutPanel>(form, "panelItems").Controls.OfType<RadioButton>().ElementAt(right).Checked = true;
            var finish = FormsTests.Find<Button>(form, "BtnFinish");
            Assert.Equal("交卷", finish.Text);
            using (var dialogs = new FormsTests.Dialogs())
            {
                finish.PerformClick();
                Assert.Equal(new[] { "得分：2" }, dialogs.Texts);
            }
            Assert.True(form.IsDisposed);
            Assert.Equal(ExamStatus.Completed, ((ClientExamContext)Global.ExamContext).ExamStatus);
            // Posted with its question type: LoginWindow's merge sets the questions' scores and adds no whole-paper history.
            var posted = Assert.Single(Global.WebApiCommu.GetExciseScore(Student.CurrentExamId, ExamServerFixture.Student1.SubjectId));
            Assert.Equal(type.Id.ToString(), posted.QuestionTypeId);
            Assert.Equal($"{questions[type][0].Id}=2;{questions[type][1].Id}=0", posted.ItemsScore);
        }
    }
}
