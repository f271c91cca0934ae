/*
 * Builds the exam client's main screen: a title bar, a row of MainButton navigation buttons and a
 * set of child views, only one of which is visible at a time. Setup waits for the first Loaded
 * event. At that point the work mode and the CustomInfoConfiguration section decide which buttons
 * show, and every child view receives the shared ExamDbContext, the window references and the
 * encryption module. The first visible button is then clicked from code. Button_Click highlights
 * the clicked button, hides the current view, prepares and reinitialises the mapped one and shows
 * it. Most child and title-bar events are raised again as this control's own events so the host
 * can react.
 */
using Wellazo;
using Wellazo.Configuration;
using Wellazo.DesignPatterns;
using Wellazo.Enums;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Wpf;
using Wellazo.Wpf.Attributes;
using Wellazo.Wpf.Primitives;
using Wellazo.Dratetra.Exam.Configuration;
using Wellazo.Dratetra.Exams.UI.UserControls;
using Wellazo.Dratetra.Exams.UI.Windows;
using Wellazo.Dratetra.Exams.Scores;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    public partial class Main : UserControl
    {
        public enum ModeTyp
        {
            /// <summary>
            /// 专项练习
            /// </summary>
            SpecialExcise = 0,

        }

        /// <summary>
        /// Read once for the type from the "encryptConfig" section. A missing section gives default
        /// settings rather than null, so later property reads never meet a null Configuration.
        /// </summary>
        static SpecialVersionSectionConfiguration Configuration { get; } = ConfigurationManager.GetSection<SpecialVersionSectionConfiguration>("encryptConfig") ?? new SpecialVersionSectionConfiguration();

        /// <summary>
        /// Handed to the chapter and earmarked views during Initliaze, so it must be assigned
        /// before the control first loads.
        /// </summary>
        public System.Windows.Forms.Form MainForm { get; set; }
        /// <summary>
        /// 所有按钮
        /// </summary>
        IList<MainButton> Buttons { get; set; }
        /// <summary>
        /// 按钮对应的界面
        /// </summary>
        IDictionary<MainButton, UserControl> ButtonControls { get; set; }
        /// <summary>
        /// 当前激活的界面
        /// </summary>
        UserControl CurrentUserControl { get; set; }
        /// <summary>
        /// 当前激活的按钮
        /// </summary>
        MainButton CurrentButton { get; set; }
        /// <summary>
        /// Moves the highlight from CurrentButton to btn. CurrentButton must already be set, which
        /// Initliaze does before any click can arrive. If btn is not in Buttons, the old button
        /// loses its highlight but stays CurrentButton.
        /// </summary>
        void SwitchButton(MainButton btn)
        {
            // Re-clicking the active button changes nothing, which keeps its highlight on.
            if (CurrentButton == btn) return;
            CurrentButton.IsChoiced = false;
            foreach (MainButton b in Buttons)
            {
                if (b == btn)
                {
                    CurrentButton = b;
                    b.IsChoiced = true;
                    break;
                }
            }
        }
        /// <summary>
        /// 主界面窗口，当加密启用时，禁用其功能需要用到
        /// </summary>
        public Window MainWindow { get; set; }

        void UcMyExcises_OnNoteClick(object sender, EventArgs e)
        {
            OnMyExciseNoteClick?.Invoke(sender, e);
        }
        void UcMyExcises_OnMyCollectionClick(object sender, EventArgs e)
        {
            OnMyCollectionClick?.Invoke(sender, e);
        }
        private void UcSpecialExcise_OnOperationDo(object sender, EventArgs<bool> e)
        {
            OnSpecialOperationExcise?.Invoke(sender, e);
        }

        private void UcSpecialExcise_OnChoiceDo(object sender, EventArgs<bool> e)
        {
            OnSpecialChoiceExcise?.Invoke(sender, e);
        }

        public string HomePage { get; set; }

        /// <summary>
        /// With no HomePage set, a built-in address is opened instead. Any failure to launch the
        /// shell is swallowed, so a click never crashes the control.
        /// </summary>
        private void BtnWeb_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(HomePage ?? "http://www.homepage.example");
            }
            catch { }
        }

        /// <summary>
        /// The WinForms message loop is ended first and then the encryption module is told. OnClose
        /// is raised last, so host handlers run after shutdown has been requested.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.Application.ExitThread();
            System.Windows.Forms.Application.Exit();
            EncryptModule?.ExitApplication(sender, e);
            OnClose?.Invoke(sender, e);
        }

        void UcPeople_OnBackClick(object sender, RoutedEventArgs e)
        {
            ucPeople.Visibility = Visibility.Collapsed;
        }

        public void BindExamHistory(IEnumerable<Wellazo.Exams.Dratetra.ExamHistoryRecord> records, int setno)
        {
            ucComprehensiveExcise.Initliaze();
        }
        /// <summary>
        /// UcMyChartClick returns a value. With no subscriber the result is false and the ability
        /// panel stays hidden. With several subscribers only the last one's result counts, as with
        /// any multicast delegate.
        /// </summary>
        private void UcMyExcises_OnChartClick(object sender, RoutedEventArgs e)
        {
            if ( UcMyChartClick?.Invoke(sender, e) ?? false)
            {
                ucPeople.Visibility = Visibility.Visible;
            }
        }

        private void BtnExamResource_Click(object sender, RoutedEventArgs e)
        {
            // Opens the "docs" folder next to the executable through the shell. Unlike the other
            // launch handlers, this one does not catch errors.
            Process.Start( System.IO.Path.Combine( AppDomain.CurrentDomain.BaseDirectory,"docs"  ));
        }
        public void SetAbilityData(IEnumerable<UserExciseGridItem> items)
        {
            ucPeople.ShowData(items);
        }

        private void PanelTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a press is passed on. The host does the actual window drag in its OnDragMove
            // handler.
            if(e.ButtonState == MouseButtonState.Pressed)
            {
                OnDragMove?.Invoke(sender, e);                
            }
        }

        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            OnMin?.Invoke(sender, e);
        }

        private void BtnTutorialVideo_Click(object sender, RoutedEventArgs e)
        {
            OnTutorialVide?.Invoke(sender, e);
        }

        /// <summary>
        /// Read only inside Initliaze. Changing it after the first load does not re-layout the
        /// buttons.
        /// </summary>
        public WorkMode WorkMode { get; set; } = WorkMode.PC;

        public static new DependencyProperty IsActivationedPorperty { get; } = DependencyProperty.Register("IsActivationed", typeof(bool), typeof(Main), new PropertyMetadata(false));
        public new bool IsActivationed { get => (bool)GetValue(IsActivationedPorperty); set => SetValue(IsActivationedPorperty, value); }
        /// <summary>
        /// WPF raises Loaded again each time the control re-enters the visual tree. This flag keeps
        /// Initliaze to a single run, so handlers are not subscribed twice and the views are not
        /// rebuilt.
        /// </summary>
        private bool IsLoaded { get; set; } = false;
        public Main()
        {
            InitializeComponent();
            Loaded += Main_Loaded;
        }
        private void Initliaze()
        {
            // Must be set before any click is simulated, because SwitchButton clears the highlight
            // on CurrentButton unconditionally.
            CurrentButton = BtnMyExcises;
            // Falls back to CustomInfoConfiguration.Default when the section is absent.
            var customconfig = ConfigurationManager.GetSection<CustomInfoConfiguration>()
                ?? CustomInfoConfiguration.Default;
            BtnMyExcises.Visibility = WorkMode == WorkMode.Default ? Visibility.Visible : Visibility.Collapsed;
            BtnCustomerButton.Visibility = WorkMode == WorkMode.Default && (customconfig.CustomButton?.IsShow
                ?? false) ? Visibility.Visible : Visibility.Collapsed;
            BtnCustomerButton.Text = customconfig.CustomButton.Title;
            spQCR.Visibility = ShowQCRImage ? Visibility.Visible : Visibility.Hidden;
            BtnExamResource.Visibility = WorkMode == WorkMode.Default && (customconfig?.ExamResource?.IsShow??true) ? Visibility.Visible : Visibility.Collapsed;
            btnCustomer.Visibility = WorkMode == WorkMode.Default && (customconfig?.CustomServices?.IsShow ?? true) ? Visibility.Visible : Visibility.Collapsed;
            ucChapterExciseMain.IsPCMode = WorkMode == WorkMode.PC;

            BtnChapter.Visibility = WorkMode == WorkMode.Default || WorkMode == WorkMode.Net ? Visibility.Visible : Visibility.Collapsed;
            // This value is replaced near the end of Initliaze by a check on whether the module is
            // activated.
            txtValidateDate.Visibility = encryptModeule == null ? Visibility.Collapsed : Visibility.Visible;
            BtnTutorialVideo.Visibility = WorkMode == WorkMode.Default && customconfig !=null && customconfig.TutorialVideo.IsShow ? Visibility.Visible : Visibility.Collapsed;
            BtnExam.Visibility = WorkMode == WorkMode.Default ? Visibility.Visible : Visibility.Collapsed;

            ucChapterExcise.UseNotice = Configuration.UseChoiceNotice;
            ucEarmarkedExcise.UseKeyword = Configuration.UseKeywords;
            // Without an encryption module everything counts as activated. The same flag goes to
            // this control and both exam views.
            IsActivationed = ucEarmarkedExcise.IsActivation = ucComprehensiveExcise.IsActivation = (EncryptModule?.IsActivationed ?? true);

            ucMyExcise.Visibility = WorkMode == WorkMode.Default ? Visibility.Visible : Visibility.Collapsed;
            // Every view shares the one context supplied through ExamDbContext. That property
            // therefore has to be set before the first load, or the views receive null.
            ucComprehensiveExcise.ExamDbContext 
                = ucEarmarkedExcise.ExamDbContext 
                = ucChapterExcise.ExamDbContext 
                = ucMyExcise.ExamDbContext = ucChapterExciseMain.ExamDbConext = examDbContext;
            ucChapterExcise.OnStartExcise += ucChapterExcise_OnStartExcise;
            ucChapterExciseMain.OnBack += UcChapterExciseMain_OnBack;
            ucMyExcise.OnExam += UcMyExcise_OnExam;
            BtnComprehensive.Visibility = WorkMode == WorkMode.Default || WorkMode == WorkMode.Net ? Visibility.Visible : Visibility.Collapsed;
            BtnSpecialExcise.Visibility = WorkMode == WorkMode.Default || WorkMode == WorkMode.Net ? Visibility.Visible : Visibility.Collapsed;
            BtnSearch.Visibility = WorkMode == WorkMode.Default ? Visibility.Visible : Visibility.Collapsed;
            ucMyExcise.EnrollConfig = customconfig.Enroll;
            ucMyExcise.PrintConfig = customconfig.Print;
            ucMyExcise.SeekGradeConfig = customconfig.Seek;
            ucMyExcise.ExamTime = customconfig.ExamTime;
            ucMyExcise.CerGetTime = customconfig.CerTime;    
            ucChapterExcise.MainForm = ucEarmarkedExcise.MainForm = MainForm;
            ucChapterExcise.MainWindow = ucEarmarkedExcise.MainWindow = MainWindow;
            // The module is given before ucMyExcise.Initliaze runs, so that initialisation can
            // already use it.
            ucMyExcise.EncryptModule = EncryptModule;
            ucMyExcise.Initliaze();
            // Lists the buttons SwitchButton may highlight. BtnCustomerButton is not in it; it
            // only launches a URL.
            Buttons = new List<MainButton>()
            {
                btnCustomer,
                BtnExam, BtnComprehensive, BtnExamResource, BtnMyExcises, BtnSearch, BtnSpecialExcise, BtnChapter, BtnTutorialVideo,
            };

            var solution = Singleton<GlobalVar>.Instance().DbContext.Solutions.FirstOrDefault();
            // Is true when the first solution has at least one operation-type question type. With
            // no solution the lifted comparison null > 0 yields false, so the chapter view is
            // used.
            var hastk = solution?.SolutionQuestiontypes.Where(o => o.QuestionType.IsOperationType).Count() > 0;

            // Maps each button to its view. When hastk is false, BtnSpecialExcise and BtnChapter
            // share ucChapterExcise, and Button_Click configures that view differently for each
            // button.
            ButtonControls = new Dictionary<MainButton, UserControl>()
            {
                [BtnMyExcises] = ucMyExcise,
                [BtnExamResource] = ucExamResource,
                [BtnChapter] = ucChapterExcise,
                [BtnSpecialExcise] = hastk? ucEarmarkedExcise:(UserControl) ucChapterExcise,
                [BtnComprehensive] = ucComprehensiveExcise,
                [btnCustomer] = ucCustomer,
                [BtnSearch] = ucSearch
            };
            // Each view that supports initialisation gets the host window reference before it is
            // first shown.
            foreach (var kv in ButtonControls)
            {
                if (kv.Value is IInitliazableControl control)
                {
                    control.MainWindow = MainWindow;
                }
            }

            imageLogo.ImageSource = new BitmapImage(new Uri("./ui_images/logo_new.png", UriKind.Relative));
            imgQcr.ImageSource = new BitmapImage(new Uri("./ui_images/2v.png", UriKind.Relative));

            ucMyExcise.OnMyCollectionClick += UcMyExcises_OnMyCollectionClick;
            ucMyExcise.OnNoteClick += UcMyExcises_OnNoteClick;
            ucMyExcise.OnChartClick += UcMyExcises_OnChartClick;
            // The handler is removed before it is added, so it is never attached twice.
            ucComprehensiveExcise.OnStartExam -= UcComprehensiveExcise_OnStartExam;
            ucComprehensiveExcise.OnStartExam += UcComprehensiveExcise_OnStartExam;

            // Button_Click has already set CurrentUserControl when the first button is usable.
            // This assignment also covers the case where the encryption module defers that click.
            CurrentUserControl = SelectFirst(ButtonControls);
            txtValidateDate.Visibility = EncryptModule?.IsActivationed ?? false ? Visibility.Visible : Visibility.Hidden;
            ucPeople.OnBackClick += UcPeople_OnBackClick;
        }

        /// <summary>
        /// Walks the keys in the dictionary's enumeration order and clicks the first visible
        /// button, passing null event args so Button_Click takes the button from sender. Returns
        /// null when every button is hidden.
        /// </summary>
        UserControl SelectFirst(IDictionary<MainButton, UserControl> buttons)
        {
            foreach (var btn in buttons.Keys)
            {
                if (btn.Visibility == Visibility.Visible)
                {
                    Button_Click(btn, null);
                    return buttons[btn];
                }
            }
            return null;
        }
        private void Main_Loaded(object sender, RoutedEventArgs e)
        {
            if (!IsLoaded)
            {
                Initliaze();
                IsLoaded = true;
            }
        }

        void UcMyExcise_OnExam(object sender, EventArgs<int> e)
        {
            OnExam?.Invoke(sender, e);
        }

        /// <summary>
        /// Converts the chosen set's No and IsTryUse into the SetNoEventArgs the host expects.
        /// </summary>
        void UcComprehensiveExcise_OnStartExam(object sender, EventArgs<EarmarkedExciseVO> e)
        {
            OnStartExam?.Invoke(sender, new Wellazo.Exams.Dratetra.SetNoEventArgs { SetNo = e.Argument.No, IsTryuse = e.Argument.IsTryUse });
        }

        /// <summary>
        /// Leaves an exercise run and returns to the chapter list, then reinitialises the list so
        /// it reflects the finished run.
        /// </summary>
        private void UcChapterExciseMain_OnBack(object sender, EventArgs e)
        {
            ucChapterExciseMain.Visibility = Visibility.Collapsed;
            ucChapterExcise.Visibility = Visibility.Visible;
            CurrentUserControl = ucChapterExcise;
            ucChapterExcise.Initliaze();
        }

        /// <summary>
        /// 首页显示标题
        /// </summary>
        [DependencyProperty]
        public string HomeTitle { get => DependencyObjectHelper.GetValue(this) as string; set => DependencyObjectHelper.SetValue(this, value); }
        public string SubTitle { get => txtSubTitle.Text; set => txtSubTitle.Text = value; }
        public string Title { get => txtTitle.Text; set => txtTitle.Text = value; }
        public bool ShowHomePage { get => BtnWeb.Visibility == Visibility.Visible; set => BtnWeb.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }

        public bool ShowMyExcise { get => BtnMyExcises.Visibility == Visibility.Visible; set => BtnMyExcises.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        /// <summary>
        /// Any assignment collapses the title bar, whatever value is given.
        /// </summary>
        public bool HideTitle { set => PanelTitle.Visibility = Visibility.Collapsed; }

        public bool ShowExamResource
        {
            get => BtnExamResource.Visibility == Visibility.Visible;
            set => BtnExamResource.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        ExamDbContext examDbContext { get; set; }

        static IEncryptModuleEntry<ExamDbContext> encryptModeule { get; set; }
        /// <summary>
        /// Backed by a static field, so the first non-null module is kept and shared by every Main
        /// instance. Later assignments are ignored. Each assignment still pushes the stored module
        /// into ucSearch.
        /// </summary>
        public IEncryptModuleEntry<ExamDbContext> EncryptModule { get => encryptModeule; set { if (encryptModeule == null) { encryptModeule = value; } ucSearch.EncryptModule = encryptModeule; } }
        /// <summary>
        /// Stores the context and passes it straight to ucSearch. The other views receive it only
        /// in Initliaze.
        /// </summary>
        public ExamDbContext ExamDbContext { get => examDbContext; set => ucSearch.ExamDbContext = examDbContext = value; }
        public bool ShowVirtualExam
        {
            get => BtnExam.Visibility == Visibility.Visible;
            set => BtnExam.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        public bool ShowQCRImage
        {
            get
            {
                return bdQcr.Visibility == Visibility.Visible;
            }
            set
            {
                // Hidden, not Collapsed, so the QR area keeps its layout space when it is not
                // shown.
                bdQcr.Visibility = value ? Visibility.Visible : Visibility.Hidden;
            }
        }

        public bool ShowCustomerService
        {
            set
            {
                btnCustomer.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public event EventHandler OnClose;
        public event EventHandler OnTutorialVide;
        public event EventHandler<EventArgs<bool>> OnSpecialChoiceExcise;
        public event EventHandler<EventArgs<bool>> OnSpecialOperationExcise;
        public event EventHandler OnMyCollectionClick;
        public event EventHandler<Wellazo.Exams.Dratetra.SetNoEventArgs> OnStartExam;
        public event EventHandler OnMyExciseNoteClick;
        /// <summary>
        /// Its handler's return value decides whether the ability chart panel opens.
        /// </summary>
        public event EventHandlerReturn UcMyChartClick;
        public event EventHandler OnMin, OnMax, OnDragMove;
        public event EventHandler<EventArgs<int>> OnExam;

        /// <summary>
        /// A static constructor runs once for the type, before any instance exists, so the
        /// attribute-marked properties below are set up before their first DependencyObjectHelper
        /// access.
        /// </summary>
        static Main()
        {
            DependencyPropertyAttribute.RegisterDependencyProperties<Main>();
        }

        public bool ShowLogo { get; set; }
        [global::Wellazo.Wpf.Attributes.DependencyProperty]
        public ModeTyp CurrentMode { get => (ModeTyp)DependencyObjectHelper.GetValue(this); set => DependencyObjectHelper.SetValue(this, value); }
        [global::Wellazo.Wpf.Attributes.DependencyProperty]
        public string OtherTitle { get => DependencyObjectHelper.GetValue(this) as string; set => DependencyObjectHelper.SetValue(this, value); }
        [global::Wellazo.Wpf.Attributes.DependencyProperty]
        public string Subject { get => DependencyObjectHelper.GetValue(this) as string; set => DependencyObjectHelper.SetValue(this, value); }
        [global::Wellazo.Wpf.Attributes.DependencyProperty]
        public DateTime ExpriseDate { get => (DateTime)DependencyObjectHelper.GetValue(this); set => DependencyObjectHelper.SetValue(this, value); }
        public bool BtnSearchVisible { get => BtnSearch.Visibility == Visibility.Visible; set => BtnSearch.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        /// <summary>
        /// 更新我的练习的数据
        /// </summary>
        public void UpdateMyExcise()
        {
            ucMyExcise.Initliaze();
        }

        /// <summary>
        /// The button comes from the routed event's OriginalSource, or from sender when e is null,
        /// as in SelectFirst.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            MainButton btn = e?.OriginalSource as MainButton ?? sender as MainButton;
            Action act = () =>
            {
                // The virtual exam button does not switch views or move the highlight. It only
                // asks the host to start an exam, with 0 as the argument.
                if (btn.Equals(BtnExam))
                {
                    OnExam?.Invoke(sender, new EventArgs<int>(0));
                    return;
                }
                // The highlight moves even for buttons that have no view in ButtonControls, such
                // as BtnTutorialVideo.
                SwitchButton(btn);
                if (ButtonControls.ContainsKey(btn))
                {
                    if (CurrentUserControl != null) CurrentUserControl.Visibility = Visibility.Collapsed;
                    CurrentUserControl = ButtonControls[btn];
                    var control = CurrentUserControl as IInitliazableControl;
                    if (control != null)
                    {
                        // When the special exercise button reuses the chapter view, that view
                        // switches to non-choice mode and lists the question types whose OldCode
                        // differs from "01". The chapter button lists exactly the complementary
                        // types. Both are distinct lists drawn from the first solution.
                        if (btn.Equals(BtnSpecialExcise) && control is ChapterExcise ssp)
                        {
                            ssp.IsnotChoiceQuestionTypeMode = true;
                            ssp.ChoiceQuestionTypes = Singleton<GlobalVar>.Instance().DbContext.Solutions.FirstOrDefault().SolutionQuestiontypes.Where(o => o.QuestionType.OldCode != "01").Select(o => o.QuestionType).Distinct().ToList();
                        }
                        else if (btn.Equals(BtnChapter) && control is ChapterExcise sp2)
                        {
                            sp2.IsnotChoiceQuestionTypeMode = false;
                            sp2.ChoiceQuestionTypes = Singleton<GlobalVar>.Instance().DbContext.Solutions.FirstOrDefault().SolutionQuestiontypes.Where(o => o.QuestionType.OldCode == "01").Select(o => o.QuestionType).Distinct().ToList();
                        }
                       
                        // Runs on every activation, so a view reloads its data each time its
                        // button is clicked.
                        control.Initliaze();
                    }
                    CurrentUserControl.Visibility = Visibility.Visible;
                }

            };
            // For a button that is not usable, the whole switch is handed to the encryption
            // module. Whether and when it runs is up to StartAction.
            if (!btn.CanUse)
            {
                EncryptModule.StartAction(act);
            }
            else
            {
                act();
            }
        }
        /// <summary>
        /// 练习一组试题（如我的收藏、笔记），与章节练习开始练习相同。
        /// </summary>
        public void StartExcise(List<Question> questions)
        {
            // Hides whichever view is current, since the exercise runner may be started from a
            // view other than the chapter list.
            if (CurrentUserControl != null) CurrentUserControl.Visibility = Visibility.Collapsed;
            ucChapterExcise_OnStartExcise(this, new Wellazo.EventArgs<List<Question>>(questions));
        }

        /// <summary>
        /// Swaps the chapter list for the exercise runner and makes the runner current. Its OnBack
        /// later restores the chapter list.
        /// </summary>
        private void ucChapterExcise_OnStartExcise(object sender, Wellazo.EventArgs<List<Question>> e)
        {
            ucChapterExcise.Visibility = Visibility.Collapsed;
            ucChapterExciseMain.Visibility = Visibility.Visible;
            CurrentUserControl = ucChapterExciseMain;
            ucChapterExciseMain.StartExcise(e.Argument);
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            // With a WPF window, Switcher picks the new state from the current one and the Normal
            // and Maximized candidates. Without one, the host handles maximising through OnMax.
            if (MainWindow != null) MainWindow.WindowState = Switcher.Switch(MainWindow.WindowState, WindowState.Normal, WindowState.Maximized);
            else OnMax?.Invoke(sender, e);
        }

        private void BtnCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The section is read again on each click. A missing section or URL, or a failed
                // launch, is swallowed by the catch.
                var customconfig = ConfigurationManager.GetSection<CustomInfoConfiguration>();
                Process.Start(customconfig.CustomButton.Url);
            }
            catch { }
        }
    }
}
