/*
 * Opens a question-bank SQLite database for the exam client and puts the loaded data into shared
 * global state. InitliazeDbContext copies the file from the application's db folder to a ".tmp"
 * sibling and opens an ExamDbContext over that copy. It then loads the first solution with its
 * question types and subjects, records counts and the context in the globals, and starts a web
 * server for one subject code, moving a progress window along the way. InitliazeExamDbContext
 * downloads the file first when it is absent or a download is forced. It then calls
 * InitliazeDbContext and offers one re-download when opening fails.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Data.SQLite;
using Wellazo.DesignPatterns;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.Clients.Properties;
using Wellazo.Net.Web.Server;
using System.IO;
using System.Windows.Forms;
using Wellazo.Dratetra.Exams.Clients.UI.Forms;
namespace Wellazo.Exams.Dratetra
{
    internal static class ExamClientHelper
    {
        /// <summary>
        /// Returns null when the file is missing or any step throws, and closes the progress window
        /// on every path. The solution, context and MaxSetNo go to the passed global object, but
        /// question counts go to the singleton's ClientGlobalVar instance.
        /// </summary>
        public static ExamDbContext InitliazeDbContext(string file, string password, Wellazo.Dratetra.Exams.Clients.ClientGlobalVar global)
        {
            Process process = null;
            try
            {
                process = new Process();
                process.Show();
                string path = System.IO.Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "db", file);
                if (!File.Exists (path))
                {
                    process.Close ();
                    return null;
                }
                
                // The context is opened on the ".tmp" copy, overwriting any earlier copy, so the
                // file under db is never the connection's data source.
                File.Copy (path, path + ".tmp", true);
                string param1 = path + ".tmp";
                // With BinaryGUID false, System.Data.SQLite reads and writes GUIDs as text rather
                // than as binary blobs.
                SQLiteConnectionStringBuilder sqliteConnectionString = new SQLiteConnectionStringBuilder (){ BinaryGUID = false, DataSource = param1 };
                ExamDbContext context = new ExamDbContext (new SQLiteConnection (sqliteConnectionString.ToString ()));
                process.SetProcess (10);
                process.Refresh ();
                // Only the first solution is loaded, and each SolutionQuestiontype's QuestionType
                // and Subject are eager-loaded with it.
                global.PaperSolution = context
                    .Solutions
                    .Include (o => o.SolutionQuestiontypes.Select (x => x.QuestionType))
                    .Include (o => o.SolutionQuestiontypes.Select (x => x.Subject))
                    .FirstOrDefault ();

                global.DbContext = context;
                global.MaxSetNo = context.MaxSetNo;
                process.SetProcess (50);
                process.Refresh ();
                // The dictionary's keys are the SolutionQuestionType entities themselves, each
                // mapped to its TotalCount.
                Singleton<GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar> ().QuestionTypeQuestionCount = context
                    .Set<SolutionQuestionType> ()
                    .ToDictionary (o => o, o => o.TotalCount);
                process.SetProcess (90);
                process.Refresh ();
                // The HttpServer serving ./web on the Settings port is created only for subject
                // code "000003" and only when none exists yet, so later loads reuse it.
                if (global.PaperSolution.SubjectCode == "000003" && Singleton<GlobalVar>.Instance<GlobalVar>().WebServer==null)
                    Singleton<GlobalVar> .Instance<GlobalVar>().WebServer = new HttpServer ("./web", new Settings().VirWebServerPort);
                process.SetProcess (100);
                process.Refresh ();
                process.Close ();
                return context;
            }
            catch (Exception)
            {
                if (process != null)
                    process.Close ();
                return null;

            }
        }

        /// <summary>
        /// Application.Run blocks until the download form closes, so opening starts only after the
        /// download attempt. A "No" answer, or a second failed open after re-downloading, returns
        /// null.
        /// </summary>
        public static ExamDbContext InitliazeExamDbContext(QuestionBankInfo sub,bool forceDownn=false)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", sub.Path);
            if (!File.Exists(path) | forceDownn)
            {
                DownloadFile form = new DownloadFile(sub.Path);
                Application.Run(form);
            }
            ExamDbContext dbContext = null;
            dbContext = InitliazeDbContext(sub.Path, sub.Password, Singleton<GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>());
            if (dbContext == null)
            {
                // Asks whether the subject file may be damaged and should be downloaded again.
                if (MessageBox.Show("该科目文件可能已破坏，是否重新下载？", "提示", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DownloadFile form = new DownloadFile(sub.Path);
                    Application.Run(form);
                    dbContext = InitliazeDbContext(sub.Path, sub.Password, Singleton<GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>());
                    if (dbContext == null)
                    {
                        MessageBox.Show("无法正确打开科目文件，请联系管理员，系统将自动退出。", "提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                        return null;
                    }
                }
                else
                    return null;

            }
            return dbContext;
        }
    }
}
