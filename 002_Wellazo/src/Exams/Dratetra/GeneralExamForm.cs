/*
 * Runs one exam or practice session around the embedded operation control. The constructor builds
 * question-type buttons, either from the tutorial's question type or questions or from the paper
 * solution. It then sets the control's student path and its answer, analysis and video flags,
 * selects the first question type, and opens a separate exam bar on the same context. Control
 * events keep CurrentQuestion and CurrentQuestionType up to date, and the menu handlers read them.
 * Context events drive periodic paper uploads and the closing or switching of windows after the
 * paper is committed.
 */
using Wellazo.DesignPatterns;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Licence;
using Wellazo.Exams.UI.Forms.UserControls;
using Wellazo.IO.FileSystem;
using Wellazo.Net.Web.Http.Client;
using Wellazo.Windows.Forms;
using Wellazo.Wpf;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.Communications.Protocols;
using Wellazo.Dratetra.Exams.UI;
using Wellazo.Dratetra.Exams.UI.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra
{
    public partial class GeneralExamForm : Wellazo.Dratetra.Exams.UI.Forms.ExamForm
    {
        /// <summary>
        /// Backing field for CurrentQuestionType; it is written only by the question-type change
        /// handler and read when the choice dialog starts and when the menu is enabled.
        /// </summary>
        QuestionType _qt;

        #region
        /// <summary>
        /// Shared session state. It is assigned before InitializeComponent because StudentExamPath
        /// and every handler below read it.
        /// </summary>
        public Wellazo.Dratetra.Exams.Clients.ExamContext ExamContext { get; }
        /// <summary>
        /// 当前题类型对应的按钮
        /// </summary>
        public Button CurrentQuestionTypeButton { get; set; }
        /// <summary>
        /// 考生考试目录
        /// </summary>
        public string StudentExamPath { get { return ExamHelper.StudentPath(ExamContext.ExamStudent); } }
        /// <summary>
        /// 当前试题
        /// </summary>
        public Wellazo.Exams.DataAccess.Question CurrentQuestion { get; private set; }
        /// <summary>
        /// 当前方案
        /// </summary>
        public PaperSolution Solution { get; private set; }
        /// <summary>
        /// 当前题类型
        /// </summary>
        private QuestionType CurrentQuestionType
        {
            get { return _qt; }
            set { _qt = value; }
        }
        #endregion

        /// <summary>
        /// Floating exam bar created in the constructor; the same instance is also handed to the
        /// operation control, so both work on one bar.
        /// </summary>
        Wellazo.Exams.Dratetra.UI.Forms.ExamBarFrm ExamBar = null;

        IDictionary<Button, QuestionType> ButtonQuestionMap = new Dictionary<Button, QuestionType>();
        
        /// <summary>
        /// Requires a non-null examContext whose Questions holds at least one question type,
        /// because First() below throws on an empty collection.
        /// </summary>
        public GeneralExamForm(PaperSolution papersolution, Wellazo.Dratetra.Exams.Clients.ExamContext examContext)
        {
            ExamContext = examContext;
            InitializeComponent();
            this.ucOperation1.QuestionFileHelper = new QuestionFileHelperWrapper();
            // Each timer tick from the context reaches ExamContext_OnTimer, which decides whether
            // this tick uploads the paper.
            this.ExamContext.OnTimer += ExamContext_OnTimer;
            this.Solution = papersolution;
            if (papersolution != null)
            {
                this.Text = (examContext.ExamMode == ExamMode.Normal ? papersolution.Name : papersolution.Name)??"";
            }
            if (examContext.ExamMode == ExamMode.Tutorial)
            {
                // 专项练习只有一个题型；我的收藏、笔记可有几个题型（QuestionType 为空），每个所练的题型一个按钮。
                if (examContext.QuestionType == null)
                    this.ucOperation1.BuildQuestionTypeButtons(examContext.Questions);
                else
                    this.ucOperation1.BuildQuestionTypeButtons(examContext.QuestionType); //建立题型按钮
            }
            else
            {
                this.ucOperation1.BuildQuestionTypeButtons(Solution, false, true); //建立题型按钮
            }
            // The menu starts hidden and disabled; UcOperation1_QuestionTypeChange later sets
            // Enabled for operation question types only.
            this.menuStrip.Enabled = this.menuStrip.Visible = false;

            ucOperation1.QuestionTypeChange += UcOperation1_QuestionTypeChange;
            ucOperation1.QuestionChanged += UcOperation1_QuestionChanged;
            ucOperation1.StartExam += UcOperation1_StartExam;

            // Same directory that StudentExamPath returns; MenuAnswer_Click extracts answers
            // beneath it.
            this.ucOperation1.StudentExamPath = ExamHelper.StudentPath(this.ExamContext.ExamStudent);
            this.ucOperation1.ExtractAll = true;
            var globalVar = Singleton<GlobalVar>.Instance<ClientGlobalVar>();
            // Question files are unpacked here only outside Normal mode. In Normal mode FrmLogin
            // unpacked them before this form opened.
            if (examContext.ExamMode != ExamMode.Normal)
            {
                //解压出题文件
                this.ExamContext.ExtractQuestionFiles();
            }
            var flag = this.ExamContext.Questions.GetEnumerator().MoveNext();
            //显示题面后追加显示答案.
            this.ucOperation1.Menu.Config.ShowAnswer = examContext.ExamMode != ExamMode.Normal && globalVar.SystemParamterPackage.ExciseFunction.HasFlag(ExciseFunction.ViewAnswer);
            //显示题面后追加显示试题评析.
            this.ucOperation1.Menu.Config.ShowAnalyse = examContext.ExamMode != ExamMode.Normal && globalVar.SystemParamterPackage.ExciseFunction.HasFlag(ExciseFunction.ViewAnalysis);
            //显示题面后追加显示操作演示.
            this.ucOperation1.Menu.Config.ShowVideo = examContext.ExamMode != ExamMode.Normal && globalVar.SystemParamterPackage.ExciseFunction.HasFlag(ExciseFunction.ShowDemo);
            // Selects the first key of the context's questions as the starting question type.
            this.ucOperation1.SetQuestionType(this.ExamContext.Questions.First().Key);
            this.ucOperation1.Menu.ExamContext = this.ExamContext;
            // The bar takes the solution held in ClientGlobalVar rather than the papersolution
            // argument.
            ExamBar = new Wellazo.Exams.Dratetra.UI.Forms.ExamBarFrm(this,
                Singleton<GlobalVar>.Instance<ClientGlobalVar>().PaperSolution,
                ExamContext);
            ExamBar.Show();
            this.ucOperation1.ExamBar = ExamBar;
            // The bar shows progress only in Normal mode.
            ExamBar.ShowProcess = ExamContext.ExamMode == ExamMode.Normal;
            ExamContext.AfterCommitPaper += this.ExamContext_AfterCommitPaper;
            examContext.StepChanged += ExamContext_StepChanged;
        }

        /// <summary>
        /// Every step change re-enables choice entry on the control; UcOperation1_StartExam turns
        /// it off again after the choice dialog in Normal mode.
        /// </summary>
        private void ExamContext_StepChanged(object sender, EventArgs e)
        {
            this.ucOperation1.SetEnterChoice(true);
        }

        /// <summary>
        /// Runs after the paper is committed and uses Invoke to do the window work on the form's
        /// thread. In Normal mode it either switches to the login window or closes and exits the
        /// application; other modes just close the form.
        /// </summary>
        private void ExamContext_AfterCommitPaper(object sender, EventArgs<ExamContext> e)
        {
            try
            {
                this.Invoke(new Action(() =>
                {
                    if (ExamContext.ExamMode == ExamMode.Normal)
                    {
                        if (Singleton<GlobalVar>.Instance<ClientGlobalVar>().AutoOpenClient)
                            this.ShowNext
                                (Singleton<GlobalVar>.Instance<ClientGlobalVar>().ShowLoginWindowAction(),
                                true, default(Wellazo.Windows.DispatchNextWindowMethod));
                        else
                        {
                            // In Normal mode ExamForm_FormClosing cancels this close and only
                            // hides the form, so the exit calls that follow are what end the
                            // application.
                            this.Close();
                            Application.ExitThread();
                            Application.Exit();
                        }
                    }
                    else
                    {
                        this.Close();
                    }
                    
                }));
            }
            catch (Exception)
            {
                // If Invoke throws, a direct Close is tried instead, and any error from it is
                // swallowed.
                try
                {
                    this.Close();
                }
                catch (Exception)
                {

                }
            }
            
            // A second close is attempted unconditionally with errors ignored; where FormClosing
            // cancels, this only hides the form.
            try
            {
                this.Invoke(new Action(() => this.Close()));
            }
            catch { }
        }

        /// <summary>
        /// Menu visibility follows the excise function flags. Preview also requires the question
        /// bank's demo value to be true, and a missing question bank counts as false.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            var sysParams = Singleton<GlobalVar>.Instance<ClientGlobalVar>().SystemParamterPackage;
            var showSample = Singleton<GlobalVar>.Instance<ClientGlobalVar>().QuestionBank?.DemoFileBasePath ?? false;
            this.MenuPreview.Visible = showSample && sysParams.ExciseFunction.HasFlag(ExciseFunction.ShowDemo);
            this.MenuAnalyse.Visible = sysParams.ExciseFunction.HasFlag(ExciseFunction.ViewAnalysis);
            this.MenuAnswer.Visible = sysParams.ExciseFunction.HasFlag(ExciseFunction.ViewAnswer);
        }

        /// <summary>
        /// Uploads when the interval is non-zero and the elapsed whole seconds are a multiple of
        /// it; the zero check keeps the modulo from dividing by zero. Example: with an interval of
        /// 60, a PassTime of 120.4 s gives 120 % 60 = 0 and uploads, while 121 s does not.
        /// </summary>
        private void ExamContext_OnTimer(object sender, EventArgs<ExamContext> e)
        {
            if (Singleton<GlobalVar>.Instance<ClientGlobalVar>().SystemParamterPackage.UploadInterval != 0 &&
                (int)e.Argument.PassTime.TotalSeconds % Singleton<GlobalVar>.Instance<ClientGlobalVar>().SystemParamterPackage.UploadInterval == 0)
            {
                Singleton<GlobalVar>.Instance<ClientGlobalVar>().CommunicationHelper.UploadPaper(this.ExamContext);
            }
        }

        /// <summary>
        /// Tracks the shown question for the menu handlers and sets the collect item's text from
        /// its Collected flag.
        /// </summary>
        private void UcOperation1_QuestionChanged(object sender, QuestionEventArgs args)
        {
            CurrentQuestion = args.Question;
            MenuItemCollected.Text = args.Question.Collected ? "取消收藏(&C)" : "收藏试题(&C)";
        }

        /// <summary>
        /// Stores the type and its button, then refreshes question numbers across every operation
        /// type, not just the selected one. For an operation type it shows the first question of
        /// that type, or null when the type has none, and stores the result in CurrentQuestion. The
        /// menu is enabled only for operation types.
        /// </summary>
        private void UcOperation1_QuestionTypeChange(object sender, QuestionTypeEventArgs args)
        {
            CurrentQuestionType = args.QuestionType;
            CurrentQuestionTypeButton = args.Button;
            this.ucOperation1.InitQuestionNos(ExamContext.Questions.Where(o => o.Key.IsOperationType).SelectMany(o => o.Value));
            if (args.QuestionType.IsOperationType)
                this.ucOperation1.ShowQuestion(CurrentQuestion = this.ExamContext.Questions.TryGetValue(args.QuestionType, out var typeQuestions) ? typeQuestions.FirstOrDefault() : null);
            this.menuStrip.Enabled = CurrentQuestionType.IsOperationType;
        }

        /// <summary>
        /// Hides this form while the modal ChoiceFrm runs for the current type. Afterwards it sets
        /// Step to 1 so the paper can be submitted and shows the form again. Because Step was just
        /// set to 1, the check below reduces to Normal mode.
        /// </summary>
        private void UcOperation1_StartExam(object sender, QuestionTypeEventArgs args)
        {
            //获取当然题类型的选择题题量
            ChoiceFrm choice = new ChoiceFrm(this.ExamContext,CurrentQuestionType);
            this.Hide();
            choice.ShowDialog();
            //允许提交试卷了.
            this.ExamContext.Step = 1;
            this.Show();
            if (ExamContext.ExamMode == ExamMode.Normal && ExamContext.Step > 0)
            {
                this.ucOperation1.SetEnterChoice(false);
            }
        }
        /// <summary>
        /// Turns on score display in the context before opening the grade form with it.
        /// </summary>
        private void MenuGrade_Click(object sender, EventArgs e)
        {
            this.ExamContext.ShowScore = true;
            //展示评分界面
            FrmGrade grade = new FrmGrade(this.ExamContext, 100);
            grade.ShowTopDialog();
        }

        /// <summary>
        /// Closing only hides the form while the status is Begin, and always in Normal mode; only a
        /// non-Normal session outside Begin actually closes.
        /// </summary>
        private void ExamForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.ExamContext.ExamStatus == Wellazo.Exams.ExamStatus.Begin || this.ExamContext.ExamMode == ExamMode.Normal)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// CurrentQuestion must already be set, because its Analyse text is passed straight to the
        /// analysis form.
        /// </summary>
        private void MenuAnalyse_Click(object sender, EventArgs e)
        {
            FrmAnalyse analyForm = new FrmAnalyse(this.CurrentQuestion.Analyse);
            analyForm.ShowTopDialog();
        }

        /// <summary>
        /// Answers go into an "answers" folder under the student directory, created if missing.
        /// Only an operation-type question gets its answer attachment extracted and the folder
        /// opened in the shell. With no current question, the folder is still created but nothing
        /// is extracted.
        /// </summary>
        private void MenuAnswer_Click(object sender, EventArgs e)
        {
            string decompressPath = Path.Combine(StudentExamPath, "answers");
            if (!Directory.Exists(decompressPath))
                Directory.CreateDirectory(decompressPath);
            //这里只有最后面的2种题目才有
            if (this.CurrentQuestion != null && this.CurrentQuestion.QuestionType.IsOperationType)
            {
                ExamHelper.ExtractZip(this.CurrentQuestion.AnswerAttach, decompressPath);
                System.Diagnostics.Process.Start(decompressPath);
            }
        }

        /// <summary>
        /// Toggles the current question's collected flag and mirrors it in the menu text using the
        /// same rule as UcOperation1_QuestionChanged; CurrentQuestion must be set.
        /// </summary>
        private void MenuItemCollected_Click(object sender, EventArgs e)
        {
            this.CurrentQuestion.Collected = !this.CurrentQuestion.Collected;
          
            MenuItemCollected.Text = this.CurrentQuestion.Collected ? "取消收藏(&C)" : "收藏试题(&C)";
        }

        /// <summary>
        /// The help page sits in the docs folder under the startup path and is named from the
        /// subject code plus a fixed suffix; if the file is absent, nothing happens.
        /// </summary>
        private void MenuHelp_Click(object sender, EventArgs e)
        {
            string filename = Path.Combine(Application.StartupPath, "docs", Singleton<GlobalVar>.Instance<ClientGlobalVar>().PaperSolution.SubjectCode + "_HELP_NCRE.htm");
            if (File.Exists(filename))
                System.Diagnostics.Process.Start(filename);
        }

        /// <summary>
        /// Tries the local demo file first and plays online only when that returns false.
        /// </summary>
        private void 在线播放PToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!QuestionFileHelper.PlayDemoFile(this.CurrentQuestion)) 
                QuestionFileHelper.PlayOnline(this.CurrentQuestion);
        }

        /// <summary>
        /// Local playback only, with no online fallback.
        /// </summary>
        private void 本地播放DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            QuestionFileHelper.PlayDemoFile(this.CurrentQuestion);
        }

        /// <summary>
        /// Same fallback order as the online play handler: local demo first, then online.
        /// </summary>
        private void MenuPreview_Click(object sender, EventArgs e)
        {
            if (!QuestionFileHelper.PlayDemoFile(CurrentQuestion))
                QuestionFileHelper.PlayOnline(CurrentQuestion);
        }
    }
}
