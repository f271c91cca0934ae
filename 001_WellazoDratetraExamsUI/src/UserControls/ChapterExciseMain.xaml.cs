/*
 * A practice view for single-choice questions: it shows one question at a time, records the
 * learner's choice and keeps per-question and per-knowledge counters in step. StartExcise loads
 * the list and primes the answer-sheet tallies. ShowQuestion draws the question, its options and
 * its analysis. Rb_Checked scores a pick, saves through ExamDbConext and may move on to the next
 * question. Answers are stored as bit values (option A = 1, B = 2, C = 4, D = 8). Questions are
 * looked up by QuestionNo, which is 1-based and must equal the list index plus one.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Wpf.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// ChapterExciseMain.xaml 的交互逻辑
    /// </summary>
    public partial class ChapterExciseMain : UserControl
    {
        public Knowledge Knowledge { get; set; }
        /// <summary>
        /// Must be set before any question is shown, because ShowQuestion and Rb_Checked call
        /// SaveChanges on it.
        /// </summary>
        public ExamDbContext ExamDbConext { get; set; }

        public ChapterExciseMain()
        {
            InitializeComponent();
            // Sets the default before any question exists, so the first ShowQuestion draws the
            // learner's own choices rather than the correct answers.
            IsReciteMode = false;  //默认非背题模式
            ucAnswerSheet.QuestionButtonClick += UcAnswerSheet_QuestionButtonClick;
            ucAnswerSheet.ClearAnswer += UcAnswerSheet_ClearAnswer;
        }

        /// <summary>
        /// Shows or hides the favourite/note panel; the panel's visibility is the only state behind
        /// this flag.
        /// </summary>
        public bool IsPCMode
        {
            get => wpCollectNote.Visibility == Visibility.Visible;
            set => wpCollectNote.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// After the answer sheet clears answers, the view returns to the first question in the
        /// list.
        /// </summary>
        private void UcAnswerSheet_ClearAnswer(object sender, EventArgs e)
        {
            ShowQuestion(this.Questions.FirstOrDefault());
        }

        private void UcAnswerSheet_QuestionButtonClick(object sender, EventArgs<Question> e)
        {
            ShowQuestion(e.Argument);
        }

        public static DependencyProperty IsShowAnswerPorperty { get; } = DependencyProperty.Register("IsShowAnswer", typeof(bool), typeof(ChapterExciseMain), new PropertyMetadata(false));
        public bool IsShowAnswer
        {
            get { return (bool)GetValue(IsShowAnswerPorperty); }
            set { SetValue(IsShowAnswerPorperty, value); }
        }

        public static DependencyProperty CurrentQuestionPorperty { get; } = DependencyProperty.Register("CurrentQuestion", typeof(Question), typeof(ChapterExciseMain), new PropertyMetadata(null));
        public Question CurrentQuestion      //当前显示的题目
        {
            get { return (Question)GetValue(CurrentQuestionPorperty); }
            set { SetValue(CurrentQuestionPorperty, value); }
        }

        public static DependencyProperty IsReciteModePorperty { get; set; } = DependencyProperty.Register("IsReciteMode", typeof(bool), typeof(ChapterExciseMain), new PropertyMetadata(false));
        public bool IsReciteMode        //是否是背题模式
        {
            get { return (bool)GetValue(IsReciteModePorperty); }
            set { SetValue(IsReciteModePorperty, value); }
        }

        private void SwitchMode_Click(object sender, RoutedEventArgs e)
        {
            IsReciteMode = !IsReciteMode;
        }

        public event EventHandler OnBack;
        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            OnBack?.Invoke(sender, e);
        }

        /// <summary>
        /// Indexed by QuestionNo, so question n sits at position n - 1.
        /// </summary>
        List<Question> Questions { get; set; }  //题目集合
        /// <summary>
        /// Draws q and makes it current. Every step that checks a radio button runs while Excising
        /// is false, so the Checked handler cannot jump ahead mid-render.
        /// </summary>
        private void ShowQuestion(Question q)
        {
            Excising = false;
            // The question being left is marked not done on the sheet if no answer was stored for
            // it.
            if (CurrentQuestion != null && string.IsNullOrEmpty(CurrentQuestion.StudentAnswer))
                ucAnswerSheet.SetQuestionStatus(CurrentQuestion, QuestionStatus.NoDo);
            IsShowAnswer = false;
            // Keeps the answer sheet's highlight and this control's current question the same.
            ucAnswerSheet.Current = CurrentQuestion = q;
            rtfTitile.Document.Blocks.Clear();
            // With 20 questions, question 1 disables Prev and question 20 disables Next.
            BtnPrev.IsEnabled = q.QuestionNo > 1;
            BtnNext.IsEnabled = q.QuestionNo < Questions.Count;
            rtfTitile.AppendText($"{q.QuestionNo}、");
            RichTextBoxHelper.AppendRichText(rtfTitile, CurrentQuestion.Title);
            ChoiceItem item = ChoiceItem.ParseFrom(q.SourceAttach);
            // A missing or non-numeric StudentAnswer counts as unanswered, and the "my answer" box
            // is cleared.
            bool hasAnswer = int.TryParse(q.StudentAnswer, out int ansIndex);
            if (!hasAnswer) txtMyAnswer.Text = null;
            stChoiceItems.Children.Clear();
            // Maps the stored bit value to a letter: "4" gives C. Any value other than 1, 2 or 4
            // shows as D.
            txtAnswer.Text = q.Answer == "1" ? "A" : q.Answer == "2" ? "B" : q.Answer == "4" ? "C" : "D";
            for (int i = 0; i < item.Items.Count; i++)
            {
                RichTextBox rtf = new RichTextBox() { Focusable = false };
                // Option letters follow the item order: index 0 is A, index 2 is C.
                var s = Convert.ToChar(Convert.ToInt32('A') + i);     //选项序号
                rtf.AppendText($"{s}、");
                var ci = item.Items[i].Content;
                RichTextBoxHelper.AppendRichText(rtf, ci);
                var rb = new RadioButton() { Content = rtf, Tag = i, Style = stChoiceItems.Resources["rbChoice"] as System.Windows.Style };
                // The handler is attached before IsChecked is set below, so restoring a choice
                // also raises Rb_Checked; Excising being false blocks the auto-advance.
                rb.Checked += Rb_Checked;
                // Normal mode restores the learner's pick; for example, a stored "2" checks option
                // B. Recite mode checks the correct option instead.
                if (hasAnswer && ansIndex == 1 << i && !IsReciteMode)
                {
                    txtMyAnswer.Text = s.ToString();
                    rb.IsChecked = true;
                }
                else if (int.TryParse(q.Answer, out int parsedAnswer) && parsedAnswer == 1 << i && IsReciteMode)
                {
                    rb.IsChecked = true;
                }
                stChoiceItems.Children.Add(rb);
                txtBtnCollect.Text = q.Collected ? "取消收藏" : "收藏";
            }
            rtfAnalyse.Document.Blocks.Clear();
            RichTextBoxHelper.AppendRichText(rtfAnalyse, CurrentQuestion.Analyse);
            // Saves the NoDo status and any counters that the programmatic checks above may have
            // changed.
            ExamDbConext.SaveChanges();
            Excising = true;
        }

        /// <summary>
        /// Set false during ShowQuestion and true once rendering ends.
        /// </summary>
        private bool Excising { get; set; }      //是否正在做题,主要用于判断是否要自动跳转

        /// <summary>
        /// Recite mode leaves answers and counters unchanged.
        /// </summary>
        private void Rb_Checked(object sender, RoutedEventArgs e)
        {
            if (!IsReciteMode)    //非背题模式才计题
            {
                RadioButton rb = sender as RadioButton;
                var an = Convert.ToChar(Convert.ToInt32('A') + (int)rb.Tag);
                txtMyAnswer.Text = an.ToString();
                // The option index becomes a bit value: index 3 is saved as "8".
                CurrentQuestion.StudentAnswer = (1 << (int)rb.Tag).ToString();   //保存答案
                // ExtractionTimes of zero or less means never attempted, so the knowledge's
                // practice count for this question type goes up only once per question.
                if (CurrentQuestion.ExtractionTimes <= 0)   //如果第一次做题
                {
                    CurrentQuestion.Knowledge.TotalCountOfQuestion[CurrentQuestion.QuestionType].ExciseCount += 1;
                    CurrentQuestion.ExtractionTimes++;
                }
                if (txtMyAnswer.Text == txtAnswer.Text)     //答题正确
                {
                    ucAnswerSheet.SetQuestionStatus(CurrentQuestion, QuestionStatus.Correct);
                    // ErrorTimes above zero means the question is currently wrong. Setting it to
                    // -1 removes it from the wrong tally and lets a later mistake count again.
                    if (CurrentQuestion.ErrorTimes > 0)    //答对了,以前出过错
                    {
                        CurrentQuestion.Knowledge.TotalCountOfQuestion[CurrentQuestion.QuestionType].ErrorCount -= 1;
                        CurrentQuestion.ErrorTimes = -1;    //改为做对
                    }
                    // Moves on only when the learner clicked and the question isn't the last;
                    // Questions[QuestionNo] is the next question.
                    if (Excising && CurrentQuestion.QuestionNo < Questions.Count)
                    {
                        ShowQuestion(Questions[CurrentQuestion.QuestionNo]);
                    }
                }
                else
                {
                    // Covers 0 (never wrong) and -1 (wrong, then corrected), so each switch from
                    // right to wrong adds exactly one to ErrorCount.
                    if (CurrentQuestion.ErrorTimes <= 0)    //如果第一次做不对
                    {
                        CurrentQuestion.Knowledge.TotalCountOfQuestion[CurrentQuestion.QuestionType].ErrorCount += 1;
                        CurrentQuestion.ErrorTimes = 1;
                    }
                    ucAnswerSheet.SetQuestionStatus(CurrentQuestion, QuestionStatus.Error);
                }
                ExamDbConext.SaveChanges();
            }
        }

        /// <summary>
        /// Expects a non-empty list ordered so that QuestionNo runs 1, 2, 3, … in step with list
        /// position.
        /// </summary>
        public void StartExcise(List<Question> questions)
        {
            Questions = questions;
            ucAnswerSheet.InitLiaze(Questions);
            ucAnswerSheet.ErrorCount = Questions.Count(o => o.ErrorTimes > 0);
            // With 10 questions, 6 attempted and 2 currently wrong: 4 undone and 4 correct.
            ucAnswerSheet.UndoCount = Questions.Count - Questions.Count(o => o.ExtractionTimes > 0);
            ucAnswerSheet.CorrectCount = Questions.Count(o => o.ExtractionTimes > 0) - Questions.Count(o => o.ErrorTimes > 0);
            // Clears the current question first, so ShowQuestion doesn't mark a question from an
            // earlier list as not done.
            CurrentQuestion = ucAnswerSheet.Current = null;
            ShowQuestion(Questions.First());
        }

        private void BtnCollect_Click(object sender, RoutedEventArgs e)
        {
            CurrentQuestion.Collected = !CurrentQuestion.Collected;
            ExamDbConext.SaveChanges();
            txtBtnCollect.Text = CurrentQuestion.Collected ? "取消收藏" : "收藏";
        }

        private void BtnNote_Click(object sender, RoutedEventArgs e)
        {
            WinFormStartHelper.WinFormStarter.StartNoteForm(CurrentQuestion);
        }

        /// <summary>
        /// QuestionNo - 2 is the previous question's index: question 5 goes to index 3, which holds
        /// question 4.
        /// </summary>
        private void BtnPrev_Click(object sender, RoutedEventArgs e)
        {
            ShowQuestion(Questions[CurrentQuestion.QuestionNo - 2]);
        }

        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            ShowQuestion(Questions[CurrentQuestion.QuestionNo]);
        }

        private void BtnShowAnswer_Click(object sender, RoutedEventArgs e)
        {
            IsShowAnswer = true;
        }

        /// <summary>
        /// Checks the option whose bit equals Answer; "4" checks the third option.
        /// </summary>
        private void chMode_Checked(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < stChoiceItems.Children.Count; i++)
            {
                if ((1 << i) == int.Parse(CurrentQuestion.Answer))    //根据Answer调整选中情况
                {
                    (stChoiceItems.Children[i] as RadioButton).IsChecked = true;
                    break;
                }
            }
        }
        /// <summary>
        /// Restores the learner's stored choice; all options are cleared when no valid answer is
        /// stored.
        /// </summary>
        private void chMode_UnChecked(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < stChoiceItems.Children.Count; i++)
            {
                (stChoiceItems.Children[i] as RadioButton).IsChecked = int.TryParse(CurrentQuestion.StudentAnswer, out int parsedAnswer) && (1 << i) == parsedAnswer;
            }
        }
    }
}
