/*
 * Builds a WPF panel that lists knowledge-point chapters with practice statistics and starts a
 * practice session for a chosen chapter. InitliazeKnowledgeForm must run first because it fills
 * the static KnowledgeTrees shared by every instance. Initliaze then rebuilds spTree from those
 * trees, and LoadKnowledge adds two levels of rows and reapplies the radio-button filter through
 * UpdateTree. Each row's OnStart handler queries matching questions from ExamDbContext for that
 * node and its descendants. It then either raises OnStartExcise or opens a WinForms practice form.
 * btnClear resets the practice counters and rebuilds the panel.
 */
using Wellazo.Collections;
using Wellazo.Collections.Trees;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.UserManagement;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.Exam.ImportExport;
using Wellazo.Exams.Dratetra.Exam.ImportExport.Solutions;
using Wellazo.Dratetra.Exams.UI.Scores;
using Wellazo.Windows;
using Wellazo.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinForm = System.Windows.Forms;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// ChapterExcise.xaml 的交互逻辑
    /// </summary>
    public partial class ChapterExcise : UserControl, IInitliazableControl
    {
        /// <summary>
        /// When true, Tb_OnStart opens the practice form itself instead of raising OnStartExcise.
        /// </summary>
        public bool IsnotChoiceQuestionTypeMode { get; set; } = false;
        /// <summary>
        /// Static, so every instance reads the same trees; it stays unset until
        /// InitliazeKnowledgeForm assigns it.
        /// </summary>
        private static IDictionary<Subject, Tree<Knowledge>> KnowledgeTrees { get; set; }
        public ChapterExcise()
        {
            InitializeComponent();
        }


        /// <summary>当前承载窗体</summary>
        public WinForm.Form MainForm { get; set; }

        /// <summary>
        /// 显示说明
        /// </summary>
        public bool UseNotice
        {
            get { return (bool)GetValue(UseNoticePorperty); }
            set { SetValue(UseNoticePorperty, value); }
        }

        public static DependencyProperty UseNoticePorperty { get; } = DependencyProperty.Register("UseNotice", typeof(bool), typeof(ChapterExcise), new PropertyMetadata(false));

        public ExamDbContext ExamDbContext { get; set; }

        /// <summary>
        /// When null, question types are not filtered by id, and only non-operation types are used.
        /// </summary>
        public List<QuestionType> ChoiceQuestionTypes { get; set; }

        public void Initliaze()
        {
            this.spTree.Children.Clear();

            var choiceid = ChoiceQuestionTypes?.Select(o => o.Id);
            // Takes the question types of the first solution, ordered by Order and without
            // duplicates, dropping operation types and, when ChoiceQuestionTypes is set, keeping
            // only those ids; Tb_OnStart filters questions by this list.
            QuestionTypes = choiceid == null ? ExamDbContext.Solutions.FirstOrDefault().SolutionQuestiontypes.OrderBy(o => o.Order).Select(o => o.QuestionType).Distinct().Where(o => !o.IsOperationType).ToList() :
                ExamDbContext.Solutions.FirstOrDefault().SolutionQuestiontypes.OrderBy(o => o.Order).Select(o => o.QuestionType).Distinct().Where(o => !o.IsOperationType && choiceid.Contains(o.Id)).ToList();
            foreach (var kt in KnowledgeTrees.OrderBy(o => o.Key.OldCode))
            {
                // Level -1 marks a subject header: UpdateTree neither collapses it nor resets it,
                // and a click scan stops at it because its level is not 1.
                var title = new KnowledgeTitle() { Title = kt.Key.Name, IsOnlyTitle = true, Level = -1 };
                if (kt.Key.Root.TotalCount.Where(o => choiceid == null ? !o.Key.IsOperationType : choiceid.Contains(o.Key.Id)).Sum(o => o.Value) > 0)
                    this.spTree.Children.Add(title);
                // Each top child is passed in, but LoadKnowledge adds that child's children, so
                // rows start one level below it.
                foreach (var n in kt.Value.Root.Children)
                    LoadKnowledge(n, 0);
            }
        }

        /// <summary>
        /// 把树上各个节点添加成列表
        /// </summary>
        /// <param name="node">知识点节点</param>
        /// <param name="layer">层级</param>
        public void LoadKnowledge(ITreeNode<Knowledge> node, int layer = 0)
        {
            // Only layers 0 and 1 become rows; deeper nodes are still counted through their
            // ancestors' totals.
            if (layer > 1) return;
            var selecttypes = ChoiceQuestionTypes?.Select(o => o.Id);
            foreach (var n in node.Children.OrderBy(o => o.Value.SourceCode))
            {
                // tc, ec and ej are total, practised and wrong question counts, summed over
                // non-operation types within the selected types.
                var tc = n.Value.TotalCount.Where(o => !o.Key.IsOperationType && (selecttypes == null || selecttypes.Contains(o.Key.Id))).Sum(o => o.Value);
                var ec = n.Value.TotalExcisedCount.Where(o => !o.Key.IsOperationType && (selecttypes == null || selecttypes.Contains(o.Key.Id))).Sum(o => o.Value);
                var ej = n.Value.TotalErrorCount.Where(o => !o.Key.IsOperationType && (selecttypes == null || selecttypes.Contains(o.Key.Id))).Sum(o => o.Value);
                // A node with no questions is skipped along with its whole subtree.
                if (tc == 0)
                    continue;
                // Example with ej=5, ec=10, tc=20: IsLost is true because 500 > 400 (more than 40%
                // wrong), Correct is "50%", Process is "50%" and QuestionCount is "5-10-20".
                // Level-1 rows are title-only.
                var title = new KnowledgeTitle()
                {
                    Title = n.Value.Name,
                    IsOnlyTitle = layer >= 1,
                    IsCollaspe = true,
                    IsLost = ej * 100 > ec * 40,
                    Level = layer,
                    Knowledge = n,
                    Correct = ec == 0 ? "--" : $"{Math.Round(100d - 100f * ej / ec, 0)}%",
                    Process = tc == 0 ? "100%" : $"{Math.Round(100f * ec / tc, 0)}%",
                    QuestionCount = $"{ej}-{ec}-{tc}",
                };
                title.OnNodeClick += Tb_OnNodeClick;
                title.OnStart += Tb_OnStart;
                if (tc > 0)
                    spTree.Children.Add(title);
                // The recursion adds child rows directly after their parent, which Tb_OnNodeClick
                // relies on when it scans forward.
                this.LoadKnowledge(n, layer + 1);
            }
            // Runs at the end of every recursive call and picks the checked button in the order
            // Error, NoDo, All, so level-1 rows end up hidden.
            this.UpdateTree(this.rdError.IsChecked.GetValueOrDefault() ? this.rdError : (this.rdNoDo.IsChecked.GetValueOrDefault() ? this.rdNoDo : this.rdAll));
        }

        private IList<QuestionType> QuestionTypes { get; set; }
        public Window MainWindow { get; set; }

        public event EventHandler<EventArgs<List<Question>>> OnStartExcise;

        /// <summary>
        /// Shows MainForm again, since it was hidden when the practice form opened.
        /// </summary>
        private void C_FormClosed(object sender, WinForm.FormClosedEventArgs e)
        {
            var c = sender as WinForm.Form;
            MainForm?.Show();
        }

        /// <summary>
        /// Falls back to NoDone when neither All nor Error is checked.
        /// </summary>
        private ChoiceQuestionMode QuestionMode
        {
            get =>
                this.rdAll.IsChecked.GetValueOrDefault() ? ChoiceQuestionMode.All
                : (this.rdError.IsChecked.GetValueOrDefault() ? ChoiceQuestionMode.Error
                : ChoiceQuestionMode.NoDone);
        }

        private void Tb_OnStart(object sender, EventArgs<ITreeNode<Knowledge>> e)
        {
            if (this.ExamDbContext == null) return;
            // Collects the ids of the clicked node and all of its descendants.
            var ids = new Tree<Knowledge>(e.Argument as TreeNode<Knowledge>).DepthFirstTraversal().Select(o => o.Value.Id).ToList();
            // Types are matched by OldCode, not by Id.
            var questionids = this.QuestionTypes.Select(o => o.OldCode).ToList();
            var qs = ExamDbContext.Questions.Where(o => ids.Contains(o.Knowledge.Id) && questionids.Contains(o.QuestionType.OldCode)).OrderBy(o => o.SourceNo);
            // Error mode keeps questions answered wrong at least once; NoDone mode keeps questions
            // never extracted.
            var list = QuestionMode == ChoiceQuestionMode.All ? qs.ToList()
                : (QuestionMode == ChoiceQuestionMode.Error ? qs.Where(o => o.ErrorTimes > 0).ToList()
                : qs.Where(o => o.ExtractionTimes == 0).ToList());
            if (list.Count() == 0)
            {
                MessageBox.Show("没有试题，请重新选择。");
            }
            else
            {
                if (IsnotChoiceQuestionTypeMode == false)
                {
                    OnStartExcise.Invoke(this, new EventArgs<List<Question>>(list));
                }
                else
                {
                    // Scores come from the solution entries for the first question's type, in
                    // Order, and are assigned by position in the list.
                    var scoredic = ExamDbContext.Solutions.FirstOrDefault().SolutionQuestiontypes.Where(o => o.QuestionType.Id == list.First().QuestionType.Id).OrderBy(o => o.Order).Select(o => o.Score).ToList();
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].QuestionNo == 0)
                        {
                            list[i].QuestionNo = i + 1;
                        }
                        // Example: with three questions of score 0 and scoredic [2, 2], the first
                        // two get 2 and the third keeps 0 because index 2 is not below 2.
                        // Questions with number 0 are numbered by their position plus one.
                        list[i].Score = list[i].Score == 0 && i < scoredic.Count ? (decimal)scoredic[i] : list[i].Score;
                    }
                    // The practice form takes the questions grouped by type.
                    var grdict = new GroupDictionary<QuestionType, Question>();
                    foreach (var item in list)
                    {
                        grdict.Add(item.QuestionType, item);
                    }
                    var frm = WinFormStartHelper.WinFormStarter.StartFrmQuestionWithoutAttachment(grdict, ExamMode.Practice, true);
                    if (frm != null)
                    {
                        // Under a WinForms host, the host is hidden while the practice form is
                        // open and restored through C_FormClosed; otherwise the WPF MainWindow
                        // shows the form.
                        if (this.MainForm != null)
                        {
                            MainForm?.Hide();
                            frm.Show();
                            frm.FormClosed += new WinForm.FormClosedEventHandler(this.C_FormClosed);
                        }
                        else
                            this.MainWindow?.ShowNext(frm);
                    }
                    else if (this.MainForm != null)
                    {
                        // If no practice form was created, the WinForms host is closed with Abort.
                        MainForm.DialogResult = WinForm.DialogResult.Abort;
                        MainForm.Close();
                    }
                }
                // Rebuilds the panel so the rows reflect the updated counts.
                this.Initliaze();
            }
        }

        /// <summary>
        /// Toggles the level-1 rows that follow the clicked row. When IsCollaspe is true they are
        /// hidden and the flag is cleared; when it is false they are shown and the flag is set. The
        /// scan stops at the first row whose level is not 1.
        /// </summary>
        private void Tb_OnNodeClick(object sender, EventArgs<ITreeNode<Knowledge>> e)
        {
            var t = sender as KnowledgeTitle;
            //展开
            var index = this.spTree.Children.IndexOf(t);
            for (int i = index + 1; i < spTree.Children.Count; i++)
            {
                var ct = (this.spTree.Children[i] as KnowledgeTitle);
                if (ct.Level == 1)
                    ct.Visibility = t.IsCollaspe ? Visibility.Collapsed : Visibility.Visible;
                else
                    break;
            }
            t.IsCollaspe = !t.IsCollaspe;
        }

        public static void InitliazeKnowledgeForm(ExamDbContext dbContext, QuestionType[] questionTypes, PaperSolution solution)
        {
            // Builds one knowledge tree per subject from the given solution into the shared static
            // dictionary.
            KnowledgeTrees = Knowledge.KnowledgeTree(dbContext, solution);
        }

        private void rdAll_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Sets IsZeroQuestion on each row: in Error mode when the node has no wrong answers, in
        /// NoDo mode when every question was practised, and never in All mode. These counts are not
        /// restricted to ChoiceQuestionTypes.
        /// </summary>
        private void UpdateTree(RadioButton b)
        {
            if (this.spTree?.Children == null)
                return;
            foreach (var t in this.spTree.Children)
            {
                var kt = t as KnowledgeTitle;
                if (kt != null && kt.Knowledge != null)
                {
                    var node = kt.Knowledge;
                    var tc = node.Value.TotalCount.Where(o => !o.Key.IsOperationType).Sum(o => o.Value);
                    var ec = node.Value.TotalExcisedCount.Where(o => !o.Key.IsOperationType).Sum(o => o.Value);
                    var ej = node.Value.TotalErrorCount.Where(o => !o.Key.IsOperationType).Sum(o => o.Value);
                    kt.IsZeroQuestion = b.Equals(this.rdError) ? ej == 0 : (b.Equals(this.rdNoDo) ? ec == tc : false);
                }
            }
            // Hides every level-1 row and clears IsCollaspe on level-0 rows, so the next click on
            // a level-0 row shows its children.
            for (int i = this.spTree.Children.Count; i > 0; i--)
            {
                var ct = (this.spTree.Children[i - 1] as KnowledgeTitle);
                if (ct.Level > 0)
                    ct.Visibility = Visibility.Collapsed;
                else if (ct.Level == 0)
                    ct.IsCollaspe = false;
            }
        }

        private void RadiodMode_Checked(object sender, RoutedEventArgs e)
        {
            this.UpdateTree(sender as RadioButton);
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            var types = this.ExamDbContext.Set<QuestionType>().Where(o => o.IsOperationType == false);
            // Resets the practice state of every non-operation question.
            foreach (var q in this.ExamDbContext.Questions.Where(o => o.QuestionType.IsOperationType == false))
            {
                q.ErrorTimes = 0;
                q.ExtractionTimes = 0;
                q.StudentAnswer = null;
                q.IsDone = false;
            }
            // Zeroes the per-type error and practice counters on each knowledge node, for
            // non-operation types only.
            foreach (var node in this.ExamDbContext.Set<Knowledge>())
            {
                foreach (var tc in node.TotalErrorCount)
                {
                    if (!tc.Key.IsOperationType)
                        node.TotalCountOfQuestion[tc.Key].ErrorCount = 0;
                }
                foreach (var tc in node.TotalExcisedCount)
                {
                    if (!tc.Key.IsOperationType)
                        node.TotalCountOfQuestion[tc.Key].ExciseCount = 0;
                }
            }
            // Saves before rebuilding, so Initliaze reads the cleared counts.
            this.ExamDbContext.SaveChanges();
            this.Initliaze();
            MessageBox.Show("清除数据成功!");
        }
    }
}
