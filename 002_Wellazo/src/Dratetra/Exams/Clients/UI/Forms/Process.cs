using System.Windows.Forms;

namespace Wellazo.Dratetra.Exams.Clients.UI.Forms
{
    /// <summary>
    /// 打开题库时的进度窗口。
    /// </summary>
    public partial class Process : Form
    {
        public Process()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 进度（0～100）。
        /// </summary>
        public void SetProcess(int value)
        {
            // A value outside the bar's 0 to 100 range makes ProgressBar throw
            // ArgumentOutOfRangeException.
            progressBar.Value = value;
        }
    }
}
