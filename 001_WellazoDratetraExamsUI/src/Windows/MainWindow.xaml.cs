using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Wellazo.Collections;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.UI.UserControls;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Wpf;

namespace Wellazo.Dratetra.Exams.UI.Windows
{
    /// <summary>
    /// 练习主窗口（文件名 MainWindow.xaml：与 UserControls/Main.xaml 同名会使生成的 Main.g.cs 相撞）：承载练习首页 UserControls.Main，标题栏由首页自己画（关闭、最小化、拖动交给本窗口）。
    /// </summary>
    public partial class Main : Window
    {
        /// <summary>
        /// One shared generator is used, because instances created close together can repeat the
        /// same sequence.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// The cast throws if the shared GlobalVar was first created as a type other than
        /// ClientGlobalVar.
        /// </summary>
        private ClientGlobalVar GlobalVar => Singleton<GlobalVar>.Instance<ClientGlobalVar>();

        /// <param name="examDbContext">打开的题库</param>
        /// <param name="subTitle">副标题（版本号）</param>
        /// <param name="title">标题（题库名称）</param>
        /// <param name="encryptModule">加密模块，没有时为 null</param>
        /// <param name="workMode">工作方式</param>
        public Main(ExamDbContext examDbContext, string subTitle, string title, IEncryptModuleEntry<ExamDbContext> encryptModule, WorkMode workMode)
        {
            // ucMain exists only after InitializeComponent, so it is configured after it.
            InitializeComponent();
            ucMain.ExamDbContext = examDbContext;
            ucMain.SubTitle = subTitle;
            ucMain.Title = title;
            ucMain.EncryptModule = encryptModule;
            ucMain.WorkMode = workMode;
            // Lets the home page open its next windows from this window.
            ucMain.MainWindow = this;
            // Raised again with this window as the sender.
            ucMain.OnStartExam += (s, e) => OnStartExam?.Invoke(this, e);
            // 首页的关闭按钮结束程序（WinForms 一侧首页已退出），登录窗口不再回来。
            ucMain.OnClose += (s, e) => Application.Current.Shutdown();
            ucMain.OnMin += (s, e) => WindowState = WindowState.Minimized;
            ucMain.OnDragMove += (s, e) => DragMove();
            // 模拟考试：随机抽一套（1..MaxSetNo）整卷练习，与综合练习选定一套相同。
            ucMain.OnExam += (s, e) => OnStartExam?.Invoke(this, new SetNoEventArgs { SetNo = e.Argument > 0 ? e.Argument : random.Next(1, GlobalVar.MaxSetNo + 1) });
            ucMain.UcMyChartClick += UcMain_UcMyChartClick;
            ucMain.OnMyCollectionClick += (s, e) => StartExcise(o => o.Collected);
            // An empty note counts as no note.
            ucMain.OnMyExciseNoteClick += (s, e) => StartExcise(o => o.Note != null && o.Note != "");
        }

        /// <summary>
        /// 成绩统计：章节练习所列的每章一行（选择题的题数、已练、做错）。
        /// </summary>
        private bool UcMain_UcMyChartClick(object sender, EventArgs e)
        {
            // Chapters are the grandchildren of each tree root, with trees ordered by OldCode.
            // Only chapters with choice questions are listed, and their counts are summed over
            // non-operation types. For example, 10 single choice plus 5 multiple choice gives 15.
            ucMain.SetAbilityData(GlobalVar.KnowledgeTrees.OrderBy(o => o.Key.OldCode)
                .SelectMany(o => o.Value.Root.Children.SelectMany(x => x.Children))
                .Where(o => o.Value.TotalCount.Any(x => !x.Key.IsOperationType && x.Value > 0))
                .Select(o => new UserExciseGridItem
                {
                    Name = o.Value.Name,
                    TotalCount = o.Value.TotalCount.Where(x => !x.Key.IsOperationType).Sum(x => x.Value),
                    TotalExcisedCount = o.Value.TotalExcisedCount.Where(x => !x.Key.IsOperationType).Sum(x => x.Value),
                    TotalErrorCount = o.Value.TotalErrorCount.Where(x => !x.Key.IsOperationType).Sum(x => x.Value),
                }).ToList());
            // True lets the home page continue, as EventHandlerReturn defines.
            return true;
        }

        /// <summary>
        /// 我的收藏、笔记：只有选择题时与章节练习开始一组试题相同；有操作题时按题型分组，与专项练习开始一套题相同，
        /// 在 GeneralExamForm 里练习，关闭后回到本窗口；没有时提示。
        /// </summary>
        private void StartExcise(Expression<Func<Question, bool>> predicate)
        {
            // Taken as an expression so that Where stays on IQueryable and the filter runs in the
            // query.
            var list = ucMain.ExamDbContext.Questions.Where(predicate).OrderBy(o => o.SourceNo).ToList();
            if (list.Count == 0)
                MessageBox.Show("没有试题，请重新选择。");
            else if (list.All(o => !o.QuestionType.IsOperationType))
                ucMain.StartExcise(list);
            else
                this.ShowNext(WinFormStartHelper.WinFormStarter.StartSpeicalExamFormWithQuestionType(list.ToGroupDictionary(o => o.QuestionType, o => o), 0));
        }

        /// <summary>
        /// Forwarded to the home page, which holds the value.
        /// </summary>
        public bool ShowQCRImage { get => ucMain.ShowQCRImage; set => ucMain.ShowQCRImage = value; }

        /// <summary>
        /// 综合练习中选定一套题、模拟考试中抽出一套题开始练习。
        /// </summary>
        public event EventHandler<SetNoEventArgs> OnStartExam;
    }
}
