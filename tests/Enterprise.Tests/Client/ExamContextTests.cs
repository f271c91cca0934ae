using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Wellazo.DesignPatterns;
using ClientGlobalVar = Wellazo.Dratetra.Exams.Clients.ClientGlobalVar;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.Scores;
using Xunit;

namespace Enterprise.Tests.Client
{
    /// <summary>
    /// The "Client" collection runs these tests one at a time, because they share ExamHelper's
    /// static path mode with ExamSessionTests.
    /// </summary>
    [Collection("Client")]
    public class ExamContextTests
    {
        private const string Found = "/**********found**********/";

        // A C question worth 10: two marked lines of weight 2 and 3 in area.c.
        private static Question CQuestion()
        {
            // Each point checks the line after the seq-th Found marker. Its weight is both the
            // group's and the rule's full score, so the two points give 2 + 3 = 5, which scales to
            // the question's 10.
            string point(int weight, int seq, string value) =>
                "<ScorePoint WepName='C' WepType='C'><ScorePointDesc>d</ScorePointDesc>"
                + "<MarkRuleGroup LogicOper='And' FullScore='" + weight + "'><MarkRule FullScore='" + weight + "'>"
                + "<FindParams BeginFlag='" + Found + "' SeqOfFind='" + seq + "'/><OperatorParam CaseSensitive='1' IgnoreAllBlanks='1' ValueType='0'>0</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>v</ValueDesc></StdAnswer></MarkRule></MarkRuleGroup></ScorePoint>";
            return new Question
            {
                Id = Guid.NewGuid(),
                Score = 10,
                QuestionType = new QuestionType { No = 25, OldCode = "25", Name = "C语言", IsOperationType = true, ExeFileName = "VCExpress.exe" },
                Answer = "<QuestItem><Group FileName='area.c'>" + point(2, 1, "s=3.14*r*r;") + point(3, 2, "return s;") + "</Group></QuestItem>",
            };
        }

        /// <summary>
        /// The given line follows the first marker and "return s;" follows the second, so the seq 1
        /// and seq 2 points each find their line.
        /// </summary>
        private static string CAnswer(string area) =>
            "float area(float r)\n{\n  float s;\n" + Found + "\n  " + area + "\n" + Found + "\n  return s;\n}\n";

        private static ExamContext Context(params Question[] questions)
        {
            // Each context gets a fresh temporary exam path, so one test's answer files never
            // reach another.
            Singleton<GlobalVar>.Instance<ClientGlobalVar>().ExamPath = Path.Combine(Path.GetTempPath(), "wexam-" + Path.GetRandomFileName());
            ExamHelper.SetUseQuestionNoPath((SubjectType)(-1));
            var context = new ExamContext { ExamStudent = new Student { ExamNo = "2401010009" }, ExamMode = ExamMode.Exercise };
            // Questions are keyed by type; adding a second question of an existing type puts it
            // under that key's list.
            foreach (var q in questions)
                context.Questions.Add(q.QuestionType, q);
            // The student folder must exist before the tests write answer files into it.
            Directory.CreateDirectory(context.ExamStudentPath);
            return context;
        }

        /// <summary>
        /// Commit always refuses here, so the refused-commit path runs without a server.
        /// </summary>
        private class FailingCommit : ExamContext
        {
            public override bool Commit(int s, IDictionary<string, int> itemScores) => false;
        }

        [Fact]
        public void TypesWithoutAProgramHereOrWithoutAModuleScoreZeroWithAMessage()
        {
            // WPS writer grades by COM only: its module's own message.
            var wps = new Question
            {
                Id = Guid.NewGuid(), Score = 5, Answer = "<QuestItem><ScorePointGroup FileName='a.docx'/></QuestItem>",
                QuestionType = new QuestionType { No = 1410, Name = "WPS文字", IsOperationType = true, ExeFileName = @"C:\WPS\wps.exe" },
            };
            // No module exists for type 21, which the assertion further down checks directly.
            var vb = new Question { Id = Guid.NewGuid(), Score = 5, QuestionType = new QuestionType { No = 21, Name = "VB", IsOperationType = true, ExeFileName = "VB6.EXE" } };
            var context = Context(wps, vb);
            // The file only has to exist, so grading reaches the WPS module and takes its failure
            // message.
            File.WriteAllBytes(Path.Combine(context.ExamStudentPath, "a.docx"), new byte[] { 1 });

            context.Grade(wps);
            Assert.Equal(0m, wps.GradeScore);
            Assert.Contains("评分程序发生异常", wps.ErrorMessage);

            Assert.Null(new ScoreFactory().Create(vb.QuestionType));
            context.Grade(vb);
            Assert.Equal(0m, vb.GradeScore);
            Assert.Equal("题型“VB”没有评分模块。", vb.ErrorMessage);
        }

