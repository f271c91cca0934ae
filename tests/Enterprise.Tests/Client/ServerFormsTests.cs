using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Wellazo.Collections;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.Clients.UI.Forms;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UI.Forms;
using Xunit;
using ClientExamContext = Wellazo.Dratetra.Exams.Clients.ExamContext;

namespace Enterprise.Tests.Client
{
    /// <summary>
    /// The screens that talk to the exam server stand-in (ExamServerFixture) or grade through the ExamContext,
    /// opened under Xvfb and driven as a user would.
    /// </summary>
    [Collection("ClientGlobalVar")]
    public class ServerFormsTests : IClassFixture<ExamServerFixture>
    {
        private readonly ExamServerFixture fixture;

        public ServerFormsTests(ExamServerFixture fixture)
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
            Assert.True(new Initliazer(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, ExamServerFixture.Port)).InitliazeDbContext("SampleBank.db", null, Global));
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
    }
}
