using System;
using System.Windows;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;

namespace Wellazo.Dratetra.Exams.UI.Windows
{
    /// <summary>
    /// 练习主窗口（文件名 MainWindow.xaml：与 UserControls/Main.xaml 同名会使生成的 Main.g.cs 相撞）：承载练习首页 UserControls.Main，标题栏由首页自己画（关闭、最小化、拖动交给本窗口）。
    /// </summary>
    public partial class Main : Window
    {
        /// <param name="examDbContext">打开的题库</param>
        /// <param name="subTitle">副标题（版本号）</param>
        /// <param name="title">标题（题库名称）</param>
        /// <param name="encryptModule">加密模块，没有时为 null</param>
        /// <param name="workMode">工作方式</param>
        public Main(ExamDbContext examDbContext, string subTitle, string title, IEncryptModuleEntry<ExamDbContext> encryptModule, WorkMode workMode)
        {
            InitializeComponent();
            ucMain.ExamDbContext = examDbContext;
            ucMain.SubTitle = subTitle;
            ucMain.Title = title;
            ucMain.EncryptModule = encryptModule;
            ucMain.WorkMode = workMode;
            ucMain.MainWindow = this;
            ucMain.OnStartExam += (s, e) => OnStartExam?.Invoke(this, e);
            ucMain.OnClose += (s, e) => Close();
            ucMain.OnMin += (s, e) => WindowState = WindowState.Minimized;
            ucMain.OnDragMove += (s, e) => DragMove();
        }

        public bool ShowQCRImage { get => ucMain.ShowQCRImage; set => ucMain.ShowQCRImage = value; }

        /// <summary>
        /// 综合练习中选定一套题开始练习。
        /// </summary>
        public event EventHandler<SetNoEventArgs> OnStartExam;
    }
}
