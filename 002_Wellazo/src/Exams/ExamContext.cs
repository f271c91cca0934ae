using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Wellazo.Collections;
using Wellazo.DesignPatterns;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.Scores;
using Wellazo.IO.FileWatchers;

namespace Wellazo.Exams
{
    /// <summary>
    /// 一次考试或练习的上下文：试卷、计时、评分和交卷。
    /// </summary>
    public class ExamContext
    {
        public ExamMode ExamMode { get; set; }

        public Student ExamStudent { get; set; }

        public ExamStatus ExamStatus { get; set; }

        public QuestionBankInfo QuestionBank { get; set; }

        /// <summary>
        /// 是否限时；限时考试到 AllowTime 时自动交卷。
        /// </summary>
        public bool IsTimeLimited { get; set; } = true;

        /// <summary>
        /// 考试时长，服务器的延时命令会加长它。
        /// </summary>
        public TimeSpan AllowTime { get; set; }

        /// <summary>
        /// 自 StartExam 起已用的时间。
        /// </summary>
        public TimeSpan PassTime => Clock.Elapsed;

        /// <summary>
        /// 剩余时间，不小于 0。
        /// </summary>
        public TimeSpan LeftTime => AllowTime > PassTime ? AllowTime - PassTime : TimeSpan.Zero;

        /// <summary>
        /// 考试编号，交卷时发给服务器。
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 考生文件夹。
        /// </summary>
        public string ExamStudentPath => ExamHelper.StudentPath(ExamStudent);

        /// <summary>
        /// 记录考生文件夹的变化，供增量备份；StartExam 时建立。
        /// </summary>
        public FileChangedWatcher FileChangedWatcher { get; private set; }

        /// <summary>
        /// 交卷时的评分方式。
        /// </summary>
        public GradeMethod GradeMethod { get; set; }

        public bool ShowScore { get; set; }

        /// <summary>
        /// 试卷：按题型分组的试题。
        /// </summary>
        public GroupDictionary<QuestionType, Question> Questions { get; set; } = new GroupDictionary<QuestionType, Question>();

        /// <summary>
        /// 试卷得分（交卷时算出）。
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// 交卷之后（无论是否提交成功）。
        /// </summary>
        public event EventHandler<EventArgs<ExamContext>> AfterCommitPaper;

        /// <summary>
        /// 考试开始后每秒一次。
        /// </summary>
        public event EventHandler<EventArgs<ExamContext>> OnTimer;

        /// <summary>
        /// A Stopwatch, so PassTime runs only between Start and Stop and does not follow changes to
        /// the wall clock.
        /// </summary>
        private Stopwatch Clock { get; } = new Stopwatch();

        /// <summary>
        /// Callbacks run on thread-pool threads, which is why CommitPaper takes commitLock.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Serialises commits from the timer, from delayed calls and from the UI, so only one of
        /// them completes the exam.
        /// </summary>
        private readonly object commitLock = new object();

        /// <summary>
        /// 打开题库并抽取试卷；基类没有题库，直接成功。
        /// </summary>
        public virtual Task<bool> InitliazeDbConext()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// 准备一次作答：状态回到 Begin，时间和得分清零，建立考生文件夹。
        /// </summary>
        public void InitliazePaper(bool noShuffleOptions, bool localUnAnsweredQuestion)
        {
            ExamStatus = ExamStatus.Begin;
            Score = 0;
            // Reset also stops the clock. It starts again only in StartExam.
            Clock.Reset();
            Directory.CreateDirectory(ExamStudentPath);
        }

        /// <summary>
        /// 开始计时：每秒触发 OnTimer；限时考试时间用完时按 GradeMethod 强制交卷。
        /// </summary>
        public void StartExam()
        {
            Directory.CreateDirectory(ExamStudentPath);
            FileChangedWatcher = new FileChangedWatcher(ExamStudentPath);
            ExamStatus = ExamStatus.Begin;
            Clock.Start();
            // First tick after one second, then one tick every second.
            timer = new Timer(Tick, null, 1000, 1000);
        }

