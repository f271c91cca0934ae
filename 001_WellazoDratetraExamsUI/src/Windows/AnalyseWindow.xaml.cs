using System.Windows;
using Wellazo.Exams.DataAccess;
using Wellazo.Wpf.Controls;

namespace Wellazo.Dratetra.Exams.UI.Windows
{
    /// <summary>
    /// 显示一道题的评析（RTF）。
    /// </summary>
    public partial class AnalyseWindow : Window
    {
        public AnalyseWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call after construction with a non-null question. A question with no analysis leaves any
        /// earlier text in place.
        /// </summary>
        public void ShowQuestiion(Question question)
        {
            // 没有评析的题留空。
            if (!string.IsNullOrEmpty(question.Analyse))
                rtfAnalyse.SetRichText(question.Analyse);
        }
    }
}
