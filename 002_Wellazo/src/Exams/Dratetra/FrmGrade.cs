using System;
using System.Linq;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// 评阅整张试卷，列出每道题的得分和评分信息。
    /// </summary>
    public partial class FrmGrade : Form
    {
        private Wellazo.Dratetra.Exams.Clients.ExamContext ExamContext { get; }

        /// <summary>
        /// 试卷满分。
        /// </summary>
        private int TotalScore { get; }

        public FrmGrade(Wellazo.Dratetra.Exams.Clients.ExamContext context, int score)
        {
            InitializeComponent();
            ExamContext = context;
            TotalScore = score;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The questions are flattened once, so grading and the total work on the same objects.
            var questions = ExamContext.Questions.SelectMany(o => o.Value).ToList();
            listGrade.BeginUpdate();
            foreach (var question in questions)
            {
                // Grade runs before the row is built because the row reads GradeScore and
                // ErrorMessage.
                ExamContext.Grade(question);
                // Line breaks in the message become "；" so each row stays on one line. "0.#" shows
                // 7.50 as 7.5 and 8 as 8.
                listGrade.Items.Add(new ListViewItem(new[]
                {
                    question.QuestionNo.ToString(),
                    question.QuestionType.Name,
                    question.Score.ToString("0.#"),
                    question.GradeScore.ToString("0.#"),
                    (question.ErrorMessage ?? "").Replace("\r\n", "；").Replace("\n", "；"),
                }) { Tag = question });
            }
            listGrade.EndUpdate();
            // TotalScore is the full mark passed in by the caller, not a sum of question scores.
            lblTotal.Text = $"得分：{questions.Sum(o => o.GradeScore):0.#}（满分 {TotalScore}）";
        }
    }
}
