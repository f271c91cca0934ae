using System;
using System.IO;
using System.Windows.Forms;
using OE.Common;

namespace OE
{
    static class Program
    {
        /// <summary>
        /// oe.exe &lt;考生文件夹&gt;：读写该文件夹下的 OEFile.data；不带参数时用示范环境的目录（程序目录，带有随程序的 OEFile.data）
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Only the first argument is read. Without one, the folder named in InitInfo is used.
            InitInfo.StudentPath = args.Length > 0 ? args[0] : InitInfo.Config_StudentPath;
            InitInfo.OEDataPath = Path.Combine(InitInfo.StudentPath, InitInfo.OEDataFile);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainUI());
        }

        /// <summary>
        /// 转大写，null 得 ""
        /// </summary>
        public static string _ToUpper(string str)
        {
            // ToUpper uses the current culture, so the result can differ by locale (for example
            // the Turkish i).
            return (str ?? "").ToUpper();
        }
    }
}
