using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Wellazo.Exams.UI.Forms
{
    /// <summary>
    /// 评分前检查考生文件夹里仍被打开（占用）的文件。
    /// </summary>
    public class FileChecker
    {
        /// <summary>
        /// 考生文件夹。
        /// </summary>
        public string StudentPath { get; set; }

        /// <summary>
        /// 列出 <paramref name="path"/> 下无法独占打开的文件，值为窗口标题含该文件名的进程（找不到时为 null）。
        /// </summary>
        public IDictionary<string, Process> CheckFile(string path)
        {
            // Keys are full paths, and each file appears once.
            var locks = new Dictionary<string, Process>();
            // A missing folder gives an empty result, not an error.
            if (!Directory.Exists(path))
                return locks;
            // Includes files in every subfolder.
            foreach (var file in Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories))
            {
                try
                {
                    // Read-write with no sharing throws IOException while any other handle holds
                    // the file open.
                    using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                    }
                }
                catch (IOException)
                {
                    var name = Path.GetFileName(file);
                    // Takes the first process whose window title contains the bare file name, or
                    // null if none does.
                    locks.Add(file, Process.GetProcesses().FirstOrDefault(p => WindowTitle(p).Contains(name)));
                }
            }
            return locks;
        }

        private static string WindowTitle(Process process)
        {
            try
            {
                return process.MainWindowTitle ?? "";
            }
            catch
            {
                // 进程已退出或无权读取。
                return "";
            }
        }
    }
}
