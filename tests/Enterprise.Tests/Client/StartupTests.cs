using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exam.Configuration;
using Wellazo.Dratetra.Exams;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.Clients.Communications;
using Wellazo.Dratetra.Exams.Communications.Models;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Domain;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.Scores;
using Wellazo.Text;
using Xunit;
using Batch = ExamServer.Batch;
using Server = ExamServer.ExamServer;

namespace Enterprise.Tests.Client
{
    /// <summary>
    /// The start of the WPF client (015), which cannot run here, followed through the classes its windows
    /// call, in their order: App (server from App.config, Initliazer.InitliazeLogin), LoginWindow (log in
    /// to practice, open the bank, merge the practice scores kept on the server), InitliazeWindow
    /// (knowledge trees, scores per type, the environment check of each operation type's scoring module).
    /// </summary>
    [Collection("Client")]
    public class StartupTests
    {
        private const int Port = 17450, FilePort = 17451;

        private static readonly Batch Student = new Batch
        {
            ExamNo = "2401010007", Name = "王五", BatchNo = "B2407", ExamId = "6b0e7d52-3a0c-4f7e-9d51-2f1c8a4e0007",
            Subject = "计算机基础及MS Office应用", SubjectId = "00000001-0000-0000-0000-000000000001",
            BankFile = "startup-" + Path.GetRandomFileName() + ".db"
        };

