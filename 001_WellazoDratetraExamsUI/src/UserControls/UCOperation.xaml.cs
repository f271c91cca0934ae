/*
 * Drives the operation-question panel. BuildQuestionType reveals the menu buttons matching the
 * given question types, tags each with its QuestionType and selects the first, while
 * BindExamHistory fills the grid with one row per practice set. Selecting a button, by code or by
 * click, restyles the whole menu and raises QuestionTypeClick with the tagged type, so the host
 * can reload history for it. Clicking a set raises OnQuestionClick with the set number held in the
 * button's Tag; title drags and closing are forwarded through events. The constructor fills the
 * button map, so it is complete before BuildQuestionType runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;

using Wellazo.Exams.DataAccess;
using Wellazo.Exams;
using System.Collections.ObjectModel;
using System.Data.Entity;
using Exam.Code;
using System.Windows.Input;
using Exam.UI;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCOperation.xaml 的交互逻辑
    /// </summary>
    public partial class UCOperation : UserControl
    {
        public event EventHandler OnDragMove;

        public event EventHandler<EventArgs<QuestionType>> QuestionTypeClick;

        public event EventHandler OnClosed;

        public String ExamMonth
        {
            set
            {
                txtMonth.Text = value;
            }

            get
            {
                return txtMonth.Text;
            }
        }

        public String Title
        {
            get
            {
                return this.TxtTitle.Text;
            }

            set
            {
                this.TxtTitle.Text = value;
            }
        }

        /// <summary>
        /// Several keys share one button, so different codes landing in the same category reveal
        /// the same menu entry; when more than one matches, the last one tagged sets its Tag.
        /// </summary>
        private IDictionary<string, Button> QuestionMapButtons { get; } = new Dictionary<string, Button>();

        public UCOperation(bool showtiny = false)
        {
            InitializeComponent();
            QuestionMapButtons.Add("10", BtnWord);
            QuestionMapButtons.Add("11", BtnExcel);
            QuestionMapButtons.Add("18", BtnPowerPoint);
            QuestionMapButtons.Add("1_1", BtnBaseOperation);
            QuestionMapButtons.Add("1_2", BtnSimpleApplication);
            QuestionMapButtons.Add("1_3", BtnComprehensive);
            QuestionMapButtons.Add("2_1", BtnFill);
            QuestionMapButtons.Add("2_2", BtnModify);
            QuestionMapButtons.Add("2_3", BtnDesign);
            QuestionMapButtons.Add("13", BtnWeb);

            QuestionMapButtons.Add("12", BtnBaseOperation);
            QuestionMapButtons.Add("70", BtnBaseOperation);

            QuestionMapButtons.Add("71", BtnSimpleApplication);

            QuestionMapButtons.Add("78", BtnComprehensive);
        }

        public void BindExamHistory(IEnumerable<Wellazo.Exams.Dratetra.ExamHistoryRecord> records)
        {
            ObservableCollection<ExamHistoryRecordString> result = new ObservableCollection<ExamHistoryRecordString>();

            List<Wellazo.Exams.Dratetra.ExamHistoryRecord> recordArray = records.ToList();
            // SetNo is the 1-based position in the input, so the third record becomes set 3
            // whatever the record holds.
            for (int i = 0; i < recordArray.Count; i++)
            {
                // A default LastTime marks a set never practised: its row shows dashes for date
                // and score, zero times and the first-practice label, while practised sets show
                // their last date, score and the practise-again label.
                if (recordArray[i].LastTime != default(DateTime))
                {
                    result.Add(new ExamHistoryRecordString()
                    {
                        LastTime = recordArray[i].LastTime.ToString("yyyy-MM-dd"),
                        Score = recordArray[i].Score.ToString(),
                        SetNo = i + 1,
                        Times = recordArray[i].Times,
                        TotalScore = recordArray[i].TotalScore.ToString(),
                        Operation = "再次练习"
                    });
                }
                else
                {
                    result.Add(new ExamHistoryRecordString()
                    {
                        LastTime = "-",
                        Score = "-",
                        SetNo = i + 1,
                        Times = 0,
                        TotalScore = recordArray[i].TotalScore.ToString(),
                        Operation = "练  习"
                    });
                }
            }

            // Each call builds a fresh collection and assigns it, replacing any earlier rows.
            this.dataGrid.DataContext = result;
        }

        public void BuildQuestionType(IList<SolutionQuestionType> questionTypes)
        {
            Button firstQuestionTypeButton = null;
            foreach (var questionType in from o in (IList<SolutionQuestionType>)questionTypes select o.QuestionType)
            {
                // Non-operation types get no button.
                if (!questionType.IsOperationType) continue;

                // Types that differ by subject use their OldCode directly; others map to a
                // category and difficulty, e.g. OldCode "21" with Difficulty 2 gives "1_2", while
                // a code outside the listed five with Difficulty 3 gives "2_3".
                var key = questionType.DifferentBySubjet ?
                    questionType.OldCode :
                    new[] { "25", "28", "21", "14", "45" }.Contains(questionType.OldCode)
                    ? string.Format("1_{0}", questionType.Difficulty) :
                    string.Format("2_{0}", questionType.Difficulty);

                // Keys with no mapped button are ignored, so that type gets no menu entry.
                if (QuestionMapButtons.ContainsKey(key))
                {
                    QuestionMapButtons[key].Visibility = System.Windows.Visibility.Visible;
                    QuestionMapButtons[key].Tag = questionType;

                    // Only the first matched button is kept for the initial selection.
                    firstQuestionTypeButton = firstQuestionTypeButton ?? QuestionMapButtons[key];
                }
            }

            // If the list has entries but none matched, a null button is passed: every menu button
            // gets the unselected style and no event is raised.
            if (questionTypes.Count > 0)
            {
                QuestionTypeChange(firstQuestionTypeButton);
            }
        }

        private void QuestionTypeChange(Button btn)
        {
            // Every child of PanelMenu is cast to Button, so any other element type there would
            // throw InvalidCastException.
            foreach (Button tempbutton in this.PanelMenu.Children)
            {
                if (tempbutton == btn)
                {
                    tempbutton.Style = this.PanelMenu.Resources["Choice"] as Style;
                }
                else
                    tempbutton.Style = this.PanelMenu.Resources["UnChoice"] as Style;
            }
            if (btn != null)
            {
                // The Tag comes from BuildQuestionType; a button never tagged passes a null type
                // to subscribers.
                QuestionType tag = btn.Tag as QuestionType;
                if (this.QuestionTypeClick != null)
                {
                    this.QuestionTypeClick(this, new EventArgs<QuestionType>(tag));
                }
            }
        }

        #region 事件处理
        // 界面事件处理

        #region 界面拖动
        /// <summary>
        /// 界面拖动事件处理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanelTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Forwarded only while the left button is still down.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                if (this.OnDragMove != null)
                    this.OnDragMove(sender, e);
            }
        }

        #endregion

        #region 题型点击
        /// <summary>
        /// 题型切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuestionType_Click(object sender, RoutedEventArgs e)
        {
            Button a = e.Source as Button;
            QuestionTypeChange(a);
            // After switching, the grid scrolls back to its first row, if there is one.
            if (this.dataGrid.Items.Count > 0) this.dataGrid.ScrollIntoView(dataGrid.Items[0]);
        }
        #endregion

        #region 关闭
        /// <summary>
        /// 界面关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (this.OnClosed != null)
                this.OnClosed(sender, e);
        }
        #endregion

        #region 试卷集点击
        /// <summary>
        /// 试卷集点击。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BtnSet_Click(object sender, RoutedEventArgs e)
        {
            // 获取点击的试卷集。
            Button a = e.Source as Button;
            if (this.OnQuestionClick != null)
            {
                // Tag must hold a boxed int and e.Source must be a Button, else the cast or the
                // dereference throws; the sender, not the button, is passed on.
                this.OnQuestionClick(sender, new EventArgs<int>((Int32)a.Tag));
            }
        }

        public event EventHandler<EventArgs<int>> OnQuestionClick;
        #endregion

        #endregion

    }
}
