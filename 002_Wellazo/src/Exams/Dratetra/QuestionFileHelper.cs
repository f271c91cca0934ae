/*
 * Static helpers for the exam client's question screens. They pick question-type icons from the
 * QuestionTypeIcon resources by type number, old code and difficulty, and open demo videos from
 * disk, a server URL or a configured download page. They also reset exam folders, fill a
 * RichTextBox with lettered choices, and look up an executable path for a question type in the
 * Windows registry. The static constructor builds the number-to-registry-key map used by
 * ExeDefaultPath and registers OnlineFileName as QuestionHelper's online file name callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess;
using Microsoft.Win32;
using System.Diagnostics;
using Wellazo.Windows.Text;
using Wellazo.Dratetra.Exams.Clients;
using System.Resources;
using Wellazo.Exams.DataAccess.Contexts;
using System.Net;
using Wellazo.Dratetra.Exams.Clients.Properties;
using System.ComponentModel;
using Wellazo.IO;
using Wellazo.DesignPatterns;

namespace Wellazo.Exams.Dratetra
{
    public static class QuestionFileHelper
    {
        /// <summary>
        /// Set by the static constructor to the QuestionTypeIcon resources of that type's assembly;
        /// the icon methods below read through QuestionTypeIcon.ResourceManager instead.
        /// </summary>
        public static System.Resources.ResourceManager ResourceManager;

        private static VideoConfig _videoConfig { get; set; } = null;

        /// <summary>
        /// 题目编号所指向的文件路径
        /// </summary>
        private static IDictionary<string,string> QuestionNoMapToPath { get; set;}

        /// <summary>
        /// 静态构造
        /// </summary>
        static QuestionFileHelper()
        {
            ResourceManager = new System.Resources.ResourceManager("Wellazo.Exams.Dratetra.QuestionTypeIcon", typeof(QuestionTypeIcon).Assembly);

            // ExeDefaultPath looks keys up both as qt.OldCode and as qt.No.ToString(). Most values
            // are registry subkeys, but "45" is a folder that is combined with the executable
            // name.
            QuestionNoMapToPath = new Dictionary<string, string>()
            {
                 {"14", @"Visual.FoxPro.Application.6\shell\open\command"},
                 {"21", @"VisualBasic.Project\shell\open\command"},
                 {"44", @"VCExpress.Laucher.vcxproj.10.0\shell\open\command"},
                 {"25", @"VCExpress.Laucher.vcxproj.10.0\shell\open\command"},
                 {"70", @"Software\Python\PythonCore\3.5-32\PythonPath"},
                 {"71", @"Software\Python\PythonCore\3.5-32\PythonPath"},
                 {"78", @"Software\Python\PythonCore\3.5-32\PythonPath"},
                 {"6710", @"ksoapp\shell\open\command"},
                 {"6711", @"ksoapp\shell\open\command"},
                 {"6718", @"ksoapp\shell\open\command"},
                 {"1410", @"ksoapp\shell\open\command"},
                 {"1411", @"ksoapp\shell\open\command"},
                 {"1418", @"ksoapp\shell\open\command"},
                 {"45", @"C:\"} //Windows系统
            };
            QuestionHelper.GetOnlineFileNameAction = OnlineFileName;
        }

        /// <summary>
        /// Returns _videoConfig as it stands, which may be null, so callers such as Dowload guard
        /// with ?.
        /// </summary>
        public static VideoConfig VideConfig {
            get
            {
                if (_videoConfig == null)
                {
                    try
                    {
                    }
                    catch (WebException e)
                    {
                        MessageBox.Show("无法连接到视频目录服务器，请检查您的网络情况", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    catch (Exception e)
                    {
                        
                    }
                }
                return _videoConfig;
            }
        }

        public static void Dowload()
        {
            // Finds the exam whose id equals the current subject's name. Nothing happens when the
            // config, the exam or its DownloadUrl is null.
            var exam = VideConfig?.Exams.Where(o => o.id == Singleton<GlobalVar>.Instance<GlobalVar> ().Subject.Name).FirstOrDefault();
           var pUrl = exam?.DownloadUrl;
            if (pUrl != null)
            {
                try
                {
                    System.Diagnostics.Process.Start(pUrl);
                }
                catch (Win32Exception ex)
                {
                    MessageBox.Show("未设置默认浏览器用于打开当前网页。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
        }

        /// <summary>
        /// Returns true whenever the local demo file exists, even if launching it failed and a
        /// player hint was shown; false means no file.
        /// </summary>
        public static bool PlayDemoFile(Question q)
        {
            string fileName = QuestionHelper.DemoFilename(q);
            if (File.Exists(fileName))
            {
                try
                {
                    Process.Start(fileName);
                }
                catch (Win32Exception ex)
                {
                    // Any ".SWF" after the first character (case-insensitive) gives the SWF hint;
                    // every other failure gives the MP4 hint.
                    if (fileName.ToUpper().LastIndexOf(".SWF") > 0)
                    {
                        MessageBox.Show("请安装支持SWF文件的播放器（例如：QQ影音）。", "提示", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                    else
                        MessageBox.Show("请安装支持MP4文件的播放器（例如：QQ影音）。", "提示", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string OnlineFileName(Question q)
        {
            try
            {
                Wellazo.Dratetra.Exams.Clients.ClientGlobalVar clientVar = Singleton<GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>();
                return $"http://{Settings.Default.SeverHost}:{clientVar.FilePort}/videos/{clientVar.QuestionBank.Name}/{q.Subject.Name}/{q.SourceNo}";
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public static void PlayOnline(Question q)
        {
            string pOnLineFile = OnlineFileName(q);
            if (pOnLineFile == null)
                MessageBox.Show("未找到当前试题下的演示文件，请确定网络是否正常？", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                Process.Start(pOnLineFile);
        }

        /// <summary>
        /// Lookup order: with noattach, only the OldCode resource is used. Otherwise the resource
        /// named by No wins, then subject-dependent types, then the grouped old codes, then
        /// 70/71/78, then "p"+Difficulty. A missing resource casts to a null Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Query(QuestionType qt, bool over = false, bool noattach = false)
        {
            if (noattach)
            {
                return (System.Drawing.Bitmap)QuestionTypeIcon.ResourceManager.GetObject(qt.OldCode);
            }
            else
            {
                object obj = QuestionTypeIcon.ResourceManager.GetObject(qt.No.ToString());

                if (obj != null)
                    return (System.Drawing.Bitmap)obj;
                //若为英语听力视频
                if (qt.DifferentBySubjet)
                {
                    obj = QuestionTypeIcon.ResourceManager.GetObject(qt.OldCode);
                    if (obj != null)
                        return (System.Drawing.Bitmap)obj;
                    // Passing over selects the three-parameter GetIcon overload.
                    return qt.GetIcon(IconMode.Small, over);
                }
                if (qt.OldCode == "25" || qt.OldCode == "28" || qt.OldCode == "21" || qt.OldCode == "14" || qt.OldCode == "45")
                {
                    // For example, OldCode "14" at difficulty 2 with no resource named by its No
                    // gives "25_2".
                    obj = QuestionTypeIcon.ResourceManager.GetObject("25_" + qt.Difficulty);
                    return (System.Drawing.Bitmap)obj;

                }
                if (qt.OldCode == "70")
                    return (System.Drawing.Bitmap)(QuestionTypeIcon.ResourceManager.GetObject("25_1"));
                if (qt.OldCode == "71")
                    return (System.Drawing.Bitmap)(QuestionTypeIcon.ResourceManager.GetObject("25_2"));
                if (qt.OldCode == "78")
                    return (System.Drawing.Bitmap)(QuestionTypeIcon.ResourceManager.GetObject("25_3"));
                obj = QuestionTypeIcon.ResourceManager.GetObject("p" + qt.Difficulty);
                return (System.Drawing.Bitmap)obj;
            }
        }

        //删除目录下所有文件夹，不考虑方法是否权限
        public static void DeleteFileByDirectory(DirectoryInfo info)
        {
            // The callback receives each file and exception and does nothing with them.
            info.DeleteForce((fileInfo, exception) => { });
        }

        /// <summary>
        /// Clears the folder when it exists and then creates it; CreateDirectory does nothing if it
        /// is still there. Win32Exception is swallowed, while other exceptions propagate.
        /// </summary>
        public static void InitExamFolder(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    DeleteFileByDirectory(new DirectoryInfo(path));
                }
                Directory.CreateDirectory(path);
            }
            catch (Win32Exception e)
            {
                
            }
        }

        /// <summary>
        /// Types listed in the table win. With over, "_" is appended to the name, so No 70 gives
        /// "25_1_". Subject-dependent types try "_"+OldCode+"_s" and then OldCode+"_s". The grouped
        /// old codes use "25_"+Difficulty+"_s", and all others use "p"+Difficulty+"_s".
        /// </summary>
        public static System.Drawing.Bitmap GetIcon(this QuestionType qt, IconMode mode, bool over = false)
        {
            // The table is rebuilt on every call and is keyed by qt.No, not by OldCode.
            IDictionary<int,string> dics= new Dictionary<int,string>(){
                {1101,"p_fill"},
                {1102,"31"},
                {70,"25_1"},
                {71,"25_2"},
                {78,"25_3"},
                {1410,"1410"},
                {1411,"1411"},
                {1418,"1418"}
            };
            if (dics.ContainsKey(qt.No))
            {
                return  (System.Drawing.Bitmap)(QuestionTypeIcon.ResourceManager.GetObject(over?(dics[qt.No]+"_"): dics[qt.No]));
            }else if(qt.DifferentBySubjet)
            {
                var v= QuestionTypeIcon.ResourceManager.GetObject("_" + qt.OldCode + "_s");
                if (v == null)
                    return (System.Drawing.Bitmap)(QuestionTypeIcon.ResourceManager.GetObject(qt.OldCode + "_s"));
                return (System.Drawing.Bitmap)v;
            }
            else if (qt.OldCode == "25" || qt.OldCode == "28" || qt.OldCode == "21" || qt.OldCode == "14" || qt.OldCode == "45")
            {
                 var obj = QuestionTypeIcon.ResourceManager.GetObject("25_" + qt.Difficulty +"_s");
                    return (System.Drawing.Bitmap)obj;
            }
            else
            {
                var obj = QuestionTypeIcon.ResourceManager.GetObject("p"+qt.Difficulty +"_s");
                return (System.Drawing.Bitmap)obj;

            }
        }

        /// <summary>
        /// Runs only for old code "01". Each item is appended as letter plus "、", then its RTF
        /// content, then a line break, all in one colour.
        /// </summary>
        public static void BuildChoiceItemRichTextBox(Question q, RichTextBox rich, RichTextBox richTemp)
        {
            if (q.QuestionType.OldCode == "01")
            {
                ChoiceItem items = ChoiceItem.ParseFrom(q.SourceAttach);

                string text = "";
                char chr = 'A';
                int i = 0;
                foreach (var item in items.Items)
                {
                    // Answer is parsed as an integer and compared with 1<<i, so "4" colours the
                    // third choice (C) blue. A value with several bits set matches no item, and a
                    // non-numeric answer makes int.Parse throw.
                    var color = int.Parse(q.Answer)==1<<(i++) ? System.Drawing.Color.Blue : System.Drawing.Color.Black;
                    text = $"{chr++}、";

                    RichTextHelper.AppendString(RichTextHelper.AppendRtf(RichTextHelper.AppendString(rich, text, color,
                        richTemp), item.Content, richTemp,color), "\r\n", color, richTemp);
                }
            }
        }

        /// <summary>
        /// A call with only a mode binds here rather than to the overload with optional over, since
        /// C# prefers the candidate that needs no default arguments. This overload uses only
        /// "_"-prefixed "_s" names and has no further fallback.
        /// </summary>
        public static System.Drawing.Bitmap GetIcon(this QuestionType qt, IconMode mode)
        {
            object obj = QuestionTypeIcon.ResourceManager.GetObject(qt.No.ToString());

            if (obj != null)
                return (System.Drawing.Bitmap)obj;
            if (qt.DifferentBySubjet)
            {
                obj = QuestionTypeIcon.ResourceManager.GetObject("_" + qt.OldCode + "_s");
                return (System.Drawing.Bitmap)obj;

            }

            if (qt.OldCode == "25" || qt.OldCode == "28" || qt.OldCode == "21" || qt.OldCode == "14" || qt.OldCode == "45")
            {
                obj = QuestionTypeIcon.ResourceManager.GetObject("_25_" + qt.Difficulty + "_s");
                return (System.Drawing.Bitmap)obj;

            }
            obj = QuestionTypeIcon.ResourceManager.GetObject("_p" + qt.Difficulty + "_s");
            return (System.Drawing.Bitmap)obj;
        }

        /// <summary>
        /// Checks in order: old codes 44/25 through a CurrentUser install key; 70/71/78 through a
        /// CurrentUser path list; then types whose No is in the map. It returns null when none
        /// apply, and qt.ExeFileName when a registry key is absent.
        /// </summary>
        public static string ExeDefaultPath(QuestionType qt)
        {
            if (qt.OldCode == "44" || qt.OldCode == "25")
            {
                RegistryKey rkLocalMachine = Registry.CurrentUser;
                RegistryKey rk = rkLocalMachine.OpenSubKey(@"Software\Microsoft\VCExpress\10.0_Config");
                if (rk != null)
                {
                    return Path.Combine(rk.GetValue("InstallDir").ToString(), "vcexpress.exe");
                }else
                    return qt.ExeFileName;
            }
            if (qt.OldCode == "70" || qt.OldCode == "71"||qt.OldCode=="78" )
            {
                RegistryKey rkLocalMachine = Registry.CurrentUser;
                string key = QuestionNoMapToPath[qt.OldCode];
                RegistryKey rk = rkLocalMachine.OpenSubKey(key);
                if (rk != null)
                {
                    string values= rk.GetValue(null).ToString();
                    if (string.IsNullOrEmpty(values))
                        return "";
                    // Returns the first semicolon entry containing "lib" in any case plus
                    // idlelib\idle.pyw. "C:\X\DLLs;C:\X\Lib" gives C:\X\Lib\idlelib\idle.pyw, and
                    // an empty value or no match gives "".
                    var paths = values.Split(';');
                    foreach (var path in paths)
                    {
                        if (path.IndexOf("lib", StringComparison.CurrentCultureIgnoreCase) < 0)
                        {
                            continue;
                        }
                        return Path.Combine(path, @"idlelib\idle.pyw");
                    }
                    return "";
                    
                }
                else
                    return qt.ExeFileName;
            }
            if (QuestionNoMapToPath.ContainsKey(qt.No.ToString()))
            {
                string v = QuestionNoMapToPath[qt.No.ToString()];
                // OldCode "25" already returned above, so only "45" reaches the Path.Combine
                // branch.
                if (qt.OldCode != "45" && qt.OldCode != "25")
                {
                    string key = QuestionNoMapToPath[qt.No.ToString()];
                    RegistryKey rkLocalMachine = Registry.ClassesRoot;
                    RegistryKey rk = rkLocalMachine.OpenSubKey(key);
                    if (rk != null)
                    {
                        string text = rk.GetValue(null).ToString();
                        // Parses the open-command default value: without quotes the whole text is
                        // returned, and text before a later quote is returned trimmed. A leading
                        // quote gives what lies between the first two quotes, so "\"C:\A\b.exe\"
                        // \"%1\"" gives C:\A\b.exe.
                        int value = text.IndexOf("\"");
                        if (value < 0)
                            return text;
                        int last = text.IndexOf("\"", value + 1);
                        return value > 0 ? text.Substring(0, value).Trim() : text.Substring(1, last - 1);
                    }
                    else
                        return qt.ExeFileName;
                }
                else
                {
                    return Path.Combine(v, qt.ExeFileName);
                }
            }
            return null;
        }
    }
}
