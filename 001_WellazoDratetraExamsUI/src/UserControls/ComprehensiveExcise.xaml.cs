/*
 * Lists practice papers numbered 1 to MaxSetNo with each paper's latest score, attempt count and
 * grade level, and lets the user start a paper or clear the history. Initliaze runs whenever the
 * control becomes visible. It reads the ExamHistory rows whose VirtualExam is false from
 * ExamDbContext, grouped by SetNo, builds one row per paper with flags taken from operation-type
 * questions, merges the history totals in, and binds the list to dgGrid. ExamDbContext must be set
 * before the control is shown, or the grid is left unchanged. Starting a paper raises OnStartExam
 * and clearing deletes that history, and both then rebuild the list.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Wpf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// 综合练习
    /// </summary>
    public partial class ComprehensiveExcise : UserControl, IInitliazableControl
    {
        /// <summary>
        /// 主窗体
        /// </summary>
        public Window MainWindow { get; set; }
        public ComprehensiveExcise()
        {
            InitializeComponent();
            this.IsVisibleChanged += ComprehensiveExcise_IsVisibleChanged;
        }

        private void ComprehensiveExcise_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is the new IsVisible value, so the list is rebuilt only when the control is
            // shown, not when it is hidden.
            if ((bool)e.NewValue == true)
            {
                this.Initliaze();
            }
        }

        //
        // 摘要:
        //     是否已激活
        public bool IsActivation { get => (bool)GetValue(IsActivationPorperty); set => SetValue(IsActivationPorperty, value); }
        //
        // 摘要:
        //     定义IsActivation属性的依赖项属性
        public static DependencyProperty IsActivationPorperty { get; } = DependencyProperty.Register(nameof(IsActivation), typeof(bool), typeof(ComprehensiveExcise), new PropertyMetadata(false));

        /// <summary>
        /// 考试数据库上下文
        /// </summary>
        public ExamDbContext ExamDbContext { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initliaze()
        {
            IList<EarmarkedExciseVO> data = new List<EarmarkedExciseVO>();
            if (this.ExamDbContext == null)
            {
                return;
            }

            // The query is run and the groups are held in memory before per-paper totals are
            // taken.
            var groupResult = this.ExamDbContext.ExamHistory.Where(v => v.VirtualExam == false).GroupBy(v => v.SetNo).Select(g => g).ToList();
            // For each paper, Score comes from the attempt with the latest LastExamTime and Times
            // from the group size; for example, attempts scoring 70, 90 and 85, with 85 the
            // newest, give Score 85 and Times 3.
            var overallScores = groupResult.Select(o => new { Value = o.OrderByDescending(q => q.LastExamTime).FirstOrDefault(), Count = o.Count() }).ToList().Select(o => new EarmarkedExciseVO { Score = o.Value.LastScore, No = o.Value.SetNo, Times = o.Count, TotalScore = 100 });

            if (this.ExamDbContext == null)
            {
                return;
            }
            var maxSetNo = this.ExamDbContext.MaxSetNo;
            var questionOATypes = this.ExamDbContext.Questions.Where(o => o.QuestionType.IsOperationType).ToList();

            // Papers run from 1 to MaxSetNo, so a MaxSetNo of 0 leaves the list empty.
            for (int i = 0; i < maxSetNo; i++)
            {
                // IsNew is true when any operation-type question of this paper has
                // LastReleaseYear. IsTryUse is true when all of them have IsTryUse, which also
                // holds for a paper with no such questions.
                data.Add(new EarmarkedExciseVO
                {
                    No = i + 1,
                    SetNo = i + 1,
                    Keywords = $"上机考试真题卷{i + 1}",
                    TotalScore = 100,
                    Score = 0,
                    IsNew = questionOATypes.Any(o => ((QuestionFlag)o.Flag).HasFlag(QuestionFlag.LastReleaseYear) && o.DefaultSetNo == i + 1),
                    IsTryUse = questionOATypes.Where(o => o.DefaultSetNo == i + 1).All(o => ((QuestionFlag)o.Flag).HasFlag(QuestionFlag.IsTryUse)),
                    IsNeedActivation = !this.IsActivation
                });
            }

            foreach (var item in data)
            {
                bool found = false;
                foreach (var overallScore in overallScores)
                {
                    if (overallScore.No == item.No)
                    {
                        item.Score = overallScore.Score;
                        item.Times = overallScore.Times;
                        // A score of 80 or more gives grade 1, 60 up to 80 gives 2, and below 60
                        // gives 3; a score of 75 gives grade 2.
                        item.GradeLavel = overallScore.Score < 60 ? 3 : (overallScore.Score >= 80 ? 1 : 2);
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // Papers with no history keep Score 0 and get grade 0.
                    item.GradeLavel = 0;
                }
            }

            this.dgGrid.DataContext = (data);
        }

        public event EventHandler<EventArgs<EarmarkedExciseVO>> OnStartExam;

        /// <summary>
        /// 重新练习该卷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            // If the selected row is not an EarmarkedExciseVO, the event carries null.
            this.OnStartExam?.Invoke(sender, new EventArgs<EarmarkedExciseVO>(dgGrid.SelectedItem as EarmarkedExciseVO));
            // The list is rebuilt after the handlers return, so attempts they save appear.
            Initliaze();
        }

        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            // Only the rows with VirtualExam false are removed, the same set that the list is
            // built from.
            var data = this.ExamDbContext.ExamHistory.Where(v => v.VirtualExam == false);
            this.ExamDbContext.ExamHistory.RemoveRange(data);
            this.ExamDbContext.SaveChanges();
            this.Initliaze();
            MessageBox.Show("清除数据成功！");
        }
    }
}
