using System.Windows.Forms;

namespace Wellazo.Dratetra.Exams.UI.Forms
{
    /// <summary>
    /// 考试窗体的基类（GeneralExamForm）。
    /// </summary>
    public class ExamForm : Form
    {
    }
}
