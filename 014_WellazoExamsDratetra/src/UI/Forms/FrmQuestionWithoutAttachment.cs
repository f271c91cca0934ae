using System.Linq;
using System.Windows.Forms;
using Wellazo.Collections;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.UI.Forms
{
    /// <summary>
    /// 没有附件（操作题）的试卷：逐题作答选择题，交卷时评分并提交。
    /// </summary>
    public class FrmQuestionWithoutAttachment : ChoiceFrm
    {
        private bool ShowScore { get; }

        /// <param name="showScore">交卷后显示得分。</param>
        /// <param name="owner">所有者窗体（不是 WinForms 窗体时不设）。</param>
        public FrmQuestionWithoutAttachment(GroupDictionary<QuestionType, Question> questions, Wellazo.Dratetra.Exams.Clients.ExamContext context, bool showScore, object owner = null)
            : base(context, questions.SelectMany(o => o.Value))
        {
            ShowScore = showScore;
            // An owner that is not a WinForms Form is dropped, and the form then has no owner.
            Owner = owner as Form;
            BtnFinish.Text = "交卷";
        }

        /// <summary>
        /// 评全部试题并提交；提交失败时留在试卷上。
        /// </summary>
        protected override void Finish()
        {
            // Success is judged only by ExamStatus. On failure the form stays open so the paper
            // can be committed again.
            ExamContext.CommitPaper(ExamContext.GradeMethod, 0, false);
            if (ExamContext.ExamStatus != ExamStatus.Completed)
            {
                MessageBox.Show("交卷失败，请重新交卷。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The score is shown only after a successful commit, and only when showScore was set.
            if (ShowScore)
                MessageBox.Show($"得分：{ExamContext.Score}", "交卷", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }
    }
}
