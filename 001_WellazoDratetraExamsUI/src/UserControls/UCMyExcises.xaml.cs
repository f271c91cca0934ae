/*
 * Shows the user's practice area: an optional expiry date from the encryption module, a logo, and
 * a row of buttons built from up to five URL settings, each passing its address to Process.Start.
 * The collection, note and chart buttons do no work here; they forward their clicks to events the
 * host subscribes to. The host assigns EncryptModule and the UrlElement properties and then calls
 * Initliaze, which reads them once, so later changes show only after another call.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Imaging;

using Wellazo.Exams.DataAccess;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Dratetra.Exam.Configuration;

using System.IO;
using System.Diagnostics;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCMyExcises.xaml 的交互逻辑
    /// </summary>
    public partial class UCMyExcises : UserControl
    {
        public UCMyExcises()
        {
            InitializeComponent();
            // The path is resolved against the application base directory, so the image is found
            // whatever the current working directory is.
            imgLogo2.Source = new BitmapImage(new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ui_images/logo2.png")));
        }

        public Boolean ShowExpriseDate
        {
            set
            {
                // Collapsed removes the date panel from layout, so the surrounding content closes
                // up when no module is present.
                this.wrapExpriseDate.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Boolean ShowLogo
        {
            set
            {
                // Hidden, unlike Collapsed, keeps the logo's space in the layout, so the other
                // content does not shift when the logo is turned off.
                this.imgLogo2.Visibility = value ? Visibility.Visible : Visibility.Hidden;
            }
        }

        #region 收藏按钮点击事件
        /// <summary>
        /// 收藏考试按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            // Raised only when a subscriber exists; the original sender and arguments are
            // forwarded unchanged.
            if (this.OnMyCollectionClick != null)
                this.OnMyCollectionClick(sender, e);
        }
        #endregion

        #region 笔记按钮点击事件
        /// <summary>
        /// 笔记按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnNote_Click(object sender, RoutedEventArgs e)
        {
            if (this.OnNoteClick != null)
                this.OnNoteClick(sender, e);
        }
        #endregion

        #region 正测命中题按钮点击事件
        /// <summary>
        /// 正测命中题按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCharts_Click(object sender, RoutedEventArgs e)
        {
            if (this.OnChartClick != null)
                this.OnChartClick(sender, e);
        }
        #endregion

        public ExamDbContext ExamDbContext { get; set; }

        public IEncryptModuleEntry<ExamDbContext> EncryptModule { get; set; }

        #region 链接配置
        public UrlElement EnrollConfig { get; set; }
        public UrlElement PrintConfig { get; set; }
        public UrlElement SeekGradeConfig { get; set; }
        public UrlElement ExamTime { get; set; }
        public UrlElement CerGetTime { get; set; }
        #endregion

        /// <summary>
        /// 刷新：有加密模块时显示有效期；每个显示且有地址的链接配置一个按钮，点击用浏览器打开。
        /// </summary>
        public void Initliaze()
        {
            // Visibility depends only on whether a module is assigned, so clearing EncryptModule
            // and calling again hides the date.
            ShowExpriseDate = EncryptModule != null;
            if (EncryptModule != null)
                txtExpriseDate.Text = EncryptModule.ExpirseDate.ToString("yyyy-MM-dd");

            // Clearing first makes repeated calls rebuild the buttons rather than add duplicates.
            wpLinks.Children.Clear();
            foreach (var config in new[] { EnrollConfig, PrintConfig, SeekGradeConfig, ExamTime, CerGetTime })
            {
                // A slot is skipped when unset, flagged not to show, or without a URL; with all
                // five set and two hidden, three buttons appear, in the array's order.
                if (config == null || !config.IsShow || string.IsNullOrEmpty(config.Url)) continue;
                var button = new Button { Content = config.Title, Margin = new Thickness(5), Padding = new Thickness(10, 5, 10, 5) };
                // Copied into a per-iteration local, so each button keeps the address it had when
                // built even if the config changes later.
                var url = config.Url;
                button.Click += (s, e) => Process.Start(url);
                wpLinks.Children.Add(button);
            }
        }

        #region 事件
        public event EventHandler<EventArgs<int>> OnExam;

        public event EventHandler<RoutedEventArgs> OnChartClick;

        public event EventHandler OnNoteClick;

        public event EventHandler OnMyCollectionClick;

        #endregion
    }
}
