using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// 显示试题评析（RTF 或纯文本）。
    /// </summary>
    public partial class FrmAnalyse : Form
    {
        /// <summary>
        /// 当前打开的评析窗口（OperationQuestionMenu 只保留一个）。
        /// </summary>
        public static FrmAnalyse Instance { get; set; }

        public FrmAnalyse(string analyse)
        {
            InitializeComponent();
            // This follows the same rule as ChoiceFrm: a {\rtf prefix means RTF, and null shows as
            // empty.
            if (analyse != null && analyse.StartsWith(@"{\rtf"))
                richAnalyse.Rtf = analyse;
            else
                richAnalyse.Text = analyse ?? "";
        }
    }
}
