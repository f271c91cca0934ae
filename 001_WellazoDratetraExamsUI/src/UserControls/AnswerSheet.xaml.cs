/*
 * A user control that shows one numbered button per question, five to a row, keeps counts of
 * correct, wrong and undone questions in dependency properties, and turns button clicks into
 * events that carry the matching Question. InitLiaze must run first: it stores the list and gives
 * each question a 1-based QuestionNo. Current, SetQuestionStatus and the click handler all use
 * that number minus one as an index into wpButtons.Children or Questions. Clearing answers resets
 * every question, button and counter to the not-done state.
 */
using Wellazo.Exams.DataAccess;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// AnswerSheet.xaml 的交互逻辑
    /// </summary>
    public partial class AnswerSheet : UserControl
    {
        public AnswerSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each counter defaults to 0, and SetQuestionStatus moves it up or down as button statuses
        /// change.
        /// </summary>
        public static DependencyProperty ErrorCountPorperty{get;}=DependencyProperty.Register("ErrorCount",typeof(int),typeof(AnswerSheet),new PropertyMetadata(0));

        public int ErrorCount
        {
            get { return (int)GetValue(ErrorCountPorperty); }
            set { SetValue(ErrorCountPorperty, value); }
        }

        public static DependencyProperty CorrectCountPorperty { get; } = DependencyProperty.Register("CorrectCount", typeof(int), typeof(AnswerSheet), new PropertyMetadata(0));

        public int CorrectCount
        {
            get { return (int)GetValue(CorrectCountPorperty); }
            set { SetValue(CorrectCountPorperty, value); }
        }
        public static DependencyProperty UndoCountPorperty { get; } = DependencyProperty.Register("UndoCount", typeof(int), typeof(AnswerSheet), new PropertyMetadata(0));

        public int UndoCount
        {
            get { return (int)GetValue(UndoCountPorperty); }
            set { SetValue(UndoCountPorperty, value); }
        }


        /// <summary>
        /// Each button created in InitLiaze binds to this value, so switching the mode here updates
        /// every button.
        /// </summary>
        public static DependencyProperty IsReciteModePorperty { get; set; } = DependencyProperty.Register("IsReciteMode", typeof(bool), typeof(AnswerSheet), new PropertyMetadata(false));

        public bool IsReciteMode
        {
            get { return (bool)GetValue(IsReciteModePorperty); }
            set { SetValue(IsReciteModePorperty, value); }
        }

        public static DependencyProperty IsCollectedProperty { get; set; } = DependencyProperty.Register(nameof(IsCollected), typeof(bool), typeof(AnswerSheet), new PropertyMetadata(false));

        public bool IsCollected
        {
            get { return (bool)GetValue(IsCollectedProperty); }
            set { SetValue(IsCollectedProperty, value); }
        }

        /// <summary>
        /// Set by InitLiaze, and kept in the same order as the buttons in wpButtons.
        /// </summary>
        List<Question> Questions { get; set; }

        public void InitLiaze(List<Question> questions)
        {
            this.Questions = questions;
            this.wpButtons.Children.Clear();
            // Rows is the ceiling of Count / 5, e.g. 12 questions give 11 / 5 + 1 = 3 rows; with 0
            // questions, -1 / 5 truncates to 0, giving 1 row.
            this.wpButtons.Rows = (Questions.Count - 1) / 5 + 1;
            for(int i = 0; i < questions.Count; i++)
            {
                questions[i].QuestionNo = i + 1;
                // A question counts as Correct when its answer equals the student's answer;
                // otherwise it is Error if it has been extracted at least once, and NoDo if not.
                SheetButton btn = new SheetButton() { QuestionNo = i + 1, Status = questions[i].Answer == questions[i].StudentAnswer ? QuestionStatus.Correct : questions[i].ExtractionTimes > 0 ? QuestionStatus.Error : QuestionStatus.NoDo };
                // Binding with this control as the source keeps the button's IsReciteMode in step
                // with the control's.
                btn.SetBinding(SheetButton.IsReciteModeProperty, new Binding("IsReciteMode") { Source = this });
                this.wpButtons.Children.Add(btn);
                btn.Click += Btn_Click;
            }
        }
        public event EventHandler<EventArgs<Question>> QuestionButtonClick;

        private void Btn_Click(object sender, EventArgs<int> e)
        {
            // The handler treats e.Argument as the 1-based question number, so button 3 maps to
            // Questions[2].
            QuestionButtonClick?.Invoke(sender, new EventArgs<Question>(Questions[e.Argument-1]));
        }

        Question current;
        public Question Current
        {
            get 
            {
                return current;
            }
            set
            {
                if (value == null)
                {
                    current = null;
                }
                else
                {
                    // Clearing the old button's highlight before setting the new one leaves only
                    // one button marked current; assigning null only forgets the question and does
                    // not touch any button.
                    if (current != null)
                        (wpButtons.Children[current.QuestionNo - 1] as SheetButton).IsCurrent = false;
                    current = value;
                    (wpButtons.Children[Current.QuestionNo - 1] as SheetButton).IsCurrent = true;
                }
            }
        }
        public void SetQuestionStatus(Question q, QuestionStatus status)
        {
            SheetButton btn = wpButtons.Children[q.QuestionNo - 1] as SheetButton;

            // Returning early when the status is unchanged keeps the counters from being lowered
            // and raised for nothing.
            if (status == btn.Status)
                return;

            // The first switch takes the question out of its old status's counter, and the second
            // switch adds it to the new one; e.g. Error to Correct gives ErrorCount - 1 and
            // CorrectCount + 1.
            switch(btn.Status)
            {
                case QuestionStatus.Error:
                    --this.ErrorCount;
                    break;
                case QuestionStatus.Correct:
                    --this.CorrectCount;
                    break;
                case QuestionStatus.NoDo:
                    --this.UndoCount;
                    break;
            }
            btn.Status = status;
            switch(btn.Status)
            {
                case QuestionStatus.Error:
                    ++this.ErrorCount;
                    break;
                case QuestionStatus.Correct:
                    ++this.CorrectCount;
                    break;
            }
        }

        public event EventHandler ClearAnswer;
        private void BtnClearAnswer_Click(object sender, RoutedEventArgs e)
        {
            foreach(Question item in this.Questions)
            {
                item.StudentAnswer = "";
                // The exercise count for this question type loses the error count, and the error
                // count is then zeroed; when several questions share one Knowledge and type, only
                // the first subtraction removes anything.
                item.Knowledge.TotalCountOfQuestion[item.QuestionType].ExciseCount -= item.Knowledge.
                    TotalCountOfQuestion[item.QuestionType].ErrorCount;
                item.Knowledge.TotalCountOfQuestion[item.QuestionType].ErrorCount = 0;
                item.ExamScore = 0;
                item.StudentAnswer = null;
                item.ExtractionTimes = 0;
                item.ErrorTimes = 0;
            }
            foreach (SheetButton item in this.wpButtons.Children)
            {
                item.Status = QuestionStatus.NoDo;
            }
            // Once every button is back to NoDo, all questions count as undone, so UndoCount
            // equals the question count.
            this.ErrorCount = this.CorrectCount =  0;
            this.UndoCount = this.Questions.Count;
            if (ClearAnswer != null)
                ClearAnswer(sender, e);
        }
    }
    
}
