/*
 * Starts the WPF client and forces it to end on exit. Start-up optionally enforces a single
 * instance, deletes dated folders other than today's, picks the exam server endpoint, and runs the
 * login initializer with the shared global-variable singleton. If login fails or anything throws,
 * the application shuts down.
 */
using Wellazo.DesignPatterns;
using Wellazo.Diagnostics;
using Wellazo.Diagnostics.Loggers;
using Wellazo.Exams.Dratetra;
using Wellazo.Dratetra.Exam.Configuration;
using Wellazo.Dratetra.Exams;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.Clients.Properties;
using Wellazo.Dratetra.Exams.Clients.UI.Forms;
using Wellazo.Dratetra.Exams.UI;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using AppConfiguration = System.Configuration;

namespace Wellazo.Dratetra.ExamClient
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : System.Windows.Application
    {
        public static ClientGlobalVar GlobalVar = null;
        /// <summary>
        /// The exam server chosen at start-up; LoginWindow opens the question bank with it.
        /// </summary>
        public static IPEndPoint ServerEndPoint { get; private set; }
        /// <summary>
        /// Created once when the type initializes, with null passed for both factory arguments.
        /// </summary>
        public static ILogger Logger { get; private set; } = new LoggerFactory().Create(null, null);

        public App()
        { }

        private void app_Startup(object sender, StartupEventArgs e)
        {
            try
            {

                #region singleton.
                var me = System.Diagnostics.Process.GetCurrentProcess();
                // The single-instance check runs only when the SingletonMode setting is true.
                if (Settings.Default.SingletonMode) ProcessHelper.RunSingleInstance(me, ec =>
                 {
                 });
                #endregion


                var strWorkPath = AppDomain.CurrentDomain.BaseDirectory;
                // The pattern matches ten-character names with dashes in the date positions; each
                // match whose last path segment differs from today's "yyyy-MM-dd" text is deleted
                // recursively.
                Directory.EnumerateDirectories(strWorkPath, "????-??-??").ToList().ForEach(s =>
                {
                    try
                    {
                        var today = DateTime.Now.Date.ToString("yyyy-MM-dd");
                        if (today.CompareTo(s.Split('\\').Last()) != 0) Directory.Delete(s, true);
                    }
                    catch (IOException)
                    {
                        //可能正在刻录光盘，该目录可能被占用。
                    }
                });

                var args = e.Args;
                var setServer = new SetServer();
                setServer.Show();
                setServer.Close();

                System.Net.IPEndPoint ipep = null;

                var configuration = ConfigurationManager.OpenExeConfiguration(AppConfiguration.ConfigurationUserLevel.None);
                var customSection = configuration.GetSection("customConfig") as CustomInfoConfiguration;

                #region 通过启动参数指定启动方式：
                /* 
                 * 启动参数：
                 *  --f: 表示强制使用手工选择。
                 *  
                 * 要么手工输入，要么傻瓜地直接选择。
                 */
                if ((args.Length > 0 && args[0].IndexOf("-f") >= 0) || customSection.Servers.Count != 1)
                {
                    // Repeats until the dialog returns OK; any other result shows the warning and
                    // reopens it.
                    while (true)
                    {
                        var setting = new SetServer();
                        if (setting.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            ipep = new IPEndPoint(setting.ServerIpEndPoint.Address, setting.ServerIpEndPoint.Port);
                            break;
                        }
                        MessageBox.Show("请设置正确的IP地址及端口号");
                    }
                }
                else
                {
                    var il = customSection.Servers.Cast<ServerConfigurationElement>().FirstOrDefault();
                    var url = new Uri("http://" + il.Url);
                    ipep = new IPEndPoint(IPAddress.Parse(url.Host), url.Port);
                }
                #endregion

                // ServerEndPoint is assigned before the initializer runs, so the login path can
                // read it.
                var ir = new Initliazer(ServerEndPoint = ipep);
                // Shutdown does not return early, so the WinForms starter below is still assigned.
                if (!ir.InitliazeLogin(GlobalVar = Singleton<GlobalVar>.Instance<ClientGlobalVar>()))
                    this.Shutdown();

                WinFormStartHelper.WinFormStarter = new ClientWinFormStarter();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                this.Shutdown();
            }
        }
        
        private void app_Exit(object sender, ExitEventArgs e)
        {
            System.Windows.Forms.Application.Exit();
            // The unchecked cast turns 0xFFFFFFFE into exit code -2.
            Environment.Exit(unchecked((int)0xfffffffE));
        }
    }
}
