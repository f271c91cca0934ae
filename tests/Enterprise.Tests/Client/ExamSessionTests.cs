using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Net;
using OE.BLL;
using OE.Common;
using OE.Model;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.Communications.Protocols;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Domain;
using Wellazo.Exams.Dratetra;
using Xunit;
using Batch = ExamServer.Batch;
using Server = ExamServer.ExamServer;
using ClientExamContext = Wellazo.Dratetra.Exams.Clients.ExamContext;

namespace Enterprise.Tests.Client
{
    /// <summary>
    /// Sittings as the program runs them: the client signed in to the exam server stand-in (own loopback
    /// ports), the sample bank opened as LoginWindow opens it; a formal exam taken through FrmLogin's steps,
    /// each operation question graded as the exam bar grades it and the paper handed in to the server; a
    /// whole-paper practice started as 015's Main_OnStartExam starts it, posted to the practice web API.
    /// </summary>
    [Collection("Client")]
    public class ExamSessionTests
    {
        private const int Port = 17450, FilePort = 17451;

        private static readonly Student Student = new Student { ExamNo = "2401010007", Name = "李四", BatchNo = "B2401", CurrentExamId = "6b0e7d52-3a0c-4f7e-9d51-2f1c8a4e0007" };

        private static readonly Batch Batch = new Batch { ExamNo = Student.ExamNo, Name = Student.Name, BatchNo = Student.BatchNo, ExamId = Student.CurrentExamId, Subject = "计算机基础", SubjectId = "00000001-0000-0000-0000-000000000001", BankFile = "SampleBank.db" };

        /// <summary>
        /// App's connection, then LoginWindow.LoadQuestionBank: the bank opened, the path mode and the student.
        /// </summary>
        private static ClientGlobalVar SignIn()
        {
            var global = Singleton<GlobalVar>.Instance<ClientGlobalVar>();
            // A connection of its own, as a started program has (another test class may have closed the last one).
            global.CommunicationHelper = new Wellazo.Dratetra.Exams.Clients.Communications.CommunicationHelper();
            global.ExamPath = Path.Combine(Path.GetTempPath(), "wexam-" + Path.GetRandomFileName());
            var initliazer = new Initliazer(new IPEndPoint(IPAddress.Loopback, Port));
            Assert.True(initliazer.InitliazeLogin(global));
            var file = BankTests.BuildSampleBank();
            Assert.True(initliazer.InitliazeDbContext(file, null, global));
            ExamHelper.SetUseQuestionNoPath(SubjectTypeHelper.Parse(int.Parse(global.DbContext.Solutions.FirstOrDefault()?.SubjectCode)));
            ExamHelper.SetQuestionBankContext(global.DbContext);
            global.QuestionBank = new QuestionBankInfo { Id = Batch.SubjectId, Path = file, ExamId = Student.CurrentExamId, BatchNo = Student.BatchNo };
            global.Student = Student;
            return global;
        }

