using System;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra.UI.Forms
{
    /// <summary>
    /// 编辑试题笔记。保存后 <see cref="IsModified"/> 表示笔记是否改过，<see cref="Note"/> 为新笔记。
    /// </summary>
    public partial class NoteFrm : Form
    {
        private string OriginalNote { get; }

        public NoteFrm(string note)
        {
            InitializeComponent();
            // null becomes "", so saving an untouched empty box never counts as modified.
            OriginalNote = note ?? "";
            txtNote.Text = OriginalNote;
        }

        public bool IsModified { get; private set; }

        public string Note { get; private set; }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            Note = txtNote.Text;
            // If the form is closed without Save, Note stays null and IsModified stays false, so
            // check DialogResult first.
            IsModified = Note != OriginalNote;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