        private void Tick(object state)
        {
            // A tick that arrives after completion does nothing.
            if (ExamStatus == ExamStatus.Completed)
                return;
            OnTimer?.Invoke(this, new EventArgs<ExamContext>(this));
            // When time runs out, the paper is forced in with no delay. Later ticks return early
            // once the status is Completed.
            if (IsTimeLimited && LeftTime == TimeSpan.Zero)
                CommitPaper(GradeMethod, 0, true);
        }

        /// <summary>
        /// 评阅一道题：操作题由其题型的评分模块评阅考生文件夹中的文件，其余题比较考生答案和标准答案。
        /// 结果写入 GradeScore 和 ErrorMessage。
        /// </summary>
        public void Grade(Question question)
        {
            if (question.QuestionType.IsOperationType)
            {
                // A type without a scoring module scores 0 with a message instead of throwing.
                var score = Singleton<ScoreFactory>.Instance<ScoreFactory>().Create(question.QuestionType);
                if (score != null)
                    score.Grade(question, ExamHelper.QuestionPath(ExamStudent, question));
                else
                {
                    question.GradeScore = 0;
                    question.ErrorMessage = $"题型“{question.QuestionType.Name}”没有评分模块。";
                }
            }
            else
                question.GradeScore = question.StudentAnswer != null && question.StudentAnswer == question.Answer ? question.Score : 0;
        }

        /// <summary>
        /// 交卷：<paramref name="seconds"/> 秒后按 <paramref name="method"/> 评分，算出总分，经 Commit 提交，
        /// 然后结束考试并触发 AfterCommitPaper。提交失败时，<paramref name="force"/> 为 false 则考试继续
        /// （可再次交卷），为 true 则照样结束。已交过卷的不再交。
        /// </summary>
        public void CommitPaper(GradeMethod method, int seconds, bool force)
        {
            // A delayed call returns at once and re-enters on a pool thread with seconds 0; e.g. 5
            // waits 5000 ms. The caller cannot see the outcome.
            if (seconds > 0)
            {
                Task.Delay(seconds * 1000).ContinueWith(t => CommitPaper(method, 0, force));
                return;
            }
            lock (commitLock)
            {
                // Checked under the lock, so a second caller returns once the first has completed
                // the exam.
                if (ExamStatus == ExamStatus.Completed)
                    return;
                var questions = Questions.SelectMany(o => o.Value).ToList();
                if (method == GradeMethod.All)
                    questions.ForEach(Grade);
                // The total rounds the unrounded sum, so it can differ from the sum of itemScores;
                // e.g. 2.5 + 2.5 → 5, but the items round to 2 + 2 under to-even rounding.
                Score = (int)Math.Round(questions.Sum(o => o.GradeScore));
                // Question Ids must be unique, or ToDictionary throws.
                var itemScores = questions.ToDictionary(o => o.Id.ToString(), o => (int)Math.Round(o.GradeScore));
                bool committed;
                try
                {
                    committed = Commit(Score, itemScores);
                }
                catch (Exception exc)
                {
                    // A Commit that throws is logged and treated like a refused one.
                    Singleton<GlobalVar>.Instance().Logger.WriteLine((exc.InnerException ?? exc).Message, "commit");
                    committed = false;
                }
                // An unforced failure leaves the status at Begin and the clock running, so the
                // paper can be committed again.
                if (!committed && !force)
                    return;
                ExamStatus = ExamStatus.Completed;
                Clock.Stop();
                timer?.Dispose();
                FileChangedWatcher?.Dispose();
            }
            // Raised outside the lock, and only by the call that completed the exam.
            AfterCommitPaper?.Invoke(this, new EventArgs<ExamContext>(this));
        }

        /// <summary>
        /// 提交得分；基类没有去处，视为成功。
        /// </summary>
        public virtual bool Commit(int s, IDictionary<string, int> itemScores)
        {
            return true;
        }
    }
}