        /// <summary>
        /// The end point as App.app_Startup makes it from the one server of the client's App.config.
        /// </summary>
        private static IPEndPoint ServerOfAppConfig()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Client", "client.config") };
            var customSection = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).GetSection("customConfig") as CustomInfoConfiguration;
            Assert.Equal(1, customSection.Servers.Count);
            var url = new Uri("http://" + customSection.Servers.Cast<ServerConfigurationElement>().First().Url);
            return new IPEndPoint(IPAddress.Parse(url.Host), url.Port);
        }

        /// <summary>
        /// The sample bank (schema and data scripts) as &lt;app&gt;/db/&lt;file&gt;, where the client looks for it.
        /// </summary>
        private static void BuildSampleBank(string file)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = path }.ToString()))
            {
                connection.Open();
                foreach (var script in new[] { "ExamDbContext.sql", Path.Combine("Client", "SampleBank.sql") })
                    using (var command = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script)), connection))
                        command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void PracticeStartsFromAppConfigToTheCheckedScoringEnvironment()
        {
            var dataFolder = Path.Combine(Path.GetTempPath(), "examserver-" + Path.GetRandomFileName());
            using (var server = new Server(Port, FilePort, dataFolder, new List<Batch> { Student }))
            {
                server.Start();

                // App: the configured server (127.0.0.1:7000); here the stand-in listens on a port of its own.
                var configured = ServerOfAppConfig();
                Assert.Equal(new IPEndPoint(IPAddress.Loopback, 7000), configured);
                var ipep = new IPEndPoint(configured.Address, Port);
                var global = Singleton<GlobalVar>.Instance<ClientGlobalVar>();
                // A fresh start of the program has a connection of its own (the other tests' is put back after).
                var communicationHelper = global.CommunicationHelper;
                global.CommunicationHelper = new CommunicationHelper();
                try
                {
                    Assert.True(new Initliazer(ipep).InitliazeLogin(global));
                    Assert.Equal(FilePort, global.FilePort);

                    // A practice result of this student kept on the server: a whole paper, and per-question scores.
                    var choiceQuestion = new Guid("00000004-0000-0000-0000-000000000002");
                    Assert.True(global.WebApiCommu.UploadExciseScore(new ExciseScore { StudentId = Guid.Parse(Student.ExamId), SubjectId = Guid.Parse(Student.SubjectId), Score = 40, SetNo = 2, ExamTimes = 3, ExamTime = new DateTime(2026, 1, 2) }));
                    Assert.True(global.WebApiCommu.UploadExciseScore(new ExciseScore { StudentId = Guid.Parse(Student.ExamId), SubjectId = Guid.Parse(Student.SubjectId), QuestionTypeId = "00000003-0000-0000-0000-000000000001", ItemsScore = $"{choiceQuestion}=2.5;not-a-question=1;{Guid.NewGuid()}=3", ExamTime = DateTime.Now }));

                    // LoginWindow, 练习 with login (the server asks for it): the student's batch gives the bank.
                    Assert.True(global.SystemParamterPackage.LoginExcise);
                    var batches = global.CommunicationHelper.Login(Student.ExamNo, Student.Name, true);
                    var bankInfo = batches.Select(o => new QuestionBankInfo
                    {
                        BatchNo = o.BatchNo,
                        ExamId = o.ExamId,
                        DemoFileBasePath = o.HasDemoFile,
                        Name = o.Subject,
                        Id = o.SubjectId,
                        Path = o.QuestionBankFileName,
                    }).Single();
                    Assert.Equal(Student.BankFile, bankInfo.Path);
                    BuildSampleBank(bankInfo.Path);

                    Assert.True(new Initliazer(ipep).InitliazeDbContext(bankInfo.Path, bankInfo.Password, global));
                    var subjectType = SubjectTypeHelper.Parse(int.Parse(global.DbContext.Solutions.FirstOrDefault().SubjectCode));
                    ExamHelper.SetUseQuestionNoPath(subjectType);
                    ExamHelper.SetQuestionBankContext(global.DbContext);

                    // InitliazeWindow.
                    global.KnowledgeTrees = Knowledge.KnowledgeTree(global.DbContext, global.PaperSolution);
                    global.QuestionTypeQuestionCount = global.DbContext.Set<SolutionQuestionType>().ToDictionary(o => o, o => o.TotalCount);
                    global.QuestionTypeScores = global.PaperSolution.SolutionQuestiontypes.GroupBy(o => o.QuestionType).ToDictionary(o => o.Key, k => k.Sum(x => x.Score));
                    new KnowledgeFrm(global.DbContext).PrevLoad();
                    var operationTypes = global.DbContext.Set<QuestionType>().Where(o => o.IsOperationType).ToList();
                    foreach (var item in operationTypes)
                    {
                        var score = Singleton<ScoreFactory>.Instance<ScoreFactory>().Create(item, null, null);
                        // Every operation type of the sample bank has its scoring module.
                        Assert.NotNull(score);
                        score.CheckEnvironment(item.No.ToString());
                    }

                    Assert.Equal(2, global.KnowledgeTrees.Count);
                    // Choice questions of both subjects share one type: 4 + 2 points.
                    Assert.Equal(6f, global.QuestionTypeScores.Single(o => o.Key.No == 1).Value);
                    Assert.Equal(56f, global.QuestionTypeScores.Values.Sum());
                    Assert.Equal(5, operationTypes.Count);

                    // LoginWindow, practice branch with login: the scores kept on the server go into the bank.
                    var excise = global.WebApiCommu.GetExciseScore(bankInfo.ExamId, bankInfo.Id);
                    UpdateExciseRecord(global.DbContext, excise);

                    var history = global.DbContext.ExamHistory.Single();
                    Assert.Equal(new { SetNo = 2, LastScore = 40, TotalScore = 40, ExamTimes = 3 }, new { history.SetNo, history.LastScore, history.TotalScore, history.ExamTimes });
                    Assert.Equal(2.5m, global.DbContext.Questions.Single(o => o.Id == choiceQuestion).GradeScore);
                    Assert.Equal(1, global.DbContext.Questions.Count(o => o.GradeScore != 0));
                }
                finally
                {
                    global.CommunicationHelper.Dispose();
                    global.CommunicationHelper = communicationHelper;
                    global.DbContext?.Dispose();
                    global.DbContext = null;
                }
            }
        }

        /// <summary>
        /// LoginWindow.UpdateExciseRecord (a WPF window's method, not callable here), step by step: a record
        /// without a question type is a whole paper's history; ItemsScore "&lt;question id&gt;=&lt;score&gt;;…" sets
        /// those questions' GradeScore, other pairs are skipped.
        /// </summary>
        private static void UpdateExciseRecord(Wellazo.Exams.DataAccess.Contexts.ExamDbContext dbContext, ExciseScore[] excise)
        {
            foreach (var ex in excise.Where(o => o.QuestionTypeId == null))
                dbContext.ExamHistory.Add(new ExamHistory { VirtualExam = false, LastScore = ex.Score, SetNo = ex.SetNo, TotalScore = ex.Score, Id = Guid.NewGuid(), LastExamTime = ex.ExamTime, ExamTimes = ex.ExamTimes });

            foreach (var ex in excise.Where(o => o.ItemsScore != null))
            {
                foreach (var score in ex.ItemsScore.SplitKeyValuePairs(";", "="))
                {
                    if (Guid.TryParse(score.Key, out var questionId) && decimal.TryParse(score.Value, out var value))
                    {
                        var question = dbContext.Questions.Where(o => o.Id == questionId).FirstOrDefault();
                        if (question != null)
                            question.GradeScore = value;
                    }
                }
            }
            dbContext.SaveChanges();
        }
    }
}
