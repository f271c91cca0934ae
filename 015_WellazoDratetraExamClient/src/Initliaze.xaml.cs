/*
 * Loads exam data while showing a progress animation, then closes with a success or failure
 * result. Once the window has loaded, a one-second timer redraws a row of dots, and a thread-pool
 * work item runs the initialization. That work builds the knowledge tree, per-question-type counts
 * and scores, and the knowledge form on a separate thread and waits for it to finish. It then runs
 * an environment check for each operation question type and sets DialogResult on the UI thread.
 */
using Wellazo.Dratetra.ExamClient.Properties;
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.ExamClient
{
    /// <summary>
    /// InitliazeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class InitliazeWindow : Window
    {
        /// <summary>
        /// Always returns true; an exception from the constructor or PrevLoad propagates to the
        /// catch in the calling thread.
        /// </summary>
        private bool LoadKnowledgeFrm()
        {
            GlobalVar.KnowledgeFrm = new Wellazo.Exams.Dratetra.KnowledgeFrm(DesignPatterns.Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>().DbContext);
            GlobalVar.KnowledgeFrm.PrevLoad();
            return true;
        }
        private bool InitliazeKnowledgeTree()
        {
            bool result = true;
            // The caller blocks on this event until the worker finishes, so `result` is only read
            // after the worker has written it.
            var knowEvent = new AutoResetEvent(false);
            Thread thd;
            (thd = new Thread(() =>
            {
                try
                {
                    GlobalVar.KnowledgeTrees = Wellazo.Exams.DataAccess.Knowledge.KnowledgeTree(GlobalVar.DbContext, GlobalVar.PaperSolution);
#pragma warning disable CS0618 // 类型或成员已过时
                    GlobalVar.QuestionTypeQuestionCount = GlobalVar.DbContext.Set<Wellazo.Exams.DataAccess.SolutionQuestionType>().ToDictionary(o => o, o => o.TotalCount);
                    // Sums scores per question type, e.g. two entries of one type scored 5 and 10
                    // give 15 for that type.
                    GlobalVar.QuestionTypeScores = DesignPatterns.Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>().PaperSolution.SolutionQuestiontypes
                        .GroupBy(o => o.QuestionType)
                        .ToDictionary(o => o.Key, k => k.Sum(x => x.Score));
#pragma warning restore CS0618 // 类型或成员已过时
                    LoadKnowledgeFrm();
                }
                catch (Exception ex)
                {
                    // Logs the inner exception's message when there is one, otherwise the
                    // exception's own.
                    GlobalVar.Logger.WriteLine((ex.InnerException ?? ex).Message);
                    result = false;
                }
                finally
                {
                    // Signalled in finally so that WaitOne returns even after a failure; without
                    // it the initialization would hang.
                    knowEvent.Set();
                }
            })).Start();
            knowEvent.WaitOne();
            return result;
        }
        public Wellazo.Dratetra.Exams.Clients.ClientGlobalVar GlobalVar { get; set; } = DesignPatterns.Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>();
        public InitliazeWindow()
        {
            InitializeComponent();
            Loaded += InitliazeWindow_Loaded;
        }
        private AutoResetEvent hasStart = new AutoResetEvent(false);
        private void StartInitliaze()
        {
            bool initKnowledgeTree = false;
            try
            {
                initKnowledgeTree = InitliazeKnowledgeTree();

                foreach (var item in GlobalVar.DbContext.Set<Wellazo.Exams.DataAccess.QuestionType>().Where(o => o.IsOperationType))
                {
                    var score = DesignPatterns.Singleton<Wellazo.Exams.Dratetra.Scores.ScoreFactory>.Instance<Wellazo.Exams.Dratetra.Scores.ScoreFactory>().Create(item, null, null);
                    // A null score from the factory is skipped, so question types without a scorer
                    // are not checked.
                    score?.CheckEnvironment(item.No.ToString());
                }
            }
            catch (Exception ex)
            {
                GlobalVar.Logger.WriteLine((ex.InnerException ?? ex).Message);
                // A failing environment check also fails the whole initialization, even when the
                // tree loaded.
                initKnowledgeTree = false;
            }
            // DialogResult has to be set on the UI thread, and setting it closes a window opened
            // with ShowDialog.
            Dispatcher.Invoke(() =>
            {
                bool? dialogResult = initKnowledgeTree;
                DialogResult = dialogResult;
                return dialogResult;
            });
        }
        private int DotCount = 0;
        private void InitliazeWindow_Loaded(object sender, RoutedEventArgs e)
        {
            System.Timers.Timer timer = new System.Timers.Timer(1000);
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
            ThreadPool.QueueUserWorkItem(o => StartInitliaze());
        }

        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            hasStart.Set();
            // Cycles from one to ten dots: counts 0 to 9 give 1 to 10 dots, and a count of 10
            // gives one dot again.
            Dispatcher.Invoke(() => LblProcess.Content = new string('.', DotCount++ % 10 + 1));
        }
    }
}
