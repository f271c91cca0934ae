/*
 * Lists practice sets for each operation question type and starts a practice form for one chosen
 * set. Initliaze builds a radio button per type from the first solution, and checking one runs
 * B_Checked, which groups that type's questions by DefaultSetNo into EarmarkedExciseVO rows bound
 * to dgGrid. The start button numbers and scores the selected set's questions before handing them
 * to a WinForms exam form, and the clear button resets the type's counters. ExamDbContext must be
 * set before Initliaze.
 */
using Wellazo.Data.Entity.Core;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Wpf;
using Wellazo.Wpf.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Res = Wellazo.Dratetra.Exams.UI.Properties.Resources;
using Winf = System.Windows.Forms;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// Row model for dgGrid; one instance stands for one set of questions sharing a DefaultSetNo
    /// within a single question type.
    /// </summary>
    public class EarmarkedExciseVO
    {
        public int No { get; set; }

        public string Keywords { get; set; }

        public int Score { get; set; }

        public int TotalScore { get; set; }

        public bool IsNew { get; set; }

        public bool IsTryUse { get; set; }

        public bool IsNeedActivation { get; set; }

        public DateTime Time { get; set; }

        public int GradeLavel { get; set; }

        public List<Question> Question { get; set; }

        public int SetNo { get; set; }

        public int Times { get; set; }
    }

    /// <summary>
    /// EarmarkedExcise.xaml 的交互逻辑
    /// </summary>
    public partial class EarmarkedExcise : UserControl, IInitliazableControl
    {
        /// <summary>
        /// Registered under the name IsActivation and backs that wrapper; when false, every row
        /// built afterwards is flagged IsNeedActivation.
        /// </summary>
        public static DependencyProperty IsActivationPorperty { get; } =
            DependencyProperty.Register("IsActivation", typeof(bool), typeof(EarmarkedExcise)
                , new PropertyMetadata(false));

        public EarmarkedExcise()
        {
            InitializeComponent();
        }

        #region Properties
        public Winf.Form MainForm { get; set; }

        public QuestionType[] QuestionTypes { get; set; }

        private bool InitliazeQuestionTypeButtons { get; set; }

        public ExamDbContext ExamDbContext { get; set; }

        private QuestionTypeButton CurrentTypeButton { get; set; }

        public static DependencyProperty UseKeywordPorperty { get; }
            = DependencyProperty.Register(nameof(UseKeyword), typeof(bool), typeof(EarmarkedExcise)
                , new PropertyMetadata(false));
        #endregion

        #region IInitliazableControl Support
        public void Initliaze()
        {
            // Buttons are built only on the first call, while QuestionTypes is still null; later
            // calls only re-check the current button.
            if (QuestionTypes == null)
            {
                // Order * 10000 + No sorts by Order first and No second, e.g. Order 2 and No 5
                // give 20005, ahead of Order 3 and No 1 at 30001; Distinct keeps one entry per
                // type and non-operation types are dropped.
                QuestionTypes = ExamDbContext.Solutions.FirstOrDefault().SolutionQuestiontypes.OrderBy(o => o.Order * 10000 + o.QuestionType.No).Select(o => o.QuestionType).Distinct()
                    .Where(o => o.IsOperationType).ToArray();
                foreach (var qt in QuestionTypes)
                {
                    var button = BuildButton(qt);
                    if (CurrentTypeButton == null) CurrentTypeButton = button as QuestionTypeButton;
                    button.Style = wpBtnOptions.Resources["qtb"] as Style;
                    wpBtnOptions.Children.Add(button);
                }
            }
            // Checking the button raises Checked, so on first load B_Checked runs and fills the
            // grid for the first type.
            CurrentTypeButton.IsChecked = true;
        }
        #endregion

        public RadioButton BuildButton(QuestionType t)
        {
            var b = new QuestionTypeButton()
            {
                ShowImage = true,
                ImageSource = QuestionTypeGetter.ImageUri(t),
                QuestionType = t,
                Text = t.Name,
                Height = 30,
                Width = 120
            };
            b.Checked += B_Checked;
            return b;
        }

        private string RichToText(string rtf)
        {
            // Converts RTF to plain text by loading it into a temporary RichTextBox and reading
            // the whole document range.
            var rich = new RichTextBox();
            RichTextBoxHelper.AppendRichText(rich, rtf);
            TextRange textRange = new TextRange(rich.Document.ContentStart, rich.Document.ContentEnd);
            string rt = textRange.Text;
            return rt;
        }

        public bool IsActivation
        {
            get { return (bool)GetValue(IsActivationPorperty); }
            set { SetValue(IsActivationPorperty, value); }
        }

        public bool UseKeyword
        {
            get { return (bool)GetValue(UseKeywordPorperty); }
            set { SetValue(UseKeywordPorperty, value); }
        }

        private void B_Checked(object sender, RoutedEventArgs e)
        {
            var tid = (sender as QuestionTypeButton).QuestionType.Id;
            CurrentTypeButton = sender as QuestionTypeButton;
            var order = 0;
            var questions = ExamDbContext.Questions.Where(o => o.QuestionType.Id == tid).GroupBy(o => o.DefaultSetNo).OrderBy(o => o.Key).ToList();
            var scores = ExamDbContext.Solutions.FirstOrDefault()
                .SolutionQuestiontypes.Where(o => o.QuestionType.Id == tid).Sum(o => o.Score);
            var list = questions.Select(x =>
            {
                var q = new EarmarkedExciseVO();
                q.No = x.Key;
                q.SetNo = x.Key;
                q.Times = x.Max(y => y.ExtractionTimes);
                // A keyword is used only when UseKeyword is on and the set has exactly one
                // question with a non-empty keyword; otherwise the name is the type name plus the
                // next counter value, so with three sets where only the second has a keyword the
                // names are type name 1, the keyword, type name 2.
                q.Keywords = UseKeyword && x.Count()==1 && !string.IsNullOrEmpty(x.First().Keyword) ? x.First().Keyword
                :
                string.Format("{0}{1}",
                    (sender as QuestionTypeButton).QuestionType.Name,
                    ++order);
                q.TotalScore = (int)scores;
                q.Score = (int)x.Sum(o => o.GradeScore);
                q.IsNew = x.Any(o => (o.Flag & Question.QuestionFlags.AddnewFlag) == Question.QuestionFlags.AddnewFlag);
                q.IsTryUse = x.Any(o => (o.Flag & Question.QuestionFlags.TryUseFlag) == Question.QuestionFlags.TryUseFlag);
                q.IsNeedActivation = !IsActivation;
                q.Question = x.OrderBy(o => o.SourceNo).ToList();
                return q;
            });
            // When keywords are not in use the key column header is switched to a fixed label.
            if (!UseKeyword) keyColumn.Header = "名称";
            dgGrid.DataContext = list.ToList();
        }

        #region Actions
        public Window MainWindow { get; set; }

        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            var s = (dgGrid.SelectedItem as EarmarkedExciseVO);
            var qs = s.Question;
            // Configured per-position scores for the type of the selected set's first question,
            // ordered by Order.
            var qsc = ExamDbContext.Solutions.FirstOrDefault().SolutionQuestiontypes
                .Where(o => o.QuestionType.Id == qs.First().QuestionType.Id).OrderBy(o => o.Order)
                .Select(o => o.Score).ToList();
            for (var i = 0; i < qs.Count; i++)
            {
                if (qs[i].QuestionNo == 0)
                {
                    qs[i].QuestionNo = i + 1;
                }

                // Non-zero scores are kept; a zero score takes the configured score at the same
                // position, or 0 past the end, so configured scores 10 and 20 give three unscored
                // questions 10, 20 and 0.
                qs[i].Score = qs[i].Score != 0 ? qs[i].Score : (i < qsc.Count ? (decimal)qsc[i] : 0);
            }
            var qps = new Collections.GroupDictionary<QuestionType, Question>();
            qps.Add(qs.First().QuestionType, qs);
            // The single-type dictionary and the set number go to the WinForms starter; the form
            // is shown after MainWindow when set, otherwise after MainForm.
            var f = WinFormStartHelper.WinFormStarter.StartSpeicalExamFormWithQuestionType(qps, s.SetNo);
            if (MainWindow != null)
                WindowHelper.ShowNext(MainWindow, f);
            else if (MainForm != null)
                WindowHelper.ShowNext(MainForm, f);
        }

        private void C_FormClosed(object sender, Winf.FormClosedEventArgs e)
        {
            var c = sender as Winf.Form;
            MainForm?.Show();
            B_Checked(CurrentTypeButton, null);
        }

        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            var qit = CurrentTypeButton.QuestionType.Id;
            // Resets error, extraction and grade counters for all questions of the current type,
            // saves, then reloads the grid through B_Checked.
            foreach (Question q in ExamDbContext.Questions.Where(o => o.QuestionType.Id == qit))
            {
                q.ErrorTimes = 0;
                q.ExtractionTimes = 0;
                q.GradeScore = 0;
            }

            ExamDbContext.SaveChanges();
            B_Checked(CurrentTypeButton, e);
            MessageBox.Show("清除数据功成功");
        }
        #endregion

    }
}
