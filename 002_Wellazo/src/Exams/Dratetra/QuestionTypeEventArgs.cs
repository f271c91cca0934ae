using System.Windows.Forms;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// Raised when the candidate switches question type. e carries the type and its button.
    /// </summary>
    public delegate void QuestionTypeEventHandler(object sender, QuestionTypeEventArgs e);

    /// <summary>
    /// 题型切换：选中的题型和它的按钮。
    /// </summary>
    public class QuestionTypeEventArgs : System.EventArgs
    {
        public QuestionType QuestionType { get; set; }

        public Button Button { get; set; }
    }
}
