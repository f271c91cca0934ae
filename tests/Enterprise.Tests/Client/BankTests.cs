using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Data.Entity;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Dratetra.Exams;
using Wellazo.Dratetra.Exams.Clients;
using Xunit;

namespace Enterprise.Tests.Client
{
    /// <summary>
    /// The question bank: the sample bank built from the schema and data scripts, opened as the client
    /// opens it, knowledge trees, drawing a paper, and a practice result saved back.
    /// </summary>
    public class BankTests
    {
        private static readonly string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Builds the sample bank into &lt;app&gt;/db/&lt;random&gt;.db and returns its file name.
        /// </summary>
        internal static string BuildSampleBank()
        {
            Directory.CreateDirectory(Path.Combine(BaseDirectory, "db"));
            string file = "bank-" + Path.GetRandomFileName() + ".db";
            using (var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = Path.Combine(BaseDirectory, "db", file) }.ToString()))
            {
                connection.Open();
                foreach (var script in new[] { Path.Combine(BaseDirectory, "ExamDbContext.sql"), Path.Combine(BaseDirectory, "Client", "SampleBank.sql") })
                {
                    using (var command = new SQLiteCommand(File.ReadAllText(script), connection))
                        command.ExecuteNonQuery();
                }
            }
            return file;
        }

        /// <summary>
        /// Opens &lt;app&gt;/db/&lt;file&gt; as the program does, into the client's own global state.
        /// </summary>
        private static bool Open(string file, ClientGlobalVar global) => new Initliazer(new IPEndPoint(IPAddress.Loopback, 0)).InitliazeDbContext(file, null, global);

        internal static ExamDbContext OpenSampleBank()
        {
            var global = new ClientGlobalVar();
            Assert.True(Open(BuildSampleBank(), global));
            return global.DbContext;
        }

        /// <summary>
        /// A second context on the file the first one writes (Initliazer opens a .tmp copy of the bank).
        /// </summary>
        internal static ExamDbContext Reopen(ExamDbContext db) => new ExamDbContext(new SQLiteConnection(db.Database.Connection.ConnectionString)) { UpdateDatabase = false };

        [Fact]
        public void SampleBankOpens()
        {
            var global = new ClientGlobalVar();
            Assert.True(Open(BuildSampleBank(), global));
            using (var db = global.DbContext)
            {
                var solution = global.PaperSolution;
                Assert.Equal("样例试卷", solution.Name);
                Assert.Equal(56f, solution.SolutionQuestiontypes.Sum(o => o.Score));
                Assert.Equal(7, solution.SolutionQuestiontypes.Count);
                Assert.Equal(2, global.MaxSetNo);
                Assert.Equal(5, solution.WithAttachmentQuestionType.Count());
                Assert.Equal(new[] { 1, 3, 4, 44, 13, 1413 }, db.Set<QuestionType>().OrderBy(o => o.Order).Select(o => o.No).ToArray());
                // UCSearch searches the types ticked (IsChecked): all of them until the search settings untick one.
                Assert.All(db.Set<QuestionType>().ToList(), o => Assert.True(o.IsChecked));
            }
        }

        [Fact]
        public void MissingOrEmptyBankIsNotOpened()
        {
            var global = new ClientGlobalVar();
            string file = "bank-" + Path.GetRandomFileName() + ".db";
            Assert.False(Open(file, global));

            // An empty file is an SQLite database without tables (no schema update here): the first query fails and no context is kept.
            Directory.CreateDirectory(Path.Combine(BaseDirectory, "db"));
            File.WriteAllBytes(Path.Combine(BaseDirectory, "db", file), new byte[0]);
            Assert.False(Open(file, global));
            Assert.Null(global.DbContext);
        }

        [Fact]
        public void UpdateDatabaseCreatesTheMissingTables()
        {
            string path = Path.Combine(Path.GetTempPath(), "bank-" + Path.GetRandomFileName() + ".db");
            using (var db = new ExamDbContext(new SQLiteConnection(new SQLiteConnectionStringBuilder { BinaryGUID = false, DataSource = path }.ToString())))
                Assert.Equal(0, db.MaxSetNo);
        }

        [Fact]
        public void ChoiceItemsAreReadFromSourceAttach()
        {
            using (var db = OpenSampleBank())
            {
                var question = db.Questions.First(o => o.QuestionType.No == 1 && o.SourceNo == "0002");
                var items = ChoiceItem.ParseFrom(question.SourceAttach).Items;
                Assert.Equal(4, items.Count);
                Assert.Equal("{\\rtf1\\ansi 1024}", items[2].Content);
                Assert.Equal(1 << 2, int.Parse(question.Answer));
                Assert.Null(ChoiceItem.ParseFrom(null));
            }
        }

        [Fact]
        public void KnowledgeTreesCountQuestionsAndPracticeIsSaved()
        {
            using (var db = OpenSampleBank())
            {
                var trees = Knowledge.KnowledgeTree(db, db.Solutions.First());
                Assert.Equal(new[] { "01", "02" }, trees.Keys.Select(o => o.OldCode).OrderBy(o => o).ToArray());

                var office = trees.Single(o => o.Key.OldCode == "01").Value;
                var choice = db.Set<QuestionType>().Single(o => o.No == 1);
                // ChapterExcise lists, under the subject, the nodes two levels below the Root: the chapters, with
                // their choice questions (a chapter without any is left out).
                var chapters = office.Root.Children.OrderBy(o => o.Value.SourceCode).SelectMany(o => o.Children.OrderBy(x => x.Value.SourceCode))
                    .Where(o => o.Value.TotalCount.Where(x => !x.Key.IsOperationType).Sum(x => x.Value) > 0);
                Assert.Equal(new[] { "计算机基础 2", "因特网应用 1", "Excel 电子表格 1" }, chapters.Select(o => $"{o.Value.Name} {o.Value.TotalCount[choice]}").ToArray());
                // The root counts its whole subtree: 4 choice questions and 4 operation questions.
                Assert.Equal(4, office.Root.Value.TotalCount[choice]);
                Assert.Equal(8, office.Root.Value.TotalCount.Values.Sum());
                Assert.Equal(0, office.Root.Value.TotalExcisedCount[choice]);

                // Practice as ChapterExciseMain records it: a first answer, wrong.
                var question = db.Questions.First(o => o.SourceNo == "0001");
                question.Knowledge.TotalCountOfQuestion[question.QuestionType].ExciseCount += 1;
                question.Knowledge.TotalCountOfQuestion[question.QuestionType].ErrorCount += 1;
                question.ExtractionTimes++;
                question.ErrorTimes = 1;
                Assert.Equal(1, office.Root.Value.TotalExcisedCount[choice]);
                Assert.Equal(1, office.Root.Value.TotalErrorCount[choice]);
                db.SaveChanges();

                using (var reopened = Reopen(db))
                {
                    Assert.Equal(1, reopened.Questions.First(o => o.SourceNo == "0001").ErrorTimes);
                    var tree = Knowledge.KnowledgeTree(reopened, reopened.Solutions.First()).Single(o => o.Key.OldCode == "01").Value;
                    Assert.Equal(1, tree.Root.Value.TotalExcisedCount.Single(o => o.Key.No == 1).Value);
                    Assert.Equal(1, tree.Root.Children.First().Value.TotalErrorCount.Single(o => o.Key.No == 1).Value);
                }
            }
        }

        [Fact]
        public void PaperTakesEachSolutionTypesCountFromItsSet()
        {
            using (var db = OpenSampleBank())
            {
                // As LoginWindow.Main_OnStartExam sets it up.
                var algorithm = new ExtractQuestionAlgorithm
                {
                    SetInfos = db.SetInfos.Include(o => o.Question.QuestionType).ToList(),
                    PaperSolution = db.Solutions.First(),
                    MaxSetNo = db.MaxSetNo,
                };

                var paper = algorithm.Extract(1);
                Assert.Equal(new[] { 1, 3, 4, 44, 13, 1413 }, paper.Keys.Select(o => o.No).ToArray());
                // Two choice questions of the first subject and one of the second.
                Assert.Equal(new[] { "0001", "0002", "0005" }, paper.Single(o => o.Key.No == 1).Value.Select(o => o.SourceNo).ToArray());
                Assert.All(paper.Where(o => o.Key.IsOperationType), o => Assert.Single(o.Value));

                // Set 2 has other choice questions and the same operation questions.
                Assert.Equal(new[] { "0003", "0004", "0006" }, algorithm.Extract(2).Single(o => o.Key.No == 1).Value.Select(o => o.SourceNo).ToArray());

                var random = algorithm.Extract(out int setNo);
                Assert.InRange(setNo, 1, 2);
                Assert.Equal(8, random.Values.Sum(o => o.Count));

                Assert.Throws<InvalidOperationException>(() => algorithm.Extract(3));
            }
        }

        [Fact]
        public void PracticeHistoryIsSavedBack()
        {
            using (var db = OpenSampleBank())
            {
                // As LoginWindow.UpdateExciseRecord adds a whole-paper record and a question's grade.
                db.ExamHistory.Add(new ExamHistory { Id = Guid.NewGuid(), SetNo = 1, LastScore = 42, TotalScore = 42, ExamTimes = 1, LastExamTime = new DateTime(2024, 5, 6, 7, 8, 9) });
                db.Questions.First(o => o.SourceNo == "0007").GradeScore = 2.5m;
                db.SaveChanges();

                using (var reopened = Reopen(db))
                {
                    var history = reopened.ExamHistory.Single();
                    Assert.Equal(42, history.LastScore);
                    Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), history.LastExamTime);
                    Assert.False(history.VirtualExam);
                    Assert.Equal(2.5m, reopened.Questions.First(o => o.SourceNo == "0007").GradeScore);
                }
            }
        }
    }
}
