using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Wellazo.Exams;

namespace Wellazo.Dratetra.Exams.Clients.UI.Forms
{
    /// <summary>
    /// 服务器列出多个题库（科目）时，由考生选择一个。
    /// </summary>
    public partial class ChoiceQuestionBank : Form
    {
        public ChoiceQuestionBank(List<QuestionBankInfo> subjects)
        {
            InitializeComponent();
            // DisplayMember is set before DataSource so the list shows Name from the first
            // binding.
            listSubjects.DisplayMember = nameof(QuestionBankInfo.Name);
            listSubjects.DataSource = subjects;
        }

        /// <summary>
        /// 选中的题库；未选择就关闭时为 null。
        /// </summary>
        public QuestionBankInfo Subject { get; private set; }

        /// <summary>
        /// 显示选择框，返回选中的题库（未选择时为 null）。
        /// </summary>
        public static QuestionBankInfo Show(List<QuestionBankInfo> subjects)
        {
            using (var form = new ChoiceQuestionBank(subjects))
            {
                form.ShowDialog();
                return form.Subject;
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // A double-click on empty space also comes here; with nothing selected the dialog
            // stays open.
            Subject = listSubjects.SelectedItem as QuestionBankInfo;
            if (Subject == null)
                return;
            // Closing any other way leaves Subject null, which Show returns to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
