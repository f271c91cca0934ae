/*
 * Code-behind for three statistics and practice controls and the row types they bind to. UCPeople
 * totals per-person practice counts from UserExciseGridItem rows into a grid, a pie chart, three
 * text totals and a bar chart. UCTogether turns exam history records into one display row per set
 * and raises OnStartExam with the set number when a row's button is clicked. Both controls report
 * clicks to their host only through their public events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Wellazo.Exams.Dratetra;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// Interaction logic for UCPeople.xaml
    /// </summary>
    public partial class UCPeople : UserControl
    {
        /// <summary>
        /// Raised from the back button so the hosting window decides where to navigate.
        /// </summary>
        public event EventHandler<RoutedEventArgs> OnBackClick;

        public UCPeople()
        {
            InitializeComponent();
        }

        /// <summary>
        /// datas is enumerated once for the grid binding and again for each sum, so a lazy query is
        /// evaluated several times.
        /// </summary>
        public void ShowData(IEnumerable<UserExciseGridItem> datas)
        {

            this.dgDatas.DataContext = datas;

            // The pie's three parts are correct answers, wrong answers and questions not yet
            // practised (TotalCount minus TotalExcisedCount), summed over all rows.
            ucPie.SetData(datas.Sum(o => o.CorrectCount), datas.Sum(o => o.TotalErrorCount), datas.Sum(o => o.TotalCount - o.TotalExcisedCount));
            txtError.Text = datas.Sum(o => o.TotalErrorCount).ToString();
            txtNoDo.Text = datas.Sum(o => o.TotalCount - o.TotalExcisedCount).ToString();
            txtRight.Text = datas.Sum(o => o.CorrectCount).ToString();

            // The bar chart is given property names as strings, with Name as the label and
            // Consolidation as the value.
            ucBarChart.SetData(datas, "Name", "Consolidation");
        }

        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            if (OnBackClick != null)
                OnBackClick.Invoke(sender, e);
        }


    }

    /// <summary>
    /// One row of practice counts; the derived values below are recomputed on every read.
    /// </summary>
    public class UserExciseGridItem
    {
        public string Name { get; set; }
        public int TotalCount { get; set; }
        public int TotalExcisedCount { get; set; }
        public int TotalErrorCount { get; set; }
        /// <summary>
        /// 掌握
        /// </summary>
        public int CorrectCount
        {
            get
            {
                // Questions practised minus questions answered wrongly.
                return TotalExcisedCount - TotalErrorCount;
            }
        }

        /// <summary>
        /// 正确率
        /// </summary>
        public double CorrectRate
        {
            get
            {
                // Percentage of practised questions answered correctly, to two decimals, and 0
                // when nothing has been practised; for example, 8 practised with 2 errors gives
                // 75.
                return Math.Round((TotalExcisedCount == 0 ? 0f :
                    (((float)(TotalExcisedCount - TotalErrorCount)) / ((float)TotalExcisedCount))) * 100, 2);
            }
        }

        /// <summary>
        /// 做题率
        /// </summary>
        public double ExciseRate
        {
            get
            {
                // Share of all questions that have been practised, to one decimal; with a
                // TotalCount of 0 the double division gives NaN or Infinity.
                return Math.Round(((double)TotalExcisedCount / TotalCount) * 100, 1);
            }
        }

        public double Consolidation
        {
            get
            {
                // Correct answers as a share of all questions, not only practised ones; for
                // example, 20 total, 10 practised and 2 errors gives 40.0.
                return Math.Round(((float)(TotalExcisedCount - TotalErrorCount) / TotalCount) * 100, 1);
            }
        }
    }

    /// <summary>
    /// All-text form of a history row, so that unplayed sets can show "-" in the numeric columns.
    /// </summary>
    class ExamHistoryRecordString
    {
        public int SetNo { get; set; }
        public int Times { get; set; }
        public string Score { get; set; }
        public string LastTime { get; set; }
        public string TotalScore { get; set; }
        public string Operation { get; set; }
    }

    /// <summary>
    /// Interaction logic for UCTogether.xaml
    /// </summary>
    public partial class UCTogether : UserControl
    {
        public event EventHandler<SetNoEventArgs> OnStartExam;

        public UCTogether()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds exactly setno rows for sets 1 to setno; records whose SetNo lies outside that
        /// range are ignored.
        /// </summary>
        public void BindExamHistory(IEnumerable<ExamHistoryRecord> records, int setno)
        {
            ObservableCollection<ExamHistoryRecordString> ss = new ObservableCollection<ExamHistoryRecordString>();
            // ToDictionary throws if two records share the same SetNo.
            var ssEx = records.ToDictionary(o => o.SetNo);
            for (int i = 0; i < setno; i++)
            {
                // A record whose LastTime is DateTime.MinValue is treated as never taken and gets
                // the empty row.
                if (ssEx.ContainsKey(i + 1) && ssEx[i + 1].LastTime != DateTime.MinValue)
                {
                    ss.Add(new ExamHistoryRecordString()
                    {
                        LastTime = ssEx[i + 1].LastTime.ToString("yyyy-MM-dd"),
                        Score = ssEx[i + 1].Score.ToString(),
                        SetNo = i + 1,
                        Times = ssEx[i + 1].Times,
                        TotalScore = ssEx[i + 1].TotalScore.ToString(),
                        Operation = "再次练习",
                    });
                }
                else
                {
                    ss.Add(new ExamHistoryRecordString()
                    {
                        LastTime = "-",
                        Score = "-",
                        SetNo = i + 1,
                        Times = 0,
                        TotalScore = "-",
                        Operation = "练  习",
                    });
                }
            }
            // Set as the grid's DataContext rather than its ItemsSource, so the XAML binding
            // decides how the rows are read.
            dataGrid.DataContext = ss;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag must hold a boxed int set number; any other value makes the cast
            // throw.
            int setno = (int)((sender as Button).Tag);
            SetNoEventArgs ea = new SetNoEventArgs() { SetNo = setno };
            if (OnStartExam != null)
                OnStartExam.Invoke(sender, ea);
        }
    }

    /// <summary>
    /// Interaction logic for UCTreeViewItem.xaml
    /// </summary>
    public partial class UCTreeViewItem : UserControl
    {
        public UCTreeViewItem()
        {
            InitializeComponent();
        }
    }
}
