using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI.Windows
{
    /// <summary>
    /// 选择搜索的题型：勾选即设置题型的 IsChecked。关闭窗口后由调用方读取 SelectQuestionTypes。
    /// </summary>
    public partial class SearchSetting : Window
    {
        List<QuestionType> QuestionTypes { get; }

        public SearchSetting(List<QuestionType> questionTypes)
        {
            InitializeComponent();
            QuestionTypes = questionTypes;
            // Binds the caller's objects, so ticking changes their IsChecked directly. The change
            // remains even if the window is closed without OK.
            icQuestionTypes.ItemsSource = questionTypes;
        }

        /// <summary>
        /// 勾选的题型。
        /// </summary>
        public List<QuestionType> SelectQuestionTypes => QuestionTypes.Where(o => o.IsChecked).ToList();

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Sets no DialogResult, so OK and closing the window look the same to the caller.
            Close();
        }
    }
}
