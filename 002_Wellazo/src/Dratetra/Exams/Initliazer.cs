/*
 * Runs client start-up in a fixed order. InitliazeLogin runs the updater and waits for it, stores
 * the global state, and then runs the base initialisation followed by communication setup.
 * InitliazeDatabase relies on the GlobalVar stored there, so it must run afterwards. Outside Exam
 * mode it makes sure the question bank file exists locally and opens a copy of it. It then builds
 * the knowledge trees and type scores and checks the scoring environment of every operation
 * question type, downloading the file again whenever opening or loading keeps failing.
 */
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.Clients.UI.Forms;
using System;
using System.Data.Entity;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Dratetra.Exam.Encrypt;

namespace Wellazo.Dratetra.Exams
{
    public class Initliazer : BaseInitliazer, IInitliazer<Wellazo.Exams.Dratetra.GlobalVar>
    {
        /// <summary>
        /// This is assigned in InitliazeLogin, and the database and knowledge-tree steps read it.
        /// </summary>
        public Wellazo.Dratetra.Exams.Clients.ClientGlobalVar GlobalVar { get; set; }

        private IPEndPoint IPEndPoint { get; set; }

        public Initliazer(IPEndPoint iPEndPoint)
        {
            this.IPEndPoint = iPEndPoint;
        }

        public bool InitliazeCommunication(ClientGlobalVar globalVar)
        {
            // The endpoint given to the constructor is passed to the communication helper together
            // with the global state.
            return globalVar.CommunicationHelper.InitliazeCommunication(globalVar, this.IPEndPoint);
        }

        public bool InitliazeDatabase(ClientGlobalVar global)
        {
            // This counts failed loads since the last download.
            int i = 0;
            //下载数据库
            if (global.ExamMode != ExamMode.Exam)
            {
                var questionBankInfo = global.QuestionBank;

                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"db", questionBankInfo.Path);

                if (!File.Exists(path))
                {
                    // Application.Run blocks until the download form closes.
                    Application.Run(new DownloadFile(questionBankInfo.Path));
                }

                while (true)
                {
                    var dbpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"db", questionBankInfo.Path);

                    // The file check comes first, so InitliazeDbContext runs only on an existing
                    // file. Once more than three attempts have failed, the file is downloaded
                    // again and the count starts over.
                    if (i > 3 || !File.Exists(dbpath) || !InitliazeDbContext(questionBankInfo.Path, questionBankInfo.Password, global))
                    {
                        Application.Run(new DownloadFile(questionBankInfo.Path));
                        i = 0;
                    }
                    else
                    {
                        var success = false;
                        try
                        {
                            success = InitliazeKnowledgeTree();

                            // The scoring environment is checked only after the knowledge tree has
                            // loaded. An exception here also counts as a failed attempt.
                            foreach (var questionType in this.GlobalVar.DbContext.Set<QuestionType>().Where(o => o.IsOperationType))
                            {
                                // Create may return null for a type without a scorer, and in that
                                // case the check is skipped.
                                Wellazo.DesignPatterns.Singleton<Wellazo.Exams.Dratetra.Scores.ScoreFactory>.Instance<Wellazo.Exams.Dratetra.Scores.ScoreFactory>()
                                    .Create(questionType)
                                    ?.CheckEnvironment(questionType.No.ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            Program.Logger.WriteLine((ex.InnerException ?? ex).Message);
                            success = false;
                        }

                        if (success)
                            break;
                        // The failed context is disposed before the next attempt reopens the file.
                        // The loop leaves only through a successful load.
                        GlobalVar.DbContext.Dispose();
                        ++i;

                    }

                }


            }

            // This always returns true. In Exam mode nothing is loaded here.
            return true;
        }

        // 初始化知识点树 
        private bool InitliazeKnowledgeTree()
        {
            bool result = true;
            var knowEvent = new AutoResetEvent(false);
            // The work runs on a separate thread while the caller waits on knowEvent. The finally
            // block always signals, so WaitOne returns even after an exception, and result then
            // holds false.
            var knowledgeTree = new Thread(() =>
            {
                try
                {
                    //生成知识点树
                    GlobalVar.KnowledgeTrees = Wellazo.Exams.DataAccess.Knowledge.KnowledgeTree(this.GlobalVar.DbContext, this.GlobalVar.PaperSolution);
                    // Each SolutionQuestionType row is mapped to its own TotalCount.
                    GlobalVar.QuestionTypeQuestionCount = GlobalVar.DbContext.Set<SolutionQuestionType>().ToDictionary(o => o, o => o.TotalCount);

                    ///每种题型的总分
                    GlobalVar.QuestionTypeScores = Wellazo.DesignPatterns.Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>().PaperSolution.SolutionQuestiontypes.GroupBy(o => o.QuestionType).ToDictionary(o => o.Key, k => k.Sum(x => x.Score));
                    LoadKnowledgeFrm();
                }
                catch (Exception exc)
                {
                    Program.Logger.WriteLine((exc.InnerException ?? exc).Message);
                    result = false;
                }
                finally
                {
                    knowEvent.Set();
                }
            });
            knowledgeTree.Start();
            knowEvent.WaitOne();
            return result;
        }

