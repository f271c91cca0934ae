using System.Collections.Generic;
using System.Windows.Controls;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// 选择题的评分结果：每题的标准答案、考生答案和得分。
    /// </summary>
    public partial class ChoiceGradeControl : UserControl
    {
        public ChoiceGradeControl()
        {
            InitializeComponent();
        }

        public void UpdateQuestions(List<Question> questions)
        {
            // The grid shows this list object directly. A plain List sends no change notices, so
            // pass a new list to refresh.
            dgQuestions.ItemsSource = questions;
        }
    }
}
