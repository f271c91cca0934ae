using System;
using System.IO;
using System.Windows.Forms;
using IE.Utils;

namespace IE
{
    static class Program
    {
        /// <summary>
        /// ie.exe &lt;网站目录&gt; &lt;试题目录&gt;：浏览网站目录中的网页，操作结果写入试题目录下的 IEFile.data
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Without arguments both folders are the start-up folder.
            string websiteFolder = args.Length > 0 ? args[0] : Application.StartupPath;
            string questionFolder = args.Length > 1 ? args[1] : Application.StartupPath;
            // Set before the main window is built, since its constructor already loads favorites.
            IEConst.IESimultFullPathFile = Path.Combine(questionFolder, IEConst.IESimultFileName);

            Application.EnableVisualStyles();
            // Must be called before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new IEMainUI(websiteFolder));
        }
    }
}
