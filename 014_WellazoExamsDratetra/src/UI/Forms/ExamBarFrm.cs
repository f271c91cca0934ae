using System;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.UI.Forms;

namespace Wellazo.Exams.Dratetra.UI.Forms
{
    /// <summary>
    /// 考试条：屏幕顶端显示考生、剩余时间（不限时为已用时间），评一道题，交卷。
    /// </summary>
    public partial class ExamBarFrm : Form, IExamBarFrm
    {
        private ExamContext ExamContext { get; }

        public ExamBarFrm(Form owner, PaperSolution solution, ExamContext context)
        {
            InitializeComponent();
            Owner = owner;
            ExamContext = context;
            lblStudent.Text = $"{solution?.Name}  {context.ExamStudent?.Name} {context.ExamStudent?.ExamNo}";
            // The bar spans the primary screen's working width. The designer pins it at 0,0 with a
            // manual start position.
            Width = Screen.PrimaryScreen.WorkingArea.Width;
            // The time is filled in once now, so the label is not empty before the first tick.
            ShowTime();
            context.OnTimer += ExamContext_OnTimer;
            // Unsubscribe on close. Otherwise the context keeps calling into the closed form on
            // every tick.
            FormClosed += (s, e) => context.OnTimer -= ExamContext_OnTimer;
        }

        /// <summary>
        /// 显示时间进度条（已用时间占考试时长的比例）。
        /// </summary>
        public bool ShowProcess
        {
            get => progressTime.Visible;
            set => progressTime.Visible = value;
        }

        /// <summary>
        /// 考试条不占用屏幕高度（UCOperation 据此留出位置）。
        /// </summary>
        public bool AutoHide { get; set; }

        /// <summary>
        /// BeginInvoke needs a window handle, so ticks that arrive before the handle exists or
        /// after disposal are dropped.
        /// </summary>
        private void ExamContext_OnTimer(object sender, EventArgs<ExamContext> e)
        {
            // 计时器在线程池线程上触发。
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new Action(ShowTime));
        }

        private void ShowTime()
        {
            lblTime.Text = ExamContext.IsTimeLimited
                ? $"剩余时间：{ExamContext.LeftTime:hh\\:mm\\:ss}"
                : $"已用时间：{ExamContext.PassTime:hh\\:mm\\:ss}";
            var total = (int)ExamContext.AllowTime.TotalSeconds;
            // An untimed exam with zero allowed time leaves the bar untouched. Maximum is set
            // before Value, and Value is capped at it. For example, 90 minutes gives 5400, and
            // after 100 minutes Value stays at 5400.
            if (total > 0)
            {
                progressTime.Maximum = total;
                progressTime.Value = Math.Min(total, (int)ExamContext.PassTime.TotalSeconds);
            }
        }

        /// <summary>
        /// 评阅一道题，显示得分和评分信息。
        /// </summary>
        public void Commit(Question question)
        {
            ExamContext.Grade(question);
            // "0.#" shows at most one decimal: 7.5 stays 7.5, and 8.0 shows as 8.
            MessageBox.Show($"得分：{question.GradeScore:0.#}/{question.Score:0.#}\r\n{question.ErrorMessage}", "评分结果",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 确认后交卷；提交失败时考试继续，可以再交。
        /// </summary>
        private void BtnCommit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要交卷吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Success is read from ExamStatus. Anything but Completed leaves the exam running, so
            // the button can be pressed again.
            ExamContext.CommitPaper(ExamContext.GradeMethod, 0, false);
            if (ExamContext.ExamStatus != ExamStatus.Completed)
                MessageBox.Show("交卷失败，请重新交卷。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
