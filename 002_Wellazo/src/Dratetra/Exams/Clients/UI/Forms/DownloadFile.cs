using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams.Clients.Properties;

namespace Wellazo.Dratetra.Exams.Clients.UI.Forms
{
    /// <summary>
    /// 从考试服务器的文件端口下载题库到程序目录的 db 文件夹，显示进度，下载完自动关闭。
    /// </summary>
    public partial class DownloadFile : Form
    {
        private WebClient Client { get; } = new WebClient();

        /// <summary>
        /// 题库文件名（db 文件夹下）。
        /// </summary>
        private string FileName { get; }

        private string TargetPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", FileName);

        /// <summary>
        /// 先下载到这个文件，完成后再替换题库，下载中断不会留下残缺的题库。
        /// </summary>
        private string TempPath => TargetPath + ".download";

        public DownloadFile(string path)
        {
            InitializeComponent();
            FileName = path;
            lblFile.Text = $"正在下载 {path} ...";
            // Handlers are attached once here, and the single WebClient is disposed with the form,
            // so each instance downloads only once.
            Client.DownloadProgressChanged += Client_DownloadProgressChanged;
            Client.DownloadFileCompleted += Client_DownloadFileCompleted;
        }

        /// <summary>
        /// 题库的地址：http://服务器:文件端口/db/文件名（文件端口为服务器在系统参数中给出的）。
        /// </summary>
        private Uri Address => new Uri($"http://{Settings.Default.SeverHost}:{Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<ClientGlobalVar>().FilePort}/db/{Uri.EscapeDataString(FileName)}");

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The db folder may not exist yet; CreateDirectory does nothing when it already
            // exists.
            Directory.CreateDirectory(Path.GetDirectoryName(TargetPath));
            // Started in OnShown so the window is on screen first; the progress and completion
            // events come back on this UI thread.
            Client.DownloadFileAsync(Address, TempPath);
        }

        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
        }

        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // File.Move cannot overwrite an existing file, so the old database is removed
                // first.
                if (File.Exists(TargetPath))
                    File.Delete(TargetPath);
                File.Move(TempPath, TargetPath);
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The partial download is removed, so the previous database stays in place.
                if (File.Exists(TempPath))
                    File.Delete(TempPath);
                MessageBox.Show("下载题库失败：" + e.Error.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Abort tells the caller the database was not replaced.
                DialogResult = DialogResult.Abort;
            }
            Close();
        }
    }
}
