/*
 * Code-behind for a grading view that shows one question of a set at a time. Assigning Questions
 * rebuilds a row of numbered toggle buttons, one per question, each tagged with its index.
 * Checking a button looks that index up in Questions and assigns Question. The Question setter
 * renders the title either as HTML in a browser control or as rich text, and shows the question's
 * error message. The setter checks the first button itself, so the first question appears without
 * user input.
 */
using Wellazo.Collections.Trees;
using Wellazo.Exams.DataAccess;
using Wellazo.Wpf.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    public partial class GradeOperation
    {
        /// <summary>
        /// Two string dependency properties, TotalScore and Score, so the XAML can bind the scores.
        /// </summary>
        public static readonly DependencyProperty TotalScoreProperty = DependencyProperty.Register(nameof(TotalScore), typeof(string), typeof(GradeOperation), new PropertyMetadata(null));

        public static DependencyProperty ScoreProperty { get; } = DependencyProperty.Register(nameof(Score), typeof(string), typeof(GradeOperation));


        public string TotalScore
        {
            get { return (string)GetValue(TotalScoreProperty); }
            set { SetValue(TotalScoreProperty, value); }
        }

        public string Score
        {
            get => (string)GetValue(ScoreProperty);
            set => SetValue(ScoreProperty, value);
        }

        private IList<Question> _questions { get; set; }
        public IList<Question> Questions
        {
            get => _questions;
            set
            {
                _questions = value;
                // The button row is hidden for zero or one question, but a lone question still
                // gets a button and is still shown through it.
                spQuesitonNos.Visibility = value.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
                // Clearing first keeps the buttons matched to the new list, so a Tag index always
                // points into the current Questions.
                spQuesitonNos.Children.Clear();
                for (int i = 0; i < value.Count; i++)
                {
                    var question = value[i];
                    var qtb = new QuestionTypeButton()
                    {
                        Tag = i,
                        Text = question.QuestionNo.ToString(),
                        Style = spQuesitonNos.Resources["qtb"] as Style
                    };
                    spQuesitonNos.Children.Add(qtb);
                    // The handler is attached before the first button is checked below, so that
                    // check runs Qtb_Checked and shows question 0.
                    qtb.Checked += Qtb_Checked;
                }
                if (spQuesitonNos.Children.Count > 0 && spQuesitonNos.Children[0] is QuestionTypeButton firstQtb)
                    firstQtb.IsChecked = true;

            }
        }

        private void Qtb_Checked(object sender, RoutedEventArgs e)
        {
            // The Tag holds the list index, not the question number, so the third button (Tag 2)
            // selects Questions[2].
            Question = Questions[(int)(sender as QuestionTypeButton).Tag];
        }

        private Question _question { get; set; }
        public Question Question
        {
            get => _question;
            set
            {
                // UseHtml decides which title control is visible; the other is collapsed so only
                // one title shows.
                if (value.UseHtml)
                {
                    this.wbTitle.NavigateToString(value.Title);
                    rtfTitle.Visibility = Visibility.Collapsed;
                    wbTitle.Visibility = Visibility.Visible;
                }
                else
                {
                    rtfTitle.Visibility = Visibility.Visible;
                    wbTitle.Visibility = Visibility.Collapsed;
                    // Cleared first because AppendRichText adds to the existing blocks.
                    rtfTitle.Document.Blocks.Clear();
                    RichTextBoxHelper.AppendRichText(rtfTitle, value.Title);
                }
                this.txtMessage.Text = value.ErrorMessage;
                _question = value;
            }
        }

        public GradeOperation()
        {
            InitializeComponent();
        }

    }
}
