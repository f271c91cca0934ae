using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// 选择题作答：逐题显示题面和选项，选中的选项记为考生答案（选项 i 记为 1 &lt;&lt; i，与 Answer 相同）。
    /// </summary>
    public partial class ChoiceFrm : Form
    {
        protected Wellazo.Dratetra.Exams.Clients.ExamContext ExamContext { get; }

        private IList<Question> Questions { get; }

        private int Index { get; set; }

        /// <summary>
        /// 试卷中 <paramref name="type"/> 题型的选择题。
        /// </summary>
        public ChoiceFrm(Wellazo.Dratetra.Exams.Clients.ExamContext context, QuestionType type)
            : this(context, context.Questions[type])
        {
        }

        /// <summary>
        /// The questions are copied into a list, so Index addresses a fixed sequence. An empty list
        /// shows no question.
        /// </summary>
        protected ChoiceFrm(Wellazo.Dratetra.Exams.Clients.ExamContext context, IEnumerable<Question> questions)
        {
            InitializeComponent();
            ExamContext = context;
            Questions = questions.ToList();
            if (Questions.Count > 0)
                ShowQuestion(0);
        }

        private void ShowQuestion(int index)
        {
            Index = index;
            var question = Questions[index];
            lblNo.Text = $"第 {index + 1} 题 / 共 {Questions.Count} 题";
            SetText(richTitle, question.Title);
            // Clearing removes the previous question's radios. All options sit in one panel, so
            // only one can be checked at a time.
            panelItems.Controls.Clear();
            var items = ChoiceItem.ParseFrom(question.SourceAttach).Items;
            for (var i = 0; i < items.Count; i++)
            {
                // Option i is stored as 1 << i: A is "1", B is "2", C is "4", the same form as
                // Answer.
                var value = (1 << i).ToString();
                // Checked is set before CheckedChanged is hooked, so restoring a saved answer does
                // not record it again.
                var radio = new RadioButton
                {
                    AutoSize = true,
                    Text = $"{(char)('A' + i)}、{PlainText(items[i].Content)}",
                    Checked = question.StudentAnswer == value,
                    Tag = value,
                };
                radio.CheckedChanged += Radio_CheckedChanged;
                panelItems.Controls.Add(radio);
            }
            // Both buttons are re-evaluated for each question, which keeps Prev and Next from
            // moving past either end.
            BtnPrev.Enabled = index > 0;
            BtnNext.Enabled = index < Questions.Count - 1;
        }

        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            var radio = (RadioButton)sender;
            // Unchecking the old option also raises this event; only the newly checked one is
            // recorded.
            if (!radio.Checked)
                return;
            var question = Questions[Index];
            question.StudentAnswer = (string)radio.Tag;
            question.IsDone = true;
        }

        /// <summary>
        /// 题面为 RTF 时按 RTF 显示，否则按纯文本。
        /// </summary>
        private static void SetText(RichTextBox box, string text)
        {
            // Text starting with {\rtf is loaded as RTF, and null shows as empty.
            if (text != null && text.StartsWith(@"{\rtf"))
                box.Rtf = text;
            else
                box.Text = text ?? "";
        }

        /// <summary>
        /// 选项内容（RTF 或纯文本）的文字。
        /// </summary>
        private static string PlainText(string content)
        {
            // A temporary RichTextBox converts RTF content to its plain text and is disposed right
            // after.
            using (var box = new RichTextBox())
            {
                SetText(box, content);
                return box.Text.Trim();
            }
        }

        private void BtnPrev_Click(object sender, EventArgs e)
        {
            ShowQuestion(Index - 1);
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            ShowQuestion(Index + 1);
        }

        private void BtnFinish_Click(object sender, EventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// 作答结束。
        /// </summary>
        protected virtual void Finish()
        {
            Close();
        }
    }
}
