/*
 * Shows graded exam results grouped by question type. Setting QuestionList builds one button per
 * question type, labelled with its name and grade-score total, and Update checks the first button
 * and refreshes those labels. Checking a button routes that type's questions either to
 * ucChoiceGrade (OldCode "01") or to ucGradeOptions, and toggles the exam folder button for
 * operation types. Back and exit clicks are only forwarded as events for the host to handle.
 */
using Wellazo.Collections;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Wpf.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// GradeControl.xaml 的交互逻辑
    /// </summary>
    public partial class GradeControl : UserControl
    {
        /// <summary>
        /// TotalScore, Score and ExamTime are registered without metadata, so they start at 0, 0
        /// and null.
        /// </summary>
        public static DependencyProperty TotalScoreProperty { get; }
            = DependencyProperty.Register(nameof(TotalScore), typeof(int), typeof(GradeControl));

        public static DependencyProperty ScoreProperty { get; }
            = DependencyProperty.Register(nameof(Score), typeof(int), typeof(GradeControl));

        public static DependencyProperty ExamTimeProperty { get; }
            = DependencyProperty.Register(nameof(ExamTime), typeof(string), typeof(GradeControl));

        public static readonly DependencyProperty IsOperationProperty =
            DependencyProperty.Register(nameof(IsOperation), typeof(bool), typeof(GradeControl)
              , new PropertyMetadata(false));

        /// <summary>
        /// Defaults to false, like CanExit below.
        /// </summary>
        public static DependencyProperty CanBackPorperty
         { get; } = DependencyProperty.Register(nameof(CanBack), typeof(bool), typeof(GradeControl),
            new PropertyMetadata(false));

        public static DependencyProperty CanExitPorperty
        { get; } = DependencyProperty.Register(nameof(CanExit), typeof(bool), typeof(GradeControl),
           new PropertyMetadata(false));

        public bool CanBack
        {
            get { return (bool)GetValue(CanBackPorperty); }
            set { SetValue(CanBackPorperty, value); }
        }

        public bool CanExit
        {
            get { return (bool)GetValue(CanExitPorperty); }
            set { SetValue(CanExitPorperty, value); }
        }

        public bool IsOperation
        {
            get { return (bool)GetValue(IsOperationProperty); }
            set { SetValue(IsOperationProperty, value); }
        }

        public int TotalScore
        {
            get { return (int)GetValue(TotalScoreProperty); }
            set { SetValue(TotalScoreProperty, value); }
        }

        public int Score
        {
            get { return (int)GetValue(ScoreProperty); }
            set { SetValue(ScoreProperty, value); }
        }

        public string ExamTime
        {
            get { return (string)GetValue(ExamTimeProperty); }
            set { SetValue(ExamTimeProperty, value); }
        }

        public GradeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backing store read by UpdateScore and UpdateQuestionTypeScore; holds each question
        /// type's questions.
        /// </summary>
        private GroupDictionary<QuestionType, Question> questionList { get; set; }
        public GroupDictionary<QuestionType, Question> QuestionList
        {
            get { return questionList; }
            // Replaces the stored groups and rebuilds all buttons from its keys, discarding
            // earlier buttons; a label reads like Name（15分） when that type's GradeScore values sum
            // to 15.
            set
            {
                questionList = value;
                wpQuestionTypeButtons.Children.Clear();
                foreach (var q in value.Keys)
                {
                    var qtb = new QuestionTypeButton()
                    {
                        QuestionType = q,
                        Text = string.Format("{0}（{1}分）", q.Name, value[q].Sum(o => o.GradeScore)),
                        ShowImage = false
                    };
                    qtb.Style = wpQuestionTypeButtons.Resources["qtb"] as Style;
                    qtb.Checked += Qtb_Checked;
                    wpQuestionTypeButtons.Children.Add(qtb);
                }
            }
        }

        /// <summary>
        /// Recomputes every button label from the current GradeScore values, so scores changed
        /// after QuestionList was set show up.
        /// </summary>
        void UpdateScore()
        {
            foreach (QuestionTypeButton qtb in wpQuestionTypeButtons.Children)
            {
                qtb.Text = string.Format("{0}（{1}分）", qtb.QuestionType.Name,
                    questionList[qtb.QuestionType].Sum(o => o.GradeScore));
            }
        }

        /// <summary>
        /// Type of the last checked button; null until a button is checked.
        /// </summary>
        QuestionType CurrentQuestionType { get; set; }

        private void Qtb_Checked(object sender, RoutedEventArgs e)
        {
            CurrentQuestionType = (sender as QuestionTypeButton).QuestionType;
            // The exam folder button is visible only for operation types.
            if (CurrentQuestionType.IsOperationType)
                btnExamFolder.Visibility = Visibility.Visible;
            else
                btnExamFolder.Visibility = Visibility.Collapsed;
            UpdateQuestionTypeScore(CurrentQuestionType);
        }

        private void UpdateQuestionTypeScore(QuestionType qt)
        {
            // Only OldCode "01" sets IsOperation false; the only caller passes
            // CurrentQuestionType, so qt and that property agree.
            IsOperation = qt.OldCode != "01";
            if (CurrentQuestionType.OldCode != "01")
            {                
                ucGradeOptions.Questions = questionList[CurrentQuestionType].ToList();
            }
            else
            {
                // For "01" the list goes to ucChoiceGrade instead of ucGradeOptions.
                var qs = questionList[CurrentQuestionType].ToList();
                ucChoiceGrade.UpdateQuestions(qs);
            }
        }

        public void Update()
        {
            // Checking the first button raises Qtb_Checked, which fills the detail controls; with
            // no buttons nothing is checked.
            if (wpQuestionTypeButtons.Children.Count > 0)
            {
                (wpQuestionTypeButtons.Children[0] as QuestionTypeButton).IsChecked = true;
            }
            UpdateScore();
        }

        /// <summary>
        /// Raised with the clicked button as sender; with no subscriber the clicks do nothing.
        /// </summary>
        public event EventHandler OnBackClick;
        public event EventHandler OnExitClick;
        private void btnAnalyse_Click(object sender, RoutedEventArgs e)
        {
            // Opens AnalyseWindow modally for the question currently selected in ucGradeOptions.
            var f = new Windows.AnalyseWindow();            
            f.ShowQuestiion(ucGradeOptions.Question);
            f.ShowDialog();
        }

        /// <summary>
        /// Used only to locate the exam folder opened by btnExamFolder_Click.
        /// </summary>
        public Wellazo.Exams.Student Student { get; set; }

        private void btnExamFolder_Click(object sender, RoutedEventArgs e)
        {
            ExamPathHelper.OpenExamPath(Student);
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            OnExitClick?.Invoke(sender, e);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            OnBackClick?.Invoke(sender, e);
        }
    }
}