        public bool InitliazeDbContext(String file, String password, ClientGlobalVar global)
        {
            try
            {
                string rawFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"db", @file);
                if (!System.IO.File.Exists(rawFile))
                    return false;
                // The connection opens a .tmp copy, so the downloaded file itself is never held
                // open by SQLite. Each call overwrites the previous copy.
                File.Copy(rawFile, rawFile + ".tmp", true);
                var connectionStringBuilder = new SQLiteConnectionStringBuilder()
                {
                    BinaryGUID = false,
                    DataSource = rawFile + ".tmp"
                };
                var exc = true;
                var db = new ExamDbContext(new SQLiteConnection(connectionStringBuilder.ToString()))
                {
                    UpdateDatabase = false
                };
                try
                {
                    // The count forces a real query, so a missing table or unreadable file fails
                    // here and goes to the cleanup below.
                    var count = db.Solutions.Count();
                    // Only the first solution is used, loaded together with its question types and
                    // subjects.
                    global.PaperSolution = db.Solutions
                               .Include(o => o.SolutionQuestiontypes.Select(x => x.QuestionType))
                               .Include(o => o.SolutionQuestiontypes.Select(x => x.Subject))
                               .FirstOrDefault();
                    global.DbContext = db;
                    global.MaxSetNo = db.MaxSetNo;

                    // For this one subject code, an HttpServer serving ./web is started once, on
                    // the port from settings, if none exists yet.
                    if (global.PaperSolution.SubjectCode == "000003" && Wellazo.DesignPatterns.Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>().WebServer == null)
                        Wellazo.DesignPatterns.Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>().WebServer = new Wellazo.Net.Web.Server.HttpServer("./web", new Wellazo.Dratetra.Exams.Clients.Properties.Settings().VirWebServerPort);

                    try
                    {
                        var any = db.Set<Wellazo.Exams.DataAccess.Version>().Any();
                        QuestionEncryption.Initliaze();
                    }
                    catch (Exception ex)
                    {
                        exc = false;
                    }

                }

                catch (Exception ex)
                {
                    // On failure the context is disposed and SQLite's connection pools are cleared
                    // before returning false. This lets the .tmp copy be released before the next
                    // attempt copies over it.
                    Program.Logger.WriteLine((ex.InnerException ?? ex).Message, "download");
                    db.Dispose();
                    db = null;
                    SQLiteConnection.ClearAllPools();
                    GC.Collect();
                    return false;
                }
                finally
                {


                }
                return true;
            }
            catch (Exception ex)
            {

                Program.Logger.WriteLine((ex.InnerException ?? ex).Message);
                Program.Logger.WriteLine(ex.StackTrace);
                return false;
            }
        }



        /// <summary>
        /// Returns false when update.exe is missing. Otherwise it starts the updater and waits with
        /// no time limit. Errors are shown in a message box and still return true.
        /// </summary>
        private static bool ExecuteUpdate()
        {
            try
            {
                var dir = AppDomain.CurrentDomain.BaseDirectory;
                var exe = Path.Combine(dir, @"update.exe");

                if (!File.Exists(exe)) return false;

                var id = System.Diagnostics.Process.GetCurrentProcess().Id;
                String serverConfig = string.Format("http://{0}:{1}/updatelist", Wellazo.Dratetra.Exams.Clients.Properties.Settings.Default.SeverHost, Wellazo.Dratetra.Exams.Clients.Properties.Settings.Default.FilePort);
                // The doubled braces keep a literal {0} in the client URL for the updater to fill
                // in.
                var clientConfig = string.Format("http://{0}:{1}/clients/{{0}}", Wellazo.Dratetra.Exams.Clients.Properties.Settings.Default.SeverHost, Wellazo.Dratetra.Exams.Clients.Properties.Settings.Default.FilePort);
                var soucre = System.Windows.Forms.Application.ExecutablePath;
                var info = new System.Diagnostics.ProcessStartInfo()
                {
                    Arguments = string.Format("{0} {1} \"{2}\\\"  \"{3}\" {4}", serverConfig, clientConfig, dir, soucre, id),
                    UseShellExecute = false,
                    FileName = exe
                };
                var process = System.Diagnostics.Process.Start(info);
                process.WaitForExit(-1);
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return true;
            }
        }

        public bool InitliazeLogin(ClientGlobalVar globalVar)
        {
            //启动update.exe
            ExecuteUpdate();

            this.GlobalVar = globalVar;
            // Because of short-circuiting, communication is set up only when the base
            // initialisation succeeds.
            return base.Initliaze(globalVar)
                && this.InitliazeCommunication(globalVar);
        }

        private bool LoadKnowledgeFrm()
        {
            // The form is built from the singleton's DbContext rather than this.GlobalVar, and
            // PrevLoad is called on the knowledge-tree thread.
            this.GlobalVar.KnowledgeFrm = new Wellazo.Exams.Dratetra.KnowledgeFrm(Wellazo.DesignPatterns.Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>().DbContext);
            this.GlobalVar.KnowledgeFrm.PrevLoad();
            return true;
        }


    }


}
