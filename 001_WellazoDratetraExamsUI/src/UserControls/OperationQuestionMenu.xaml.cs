/*
 * Side menu of tools for a single exam question: it shows or hides each button from a custom
 * configuration section, then opens analysis, answer files, notes, help, grading rules and videos
 * for the Question assigned to CurrentQuestion. The constructor builds a default
 * OperationQuestionMenuConfig from configuration. The Loaded handler applies that config to the
 * buttons and sets IsShow to false when none of them is visible. Note and collection changes are
 * saved through the DbContext held by the GlobalVar singleton, and grading is handed out through
 * the OnGrade event. Most handlers read CurrentQuestion directly, so it must be set before the
 * buttons are used.
 */
using Wellazo.Configuration;
using Wellazo.DesignPatterns;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UI;
using Wellazo.Exams.Dratetra.UI.Forms;
using Wellazo.Dratetra.Exam;
using Wellazo.Dratetra.Exam.Configuration;
using Wellazo.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Button = System.Windows.Controls.Button;
using Form = System.Windows.Forms.Form;
using UserControl = System.Windows.Controls.UserControl;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// OperationQuestionMenu.xaml 的交互逻辑
    /// </summary>
    public partial class OperationQuestionMenu : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Visibility flags applied on Loaded; each defaults to false except ShowAnswer, which
        /// CreateDefaultConfig leaves true, so the answer button shows unless a caller turns it
        /// off.
        /// </summary>
        public class OperationQuestionMenuConfig
        {
            public bool ShowGrade { get; set; }
            public bool ShowHelper { get; set; }
            public bool ShowNote { get; set; }
            public bool ShowCollection { get; set; }
            public bool ShowAnalyse { get; set; }
            public bool ShowVideo { get; set; }
            public bool ShowAnswer { get; set; } = true;
        }

        /// <summary>
        /// 当前考试模式
        /// </summary>
        private ExamMode _examMode { get; set; }
        /// <summary>
        /// 考试环境是否是考生考试环境
        /// </summary>
        public ExamMode ExamMode
        {
            get
            {
                // When an ExamContext is attached its mode takes precedence; the stored value is
                // used only without one.
                return (ExamContext?.ExamMode) != null ? ExamContext.ExamMode : _examMode;
            }
            set
            {
                _examMode = value;
                // The Loaded handler sets the grade button again from Config.ShowGrade, so
                // whichever of the two runs last decides its visibility.
                btnGrade.Visibility = ExamMode == ExamMode.Exam ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// 考试环境
        /// </summary>
        public ExamContext ExamContext { get; set; }

        private Question _current;
        public Question CurrentQuestion
        {
            get
            {
                return _current;
            }
            set
            {
                // value must not be null; the label text follows the new question's Collected
                // flag.
                txtCollect.Text = value.Collected ? "取消收藏" : "收藏试题";
                _current = value;
            }
        }
        private void BtnVideo_Click(object sender, RoutedEventArgs e)
        {
            QuestionHelper.PlayOnline(CurrentQuestion);
        }

        /// <summary>
        /// Registered without default metadata, so the constructor sets IsShow to true explicitly.
        /// </summary>
        public static DependencyProperty IsShowProperty;
        static OperationQuestionMenu()
        {
            IsShowProperty = DependencyProperty.Register("IsShow", typeof(bool), typeof(OperationQuestionMenu));
        }

        public bool IsShow
        {
            get => (bool)GetValue(IsShowProperty);
            set => SetValue(IsShowProperty, value);
        }

        /// <summary>
        /// The ?. chains below treat a null section or a missing entry as hidden.
        /// </summary>
        private Dratetra.Exam.Configuration.CustomInfoConfiguration Configuration { get; } = ConfigurationManager.GetSection<Dratetra.Exam.Configuration.CustomInfoConfiguration>();
        private SpecialVersionSectionConfiguration SpecialConfiguration { get; } = ConfigurationManager.GetSection<SpecialVersionSectionConfiguration>();

        private List<Button> buttons = new List<Button>();
        public OperationQuestionMenu()
        {
            InitializeComponent();
            // CreateDefaultConfig also writes the online-video button caption, so it must run
            // after InitializeComponent has created that element.
            Config = CreateDefaultConfig();
            IsShow = true;
            Loaded += OperationQuestionMenu_Loaded;
        }

        public OperationQuestionMenuConfig Config { get; set; }

        /// <summary>
        /// Each flag is true only when its entry exists and IsShow is true; a missing entry or a
        /// null IsShow gives false.
        /// </summary>
        private OperationQuestionMenuConfig CreateDefaultConfig()
        {
            BtnOnlineContent.Text = Configuration?.OnlineUrl?.Title ?? "在线视频";
            return new OperationQuestionMenuConfig
            {
                ShowHelper = Configuration?.BtnHelper?.IsShow != null && Configuration.BtnHelper.IsShow == true,
                ShowNote = Configuration?.BtnNote?.IsShow != null && Configuration.BtnNote.IsShow == true,
                ShowGrade = Configuration?.OneQuestionGrade?.IsShow != null && Configuration.OneQuestionGrade.IsShow == true,
                ShowCollection = Configuration?.BtnCollection?.IsShow != null && Configuration.BtnCollection.IsShow == true,
                ShowVideo = Configuration?.OnlineUrl?.IsShow != null && Configuration.OnlineUrl.IsShow == true,
                ShowAnalyse = Configuration?.Analyse?.IsShow != null && Configuration.Analyse.IsShow == true,
            };
        }

        /// <summary>
        /// Applies the config to the buttons, then sets IsShow to whether any listed button is
        /// visible; e.g. with every entry hidden the loop finds none and IsShow becomes false. The
        /// local video and download buttons come straight from configuration, and the rule button
        /// only from DebugVersion in the encryptConfig section.
        /// </summary>
        private void OperationQuestionMenu_Loaded(object sender, RoutedEventArgs e)
        {
            if (Config == null) return;
            BtnOnline.Visibility = Config.ShowVideo ? Visibility.Visible : Visibility.Collapsed;
            btnGrade.Visibility = Config.ShowGrade ? Visibility.Visible : Visibility.Collapsed;
            BtnLocal.Visibility = (Configuration?.LocalVideoUrl?.IsShow) == true ? Visibility.Visible : Visibility.Collapsed;
            btnHelp.Visibility = Config.ShowHelper ? Visibility.Visible : Visibility.Collapsed;
            btnNote.Visibility = Config.ShowNote ? Visibility.Visible : Visibility.Collapsed;
            bntCollection.Visibility = Config.ShowCollection ? Visibility.Visible : Visibility.Collapsed;
            BtnDown.Visibility = (Configuration?.DownloadUrl?.IsShow) == true ? Visibility.Visible : Visibility.Collapsed;
            btnAnswer.Visibility = Config.ShowAnswer ? Visibility.Visible : Visibility.Collapsed;
            btnAnalyse.Visibility = Config.ShowAnalyse ? Visibility.Visible : Visibility.Collapsed;
            btnRule.Visibility = ConfigurationManager.GetSection<SpecialVersionSectionConfiguration>("encryptConfig")?.DebugVersion ?? false ? Visibility.Visible : Visibility.Collapsed;
            buttons = new List<Button> { BtnOnline, btnGrade, BtnLocal, btnHelp, btnNote, bntCollection, BtnDown, btnAnswer, btnAnalyse , btnRule};
            foreach (var btn in buttons)
            {
                if (btn.Visibility == Visibility.Visible)
                {
                    IsShow = true;
                    return;
                }
            }
            IsShow = false;
        }

        #region

        /// <summary>
        /// Switches the width between 125 and 10 to match the new IsShow value.
        /// </summary>
        private void ShowBtn_Click(object sender, RoutedEventArgs e)
        {
            IsShow = !IsShow;
            if (IsShow)
                Width = 125;
            else Width = 10;
        }

        #endregion 显示隐藏按钮

        /// <summary>
        /// Built from the context's student; with no ExamContext a null student is passed on to
        /// ExamHelper.
        /// </summary>
        private string StudentExamPath
        {
            get
            {
                return ExamHelper.StudentPath(ExamContext?.ExamStudent);
            }
        }
        /// <summary>
        /// Can be called repeatedly, because an instance that is already disposed is skipped.
        /// </summary>
        public void CloseAnalyse()
        {
            if (FrmAnalyse.Instance != null && !FrmAnalyse.Instance.IsDisposed)
                FrmAnalyse.Instance.Dispose();
        }
        /// <summary>
        /// Only one analysis window exists at a time: any open one is disposed before a new one is
        /// built from the current question's analysis.
        /// </summary>
        private void btnAnalyse_Click(object sender, RoutedEventArgs e)
        {
            if (FrmAnalyse.Instance != null && !FrmAnalyse.Instance.IsDisposed)
                FrmAnalyse.Instance.Dispose();
            FrmAnalyse.Instance = new FrmAnalyse(CurrentQuestion.Analyse);
            FrmAnalyse.Instance.TopLevel = true;
            FrmAnalyse.Instance.Show();
        }

        private string QuestionPath
        {
            get
            {
                return ExamHelper.QuestionPath(StudentExamPath, CurrentQuestion);
            }
        }
        /// <summary>
        /// Extracts the current question's answer archive into an answers folder under the question
        /// path and opens that folder in the shell. The folder is first created with the access
        /// rules read from the application directory; if that throws, it is created with default
        /// permissions.
        /// </summary>
        private void btnAnswer_Click(object sender, RoutedEventArgs e)
        {
            string answerPath = Path.Combine(QuestionPath, "answers");
            if (!Directory.Exists(answerPath))
            {
                try
                {
                    Directory.CreateDirectory(answerPath, new DirectorySecurity(AppDomain.CurrentDomain.BaseDirectory, AccessControlSections.All));
                }
                catch
                {
                    Directory.CreateDirectory(answerPath);
                }
            }
            QuestionHelper.ExtractZip(CurrentQuestion, answerPath, false);
            Process.Start(answerPath);
        }

        /// <summary>
        /// Raised by the grade button; the menu does no grading itself, so subscribers decide what
        /// happens.
        /// </summary>
        public event EventHandler OnGrade;
        private void btnGrade_Click(object sender, RoutedEventArgs e)
        {
            OnGrade?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the note editor modally and saves only when it reports a change, so closing
        /// without edits leaves the database untouched.
        /// </summary>
        private void bntNote_Click(object sender, RoutedEventArgs e)
        {
            NoteFrm ff = new NoteFrm(CurrentQuestion.Note);
            FormHelper.ShowTopDialog(ff);
            if (ff.IsModified)
            {
                CurrentQuestion.Note = ff.Note;
                Singleton<GlobalVar>.Instance<GlobalVar>().DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Flips the flag, updates the label by the same rule the CurrentQuestion setter uses, and
        /// saves at once through the shared DbContext.
        /// </summary>
        private void bntCollection_Click(object sender, RoutedEventArgs e)
        {
            CurrentQuestion.Collected = !CurrentQuestion.Collected;
            txtCollect.Text = CurrentQuestion.Collected ? "取消收藏" : "收藏试题";
            Singleton<GlobalVar>.Instance<GlobalVar>().DbContext.SaveChanges();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help page in the docs folder beside the executable with its default
            // handler.
            Process.Start(Path.Combine(System.Windows.Forms.Application.StartupPath, "docs", "HELP_NCRE.htm"));
        }

        /// <summary>
        /// Modal grading-rule window for the current question; the Loaded handler shows this button
        /// only when DebugVersion is set.
        /// </summary>
        private void btnRule_Click(object sender, RoutedEventArgs e)
        {
            GradeRuleForms gradeRuleForms = new GradeRuleForms(CurrentQuestion);
            gradeRuleForms.ShowDialog();
        }

        private void BtnDownload_Click(object sender, RoutedEventArgs e)
        {
            QuestionHelper.Dowload();
        }

        /// <summary>
        /// Plays the demo file that QuestionHelper finds for the current question.
        /// </summary>
        private void BtnPlayLocal_Click(object sender, RoutedEventArgs e)
        {
           QuestionHelper.PlayDemoFile(CurrentQuestion);
        }
    }
}
