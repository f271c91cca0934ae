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
    /// One sitting as the program runs it: the client signed in to the exam server stand-in (own loopback
    /// ports), the sample bank opened, a paper drawn as 015's Main_OnStartExam draws it, answered, each
    /// operation question graded as the exam bar grades it, and the paper handed in.
    /// </summary>
    [Collection("Client")]
    public class ExamSessionTests
    {
        private const int Port = 17450, FilePort = 17451;

        private static readonly Student Student = new Student { ExamNo = "2401010007", Name = "李四", BatchNo = "B2401", CurrentExamId = "6b0e7d52-3a0c-4f7e-9d51-2f1c8a4e0007" };

        [Fact]
        public void APaperIsDrawnAnsweredGradedThroughTheModulesAndCommittedToTheServer()
        {
            var data = Path.Combine(Path.GetTempPath(), "examserver-" + Path.GetRandomFileName());
            using (var server = new Server(Port, FilePort, data, new List<Batch> { new Batch { ExamNo = Student.ExamNo, Name = Student.Name, BatchNo = Student.BatchNo, ExamId = Student.CurrentExamId, Subject = "计算机基础", SubjectId = "00000001-0000-0000-0000-000000000001", BankFile = "SampleBank.db" } }))
            {
                server.Start();
                var global = Singleton<GlobalVar>.Instance<ClientGlobalVar>();
                // A connection of its own, as a started program has (another test class may have closed the last one).
                global.CommunicationHelper = new Wellazo.Dratetra.Exams.Clients.Communications.CommunicationHelper();
                global.ExamPath = Path.Combine(Path.GetTempPath(), "wexam-" + Path.GetRandomFileName());
                var initliazer = new Initliazer(new IPEndPoint(IPAddress.Loopback, Port));
                Assert.True(initliazer.InitliazeLogin(global));

                // The bank, opened as LoginWindow opens it, and the counts InitliazeWindow reads.
                var file = BankTests.BuildSampleBank();
                Assert.True(initliazer.InitliazeDbContext(file, null, global));
                ExamHelper.SetUseQuestionNoPath(SubjectTypeHelper.Parse(int.Parse(global.DbContext.Solutions.FirstOrDefault()?.SubjectCode)));
                ExamHelper.SetQuestionBankContext(global.DbContext);
                global.QuestionTypeQuestionCount = global.DbContext.Set<SolutionQuestionType>().ToDictionary(o => o, o => o.TotalCount);
                global.QuestionBank = new QuestionBankInfo { Id = "00000001-0000-0000-0000-000000000001", Path = file };
                global.Student = Student;

                // LoginWindow.Main_OnStartExam, set 1.
                var algorithm = new ExtractQuestionAlgorithm
                {
                    SetInfos = global.DbContext.SetInfos.Include(o => o.Question.QuestionType).ToList(),
                    PaperSolution = global.DbContext.Solutions.First(),
                    MaxSetNo = global.MaxSetNo,
                    QuestionTypeQuestionCount = global.QuestionTypeQuestionCount,
                };
                var context = new ClientExamContext
                {
                    SetNo = 1,
                    PaperSolution = algorithm.PaperSolution,
                    QuestionBank = global.QuestionBank,
                    ExamStudent = global.Student,
                    ExamMode = ExamMode.Formal,
                    IsTimeLimited = false,
                    Id = Student.ExamNo,
                };
                global.ExamContext = context;
                context.InitliazePaper(noShuffleOptions: false, localUnAnsweredQuestion: true);
                var questions = context.Questions = algorithm.Extract(1);
                context.StartExam();

                // The question files, unpacked as GeneralExamForm unpacks them, then the answers.
                Question Of(int no) => questions.Single(o => o.Key.No == no).Value.Single();
                foreach (var question in questions.SelectMany(o => o.Value).Where(o => o.QuestionType.IsOperationType))
                    question.FileNames = QuestionHelper.ExtractZip(question, ExamHelper.QuestionPath(context.ExamStudent, question), true);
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
                var commit = File.ReadAllLines(Path.Combine(data, "commits", Student.ExamNo + ".txt"));
                Assert.Contains("Score=36", commit);
                Assert.Contains(Of(3).Id + "=10", commit);
                Assert.Contains(Of(44).Id + "=0", commit);
                global.CommunicationHelper.Dispose();
            }
        }
    }
}
