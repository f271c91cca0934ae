using System.Windows.Forms;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.UI.Forms
{
    /// <summary>
    /// 查看一道操作题的评分规则（题目的 Answer，评分模块读的规则 XML）。
    /// </summary>
    public partial class GradeRuleForms : Form
    {
        public GradeRuleForms(Question question)
        {
            InitializeComponent();
            Text = $"评分规则 - 第{question.QuestionNo}题";
            // A question with no Answer shows an empty box instead of failing.
            txtRule.Text = question.Answer ?? "";
        }
    }
}