        [Fact]
        public void AFormalExamIsUnpackedBeforeItsFormOpensGradedThroughTheModulesAndCommittedToTheServer()
        {
            var data = Path.Combine(Path.GetTempPath(), "examserver-" + Path.GetRandomFileName());
            using (var server = new Server(Port, FilePort, data, new List<Batch> { Batch }))
            {
                server.Start();
                var global = SignIn();

                // FrmLogin.Login, up to the exam form (GeneralExamForm, which Mono cannot open).
                Assert.Equal(ResponseResult.Done, global.CommunicationHelper.StartExam(Student.CurrentExamId).Result);
                var context = new ClientExamContext
                {
                    ExamMode = ExamMode.Exam,
                    ExamStudent = Student,
                    QuestionBank = global.QuestionBank,
                    Id = $"{Student.BatchNo}-{Student.ExamNo}",
                    IsTimeLimited = true,
                };
                global.ExamContext = context;
                context.InitliazePaper(noShuffleOptions: false, localUnAnsweredQuestion: true);
                Assert.True(context.InitliazeDbConext().Result);
                context.ExtractQuestionFiles();
                context.StartExam();
                var questions = context.Questions;

                // Each (subject, type) row numbered after the rows before it in the solution (2 + 1 choice questions
                // under two subjects), one number per question, as UCOperation's question buttons and FrmGrade need;
                // every operation question's files are there.
                Question Of(int no) => questions.Single(o => o.Key.No == no).Value.Single();
                Assert.Equal(Enumerable.Range(1, 8), questions.SelectMany(o => o.Value).Select(o => o.QuestionNo).OrderBy(o => o));
                Assert.Equal(new[] { 4, 5, 6, 7, 8 }, new[] { 3, 4, 44, 13, 1413 }.Select(o => Of(o).QuestionNo));
                foreach (var name in new[] { "test.xlsx", "test.pptx", "area.c", Path.Combine("101H00202_WEBSITE", "index.html"), "OEFile.data" })
                    Assert.True(File.Exists(Path.Combine(ExamHelper.StudentPath(Student), name)), name);

                // The answers.
                foreach (var choice in questions.Single(o => o.Key.No == 1).Value)
                    choice.StudentAnswer = choice.Answer;
                Excel.ExcelWorkbookBuilder.Build(Path.Combine(ExamHelper.QuestionPath(Student, Of(3)), "test.xlsx"));
                File.Copy(Path.Combine(Ppt.PptPingTests.WritePptx("test.pptx"), "test.pptx"), Path.Combine(ExamHelper.QuestionPath(Student, Of(4)), "test.pptx"), true);
                File.WriteAllText(Path.Combine(ExamHelper.QuestionPath(Student, Of(44)), "area.c"), "float area(float r)\n{\n  float s;\n/**********found**********/\n  s = r * r;\n  return s;\n}\n");
                // oe.exe <question folder>: its Main points the data file there, its send button adds the mail.
                InitInfo.StudentPath = ExamHelper.QuestionPath(Student, Of(1413));
                InitInfo.OEDataPath = Path.Combine(InitInfo.StudentPath, InitInfo.OEDataFile);
                new OutlookService().AddEamil(InitInfo.SendboxsName, new Email { From = "me@a.cn", To = "NEEA", Subject = "Hi", Content = "Hello", Time = DateTime.Now });

                // 评分 on each operation question (IExamBarFrm.Commit grades through the context).
                foreach (var question in questions.SelectMany(o => o.Value).Where(o => o.QuestionType.IsOperationType))
                    context.Grade(question);
                Assert.Equal(10m, Of(3).GradeScore);
                Assert.Equal(10m, Of(4).GradeScore);
                Assert.Equal(10m, Of(1413).GradeScore);
                Assert.Equal(0m, Of(44).GradeScore);
                Assert.Contains("考生答案：s=r*r;", Of(44).ErrorMessage);

                context.CommitPaper(context.GradeMethod, 0, false);

                // Three choice questions (2 each), Excel, PowerPoint and OE (10 each); C wrong and IE unanswered.
                Assert.Equal(ExamStatus.Completed, context.ExamStatus);
                Assert.Equal(36, context.Score);
                var commit = File.ReadAllLines(Path.Combine(data, "commits", context.Id + ".txt"));
                Assert.Contains("Score=36", commit);
                Assert.Contains(Of(3).Id + "=10", commit);
                Assert.Contains(Of(44).Id + "=0", commit);
                global.CommunicationHelper.Dispose();
            }
        }

        [Fact]
        public void AWholePaperPracticeIsUnpackedAndPostsItsScoreToThePracticeWebApi()
        {
            var data = Path.Combine(Path.GetTempPath(), "examserver-" + Path.GetRandomFileName());
            using (var server = new Server(Port, FilePort, data, new List<Batch> { Batch }))
            {
                server.Start();
                var global = SignIn();

                // LoginWindow.Main_OnStartExam, set 2, then GeneralExamForm's set-up outside a formal exam.
                var algorithm = new ExtractQuestionAlgorithm
                {
                    SetInfos = global.DbContext.SetInfos.Include(o => o.Question.QuestionType).ToList(),
                    PaperSolution = global.DbContext.Solutions.First(),
                    MaxSetNo = global.MaxSetNo,
                    QuestionTypeQuestionCount = global.QuestionTypeQuestionCount,
                };
                var context = new ClientExamContext
                {
                    SetNo = 2,
                    PaperSolution = algorithm.PaperSolution,
                    QuestionBank = global.QuestionBank,
                    ExamStudent = global.Student,
                    ExamMode = ExamMode.Formal,
                    IsTimeLimited = false
                };
                global.ExamContext = context;
                context.InitliazePaper(noShuffleOptions: false, localUnAnsweredQuestion: true);
                var questions = context.Questions = algorithm.Extract(2);
                context.StartExam();
                Assert.NotEqual(ExamMode.Normal, context.ExamMode);
                context.ExtractQuestionFiles();
                Assert.True(File.Exists(Path.Combine(ExamHelper.StudentPath(Student), "test.xlsx")));
                var choice = questions.Single(o => o.Key.No == 1).Value.First();
                choice.StudentAnswer = choice.Answer;

                context.CommitPaper(context.GradeMethod, 0, false);

                // The practice web API has the set's score; the exam server's commits/ has nothing.
                Assert.Equal(ExamStatus.Completed, context.ExamStatus);
                var posted = Assert.Single(global.WebApiCommu.GetExciseScore(Student.CurrentExamId, Batch.SubjectId));
                Assert.Equal(2, posted.SetNo);
                Assert.Equal(context.Score, posted.Score);
                Assert.Null(posted.QuestionTypeId);
                Assert.False(Directory.Exists(Path.Combine(data, "commits")));
                global.CommunicationHelper.Dispose();
            }
        }
    }
}