        [Fact]
        public void EnvironmentCheckLooksForTheSimulatorsAndTheOfficeProgram()
        {
            // Creates the client globals before the factory is used.
            Singleton<GlobalVar>.Instance<ClientGlobalVar>();
            var factory = Singleton<ScoreFactory>.Instance<ScoreFactory>();
            // ie.exe and oe.exe sit beside the client (and these tests).
            Assert.True(factory.Create(new QuestionType { No = 13, IsOperationType = true }, null, null).CheckEnvironment("13"));
            Assert.False(factory.Create(new QuestionType { No = 11, IsOperationType = true, ExeFileName = "excel.exe" }).CheckEnvironment("11"));
        }

        [Fact]
        public void CommitPaperGradesEveryQuestionCommitsOnceAndEnds()
        {
            var c = CQuestion();
            var choice = new Question { Id = Guid.NewGuid(), Score = 2, Answer = "4", StudentAnswer = "4", QuestionType = new QuestionType { No = 1, OldCode = "01", Name = "选择题" } };
            var wrongChoice = new Question { Id = Guid.NewGuid(), Score = 2, Answer = "1", StudentAnswer = "2", QuestionType = choice.QuestionType };
            var context = Context(c, choice);
            // wrongChoice shares choice's type object, so it joins the same key rather than making
            // a new one.
            context.Questions.Add(choice.QuestionType, wrongChoice);
            File.WriteAllText(Path.Combine(context.ExamStudentPath, "area.c"), CAnswer("s = 3.14 * r * r;"));
            var committed = 0;
            context.AfterCommitPaper += (s, e) => committed++;
            context.InitliazePaper(false, true);
            context.StartExam();

            context.CommitPaper(GradeMethod.All, 0, false);
            // C scores 10 because IgnoreAllBlanks matches "s = 3.14 * r * r;" to "s=3.14*r*r;";
            // the right choice adds 2 and the wrong one 0, giving 12.
            Assert.Equal(12, context.Score);
            Assert.Equal(0m, wrongChoice.GradeScore);
            Assert.Equal(ExamStatus.Completed, context.ExamStatus);
            // A second hand-in after Completed, even a forced one, does not raise AfterCommitPaper
            // again.
            context.CommitPaper(GradeMethod.All, 0, true);
            Assert.Equal(1, committed);
        }

        [Fact]
        public void AFailedCommitKeepsTheExamGoingUnlessForced()
        {
            var context = new FailingCommit { ExamStudent = new Student { ExamNo = "2401010010" } };
            var committed = 0;
            context.AfterCommitPaper += (s, e) => committed++;

            // Without force, a refused commit leaves the status at Begin and raises no event.
            context.CommitPaper(GradeMethod.None, 0, false);
            Assert.Equal(ExamStatus.Begin, context.ExamStatus);
            Assert.Equal(0, committed);

            context.CommitPaper(GradeMethod.None, 0, true);
            Assert.Equal(ExamStatus.Completed, context.ExamStatus);
            Assert.Equal(1, committed);
        }

        [Fact]
        public void ATimedExamTicksAndHandsInWhenTheTimeIsUp()
        {
            var context = Context(CQuestion());
            // A one-second limit, so the hand-in comes well inside the five-second wait below.
            context.AllowTime = TimeSpan.FromSeconds(1);
            var ticks = 0;
            var done = new ManualResetEventSlim();
            context.OnTimer += (s, e) => ticks++;
            context.AfterCommitPaper += (s, e) => done.Set();
            context.InitliazePaper(false, true);
            context.StartExam();

            Assert.True(done.Wait(5000));
            Assert.True(ticks >= 1);
            Assert.Equal(TimeSpan.Zero, context.LeftTime);
            Assert.Equal(ExamStatus.Completed, context.ExamStatus);
        }
    }
}

namespace Enterprise.Tests.Client
{
    /// <summary>
    /// The client tests share ExamHelper's static path mode and the OE simulator's static data path, so
    /// they run alone.
    /// </summary>
    [CollectionDefinition("Client", DisableParallelization = true)]
    public class ClientCollection
    {
    }
}
