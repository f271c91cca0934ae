/*
 * Full-screen sign-in window that lets the user choose practice or formal exam, logs in through
 * the shared communication helper and opens the question bank for the chosen batch. The mode
 * buttons set IsExcise and show the sign-in panel, or, for practice without sign-in, log in
 * anonymously; either login stores its batches in ExamBatchs. LoadQuestionBank turns those batches
 * into question bank entries, picks one, loads or downloads its database into the shared
 * ClientGlobalVar, then opens either the practice Main window or a hidden formal-exam form. The
 * practice window raises OnStartExam, which the static handler answers by extracting questions and
 * opening an exam form owned by the static MainWindow. Closing this window ends the application
 * unless shownext was set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo;
using Wellazo.Exams.Handlers;
using System.Windows;
using Wellazo.Exams.Dratetra;
using Wellazo.Dratetra.Exams.Clients.Properties;
using Wellazo.Exams;
using Exam.Repository;
using Wellazo.Wpf;
using Wellazo.Dratetra.Exams.Clients.UI.Forms;
using Wellazo.Dratetra.Exams.Communications;
using Wellazo.Dratetra.Exam.Configuration;
using Wellazo.Dratetra.Exams.Clients.Configuration;
using Wellazo.Dratetra.Exams.Communications.V2Protocols;
using Wellazo.Dratetra.Exams.Communications.Models;
using Wellazo.Dratetra.Exams;
using System.Windows.Controls;
using Wellazo.Exams.DataAccess.CommandModels;
using System.Threading;
using System.IO;
using System.Data.Entity;
using Wellazo.Exams.DataAccess.Domain;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.DesignPatterns;
using Exam.Core;
using Wellazo.Windows;
using System.Runtime.InteropServices;
using Wellazo.Windows.ChoiceItem;
using Wellazo.Exams.Clients.Configuration;
using Wellazo.Configuration;
using Wellazo.Text;

namespace Wellazo.Dratetra.ExamClient
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : Window
    {
        /// <summary>
        /// Static so that the static Main_OnStartExam handler can use the practice Main window as
        /// the owner of the exam form it opens; it is assigned just before that handler is
        /// subscribed.
        /// </summary>
        static Window MainWindow;
        /// <summary>
        /// Shared global state: the question bank, student, database context, system parameters and
        /// exam context are read and written through this instance.
        /// </summary>
        ClientGlobalVar ClientGlobalVar = Singleton<GlobalVar>.Instance<ClientGlobalVar>();

        Int32 DelaySeconds = 0;
        System.Threading.Timer timer = new Timer(o =>
        {
          
        });

        /// <summary>
        /// Set to true just before moving on to the next window, so that LoginWindow_Closed does
        /// not shut the application down when this window closes.
        /// </summary>
        bool shownext = false;
        /// <summary>
        /// Starts as practice mode; btnExam_Click sets it to false and btnExcise_Click sets it back
        /// to true, and it is passed to the server login.
        /// </summary>
        private bool IsExcise = true;//是否是参加练习

        public LoginWindow()
        {
            InitializeComponent();

            // The window is sized to the primary screen's working area with no border, so it fills
            // the screen without covering the taskbar.
            YearVersion.Text = Wellazo.Dratetra.Exams.Clients.Properties.Settings.Default.Version;
            this.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            this.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
            this.BorderThickness = new Thickness(0);

            //读取配置文件，获取考试的标题
            lblCaption.Content = ConfigurationManager.GetSection<CustomInfoConfiguration>(null)?.Title ?? "启明计算机等级考试系统";
            // The closed handler decides whether closing this window ends the program, depending
            // on shownext.
            Closed += LoginWindow_Closed;
            this.Loaded += LoginWindow_Loaded;
        }

        private void LoginWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // When this flag is not set, the mode choice is skipped and the exam sign-in panel is
            // shown straight away.
            if(!ClientGlobalVar.SystemParamterPackage.ExciseFunction.HasFlag(ExciseFunction.UsePractice))
            {
                // Calling the exam button handler also sets IsExcise to false, so the later
                // sign-in takes the formal exam branch of LoadQuestionBank.
                btnExam_Click(this, e);
            }
        }

        private void LoginWindow_Closed(object sender, EventArgs e)
        {
            // Reached when the user closes the window without a question bank having been opened,
            // so the application is shut down with exit code 0.
            if (!shownext)
            {
                App.Current.Shutdown(0);
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Batches returned by the last login, one per available exam subject; null when the login
        /// call returns null.
        /// </summary>
        List<LoginResponsePackage.LoginResponseResult> ExamBatchs { get; set; }

        private void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            // Student number and name are trimmed before being sent; IsExcise tells the server
            // whether this is a practice or a formal sign-in.
            ExamBatchs = App.GlobalVar.CommunicationHelper.Login(txtNo.Text.Trim(), txtName.Text.Trim(), IsExcise);

            // Stored before the result is checked, so the shared state can create a fresh login
            // window whatever the outcome of this attempt.
            App.GlobalVar.ShowLoginWindowAction = () => new LoginWindow();

            // A null result ends the click here with no message, while an empty list tells the
            // user that there is no exam.
            if (ExamBatchs == null) return;
            if (ExamBatchs?.Count == 0)
            {
                MessageBox.Show("当前没有考试。");
                return;
            }
            else
            {
                //登录界面和选择界面隐藏
                spLogin.Visibility = System.Windows.Visibility.Hidden;
                spMode.Visibility = System.Windows.Visibility.Hidden;

                LoadQuestionBank();
            }

        }

        /// <summary>
        /// Builds one QuestionBankInfo per batch and picks one: with a single batch it is used
        /// directly, with several (say three) the ChoiceQuestionBank dialog lets the user choose,
        /// and with none, or when the dialog returns null, the program exits with code 2.
        /// </summary>
        private void LoadQuestionBank()
        {

            //读取题库
            var bankInfos = ExamBatchs.Select(o => new QuestionBankInfo
            {
                BatchNo = o.BatchNo,
                ExamId = o.ExamId,
                DemoFileBasePath = o.HasDemoFile,
                Name = o.Subject,
                Id = o.SubjectId,
                Path = o.QuestionBankFileName,
            }).ToList();

            var bankInfo = bankInfos.Count == 1 ? bankInfos.FirstOrDefault() :
                bankInfos.Count > 1 ? ChoiceQuestionBank.Show(bankInfos) : null;

            if (bankInfo != null)
            {
                ///读取题库，并替换设置要使用的文件。
                var bankFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", bankInfo.Path);
                // The bank file lives in the db folder under the application directory; if it is
                // missing or cannot be opened with the bank password, the download dialog fetches
                // it and opening is tried once more.
                var initliazer = new Initliazer(App.ServerEndPoint);

                if (!File.Exists(bankFilePath) || !initliazer.InitliazeDbContext(bankInfo.Path, bankInfo.Password, ClientGlobalVar))
                {
                    var downloadForm = new DownloadFile(bankInfo.Path);
                    downloadForm.ShowDialog();

                    initliazer.InitliazeDbContext(bankInfo.Path, bankInfo.Password,  ClientGlobalVar);
                }

                // The first solution's SubjectCode must be a numeric string, because int.Parse
                // throws on null or on other text; it selects the question number path before the
                // context is handed to ExamHelper.
                if (ClientGlobalVar.DbContext != null)
                {
                    var subjectName = ClientGlobalVar.DbContext.Solutions.FirstOrDefault()?.SubjectCode;

                    ExamHelper.SetUseQuestionNoPath(SubjectTypeHelper.Parse(int.Parse(subjectName)));
                    ExamHelper.SetQuestionBankContext(ClientGlobalVar.DbContext);
                }


                var initliazeWindow = new InitliazeWindow();

                // Set before switching windows so that closing this window does not shut down the
                // application.
                shownext = true;
                WindowHelper.ShowNext(this, initliazeWindow, dispatchNextWindowMethod: DispatchNextWindowMethod.Sync);
               
                ClientGlobalVar.QuestionBank = bankInfo;

                if (IsExcise)
                {
                    // Practice branch: the QR code setting comes from the system parameters and is
                    // passed on to the practice Main window.
                    ClientGlobalVar.ShowQRCode = ClientGlobalVar.SystemParamterPackage.ShowQCR;

                    var main = new Wellazo.Dratetra.Exams.UI.Windows.Main(ClientGlobalVar.DbContext, "(版本号:" + Wellazo.Dratetra.Exams.Clients.Properties.Settings.Default.Version + ")"
                        , bankInfo.Name
                        , null
                        , Wellazo.Dratetra.Exams.UI.Windows.WorkMode.Exercise)
                    { ShowQCRImage = ClientGlobalVar.ShowQRCode };

                    MainWindow = main;

                    main.OnStartExam += Main_OnStartExam;

                    Wellazo.Dratetra.Exams.UI.UserControls.ChapterExcise.InitliazeKnowledgeForm(ClientGlobalVar.DbContext,
                        ClientGlobalVar.QuestionTypeScores.Keys.ToArray(),
                         ClientGlobalVar.PaperSolution);

                    // With sign-in required for practice, earlier practice scores are fetched from
                    // the server and written into the local bank, and the student keeps the name
                    // and number as typed, untrimmed; otherwise an empty student is used.
                    if (ClientGlobalVar.SystemParamterPackage.LoginExcise == true)
                    {
                        //读取练习记录
                        var excise = ClientGlobalVar.WebApiCommu.GetExciseScore(bankInfo.ExamId, bankInfo.Id);
                        UpdateExciseRecord(ClientGlobalVar.DbContext, excise);

                        ClientGlobalVar.Student = new Student
                        {
                            Name = txtName.Text,
                            ExamNo = txtNo.Text,
                            CurrentExamId = bankInfo.ExamId,
                        };
                    }
                    else
                        ClientGlobalVar.Student = new Student
                        {
                        };

                    WindowHelper.ShowNext(this, main, dispatchNextWindowMethod: DispatchNextWindowMethod.Sync);
                }
                else
                {
                    // Formal exam branch: the student carries the batch number plus the trimmed
                    // number and name, and the hidden FrmLogin replaces this window because
                    // closeCurrent is true.
                    ClientGlobalVar.Student = new Student
                    {
                        BatchNo = bankInfo.BatchNo,
                        ExamNo = txtNo.Text.Trim(),
                        Name = txtName.Text.Trim(),
                        CurrentExamId = bankInfo.ExamId,
                    };


                    var login = new Wellazo.Exams.Dratetra.FrmLogin(ClientGlobalVar.PaperSolution)
                    {
                        Visible = false,//这个窗口只是用来执行登录考试的次数
                    };
                    WindowHelper.ShowNext(this, login, closeCurrent: true, dispatchNextWindowMethod: DispatchNextWindowMethod.Sync);

                }
            }
            else
            {
                System.Environment.Exit(2);
            }
        }

        private void btnExcise_Click(object sender, RoutedEventArgs e)
        {
            IsExcise = true;
            spMode.Visibility = Visibility.Hidden;
            if (!ClientGlobalVar.SystemParamterPackage.LoginExcise)
            {
                ExamBatchs = App.GlobalVar.CommunicationHelper.Login(null, null, IsExcise);
                if (ExamBatchs == null)
                {
                    MessageBox.Show("无法连接服务器,请检查网络后再重新运行程序。");
                    return;
                }
                else
                    LoadQuestionBank();
            }
            else
                spLogin.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Writes server practice results into the local bank. Records with no question type become
        /// new ExamHistory rows. Records with ItemsScore are split on ";" and "=" into question id
        /// and score pairs, and each pair whose id parses as a Guid and whose score parses as a
        /// decimal sets GradeScore on the matching question. A record with both a null type and an
        /// ItemsScore is handled by both loops.
        /// </summary>
        private void UpdateExciseRecord(ExamDbContext dbContext, ExciseScore[] excise)
        {
            var noType = excise.Where(o => o.QuestionTypeId == null).ToList();
            foreach (var ex in noType)
            {
                dbContext.ExamHistory.Add(new Wellazo.Exams.DataAccess.ExamHistory
                {
                    VirtualExam = false,
                    LastScore = ex.Score,
                    SetNo = ex.SetNo,
                    TotalScore = ex.Score,
                    Id = Guid.NewGuid(),
                    LastExamTime = ex.ExamTime,
                    ExamTimes = ex.ExamTimes,
                });
            }

            var hasType = excise.Where(o => o.ItemsScore != null);
            foreach (var ex in hasType)
            {
                var scores = ex.ItemsScore.SplitKeyValuePairs(";", "=");
                foreach (var score in scores)
                {
                    Guid questionId;
                    decimal value;
                    if (Guid.TryParse(score.Key, out questionId) &&
                        decimal.TryParse(score.Value, out value))
                    {
                        var question = dbContext.Questions.Where(o => o.Id == questionId).FirstOrDefault();
                        // Pairs naming a question that is not in this bank are skipped.
                        if (question != null)
                        {
                            dbContext.Questions.Where(o=>o.Id == questionId)
                                .FirstOrDefault()
                                .GradeScore = value;
                        }
                    }
                }
            }

            // All added history rows and score changes are saved in one call at the end.
            dbContext.SaveChanges();
        }


        private static void Examcontent_AfterCommitPaper(object sender, EventArgs<Wellazo.Exams.ExamContext> e)
        {
        }


        /// <summary>
        /// Disposes the communication helper and the database context; the finally block exits with
        /// code 0 even if disposing throws.
        /// </summary>
        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            try
            {
                Singleton<GlobalVar>.Instance<ClientGlobalVar>().CommunicationHelper.Dispose();


                Singleton<GlobalVar>.Instance<ClientGlobalVar>().DbContext?.Dispose();
            }
            finally
            {
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Static handler for the practice window's start request. It builds the extraction
        /// algorithm from every set entry, with question and question type eagerly loaded, and from
        /// the first paper solution (First throws if there is none), then starts a formal, untimed
        /// exam for the chosen set.
        /// </summary>
        private static void Main_OnStartExam(object sender, SetNoEventArgs e)
        {
            ClientGlobalVar globalVar = Singleton<GlobalVar>.Instance<ClientGlobalVar>();
            var setno = e.SetNo;

            var algorithm = new ExtractQuestionAlgorithm
            {
                SetInfos = globalVar.DbContext.SetInfos.Include(o => o.Question.QuestionType).ToList(),
                PaperSolution = globalVar.DbContext.Solutions.First(),
                MaxSetNo = globalVar.MaxSetNo,
                QuestionTypeQuestionCount = globalVar.QuestionTypeQuestionCount,
            };

            var context = new Wellazo.Dratetra.Exams.Clients.ExamContext
            {
                SetNo = setno,
                PaperSolution = algorithm.PaperSolution,
                QuestionBank = Singleton<GlobalVar>.Instance<ClientGlobalVar>().QuestionBank,
                ExamStudent = Singleton<GlobalVar>.Instance<ClientGlobalVar>().Student,
                ExamMode = ExamMode.Formal,
                IsTimeLimited = false
            };

            // The new context is published globally before the paper is initialised; the extracted
            // questions are assigned after InitliazePaper and before StartExam.
            Singleton<GlobalVar>.Instance<ClientGlobalVar>().ExamContext = context;
            context.AfterCommitPaper += Examcontent_AfterCommitPaper;
            context.InitliazePaper(noShuffleOptions: false, localUnAnsweredQuestion: true);
            var questions = context.Questions = algorithm.Extract(setno);
            context.StartExam();

            // Papers with no attachment question types use the form without attachments; any other
            // paper needs the general exam form.
            if (algorithm.PaperSolution.WithAttachmentQuestionType.Count() == 0)
            {
                var frmQuestion = new Wellazo.Exams.Dratetra.UI.Forms.FrmQuestionWithoutAttachment(questions, context, true, null);
                WindowHelper.ShowNext(MainWindow, frmQuestion, false, DispatchNextWindowMethod.Sync);
            }
            else
            {
                //必须使用ClientExam程序
                var frmQuestion = new Wellazo.Exams.Dratetra.GeneralExamForm(algorithm.PaperSolution, context);
                WindowHelper.ShowNext(MainWindow, frmQuestion, false, DispatchNextWindowMethod.Sync);

            }

        }

        /// <summary>
        /// Switches to formal exam mode and shows the sign-in panel; the login itself happens in
        /// BtnLogin_Click.
        /// </summary>
        private void btnExam_Click(object sender, RoutedEventArgs e)
        {
            IsExcise = false;
            spMode.Visibility = Visibility.Hidden;
            spLogin.Visibility = Visibility.Visible;
        }
    }
}
