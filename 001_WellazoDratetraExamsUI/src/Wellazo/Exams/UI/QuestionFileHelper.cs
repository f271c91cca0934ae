/*
 * Works out, for a question type, the program that opens its files and the icon to show for it,
 * and prepares exam folders and question display. ExeDefaultPath reads registry entries chosen by
 * the type's OldCode or No, and falls back to the type's ExeFileName when the key is absent. Query
 * and GetIcon pick bitmaps from the QuestionTypeIcon resources by number, code or difficulty, and
 * Query defers to GetIcon for subject-dependent types that have no resource of their own.
 * InitExamFolder clears a folder through DeleteFileByDirectory and then recreates it. The Build
 * methods render a question's choices into a RichTextBox, or its title into an HTML page.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.UI.Forms;
using Wellazo.Exams.Dratetra;
using Wellazo.IO;
using Wellazo.Windows.Text;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ComponentModel;

namespace Wellazo.Exams.UI
{
    public class QuestionFileHelper : IQuestionFileHelper
    {
        /// <summary>
        /// 处理题库默认文件位置
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string ExeDefaultPath(IQuestionType type)
        {
            // type must be a QuestionType, because the as-cast gives null for any other
            // implementation.
            var t = type as QuestionType;
            // Codes 44 and 25 look up the Visual C++ Express settings under HKEY_CURRENT_USER and
            // append vcexpress.exe to their InstallDir value.
            if (t.OldCode == "44" || t.OldCode == "25")
            {
                RegistryKey localMachine = Registry.CurrentUser;
                RegistryKey foSubKeys = localMachine.OpenSubKey(@"Software\Microsoft\VCExpress\10.0_Config");
                if (foSubKeys != null)
                {
                    return System.IO.Path.Combine(foSubKeys.GetValue("InstallDir").ToString(),  "vcexpress.exe");
                }
                else
                {

                    return t.ExeFileName;
                }
            }
            else if (t.OldCode == "70" || t.OldCode == "71"|| t.OldCode == "78")
            {

                // Codes 70, 71 and 78 read the key's default value as a semicolon-separated path
                // list.
                RegistryKey localMachine = Registry.CurrentUser;

                string key = QuestionNoMapToPath[t.OldCode];
                RegistryKey foSubKeys = localMachine.OpenSubKey(key);
                if (foSubKeys != null)
                {
                    string allLibPath =foSubKeys.GetValue(null).ToString();
                    if (string.IsNullOrEmpty(allLibPath)) return "";
                    var arr = allLibPath.Split(';');
                    // The first entry that contains "lib" in any case wins; for example,
                    // C:\Py\Lib;C:\Py\DLLs gives C:\Py\Lib\idlelib\idle.pyw. An empty value, or no
                    // matching entry, gives an empty string.
                    foreach (var item in arr)
                    {
                        if (item.IndexOf("lib", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            return System.IO.Path.Combine(item, "idlelib\\idle.pyw");
                        }
                    }
                    return "";


                }
                else
                {

                    return t.ExeFileName;
                }
            }
            else if (QuestionNoMapToPath.ContainsKey(t.No.ToString()))
            {
                // This branch is matched by the type's numeric No, not OldCode, and reads the
                // default value of an open-command key under HKEY_CLASSES_ROOT.
                string path = QuestionNoMapToPath[t.No.ToString()];
                RegistryKey hkcr = Registry.ClassesRoot;
                RegistryKey foSubKeys = hkcr.OpenSubKey(path);
                if (foSubKeys != null)
                {
                    string allLibPath = foSubKeys.GetValue(null).ToString();
                    var firstIndex = allLibPath.IndexOf("\"");
                    // A command that has no quote at all is returned whole.
                    if (firstIndex < 0)
                        return allLibPath;
                    var nextIndex = allLibPath.IndexOf("\"", firstIndex + 1);
                    // A quoted program path is returned without its quotes ("C:\a.exe" "%1" gives
                    // C:\a.exe); an unquoted one is the text before the first quote.
                    return firstIndex > 0 ? allLibPath.Substring(0, firstIndex).Trim() : allLibPath.Substring(1, nextIndex - 1);
                }
                else
                {
                    return t.ExeFileName;
                }


            }
            // Null means no rule matched, which callers can tell apart from the empty string
            // returned by the Python branch.
            return null;
        }

        /// <summary>
        /// Loads the QuestionTypeIcon resource set from the assembly that defines QuestionTypeIcon.
        /// </summary>
        public static System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager
            ("Wellazo.Exams.Dratetra.QuestionTypeIcon", typeof(QuestionTypeIcon).Assembly);

        /// <summary>
        /// Registry subkeys for the launch rules in ExeDefaultPath: 70, 71 and 78 are looked up
        /// there by OldCode, and the shell keys by the type's No.
        /// </summary>
        static IDictionary<string, string> QuestionNoMapToPath { get; } = new Dictionary<string, string>
        {
            { "14","Visual.FoxPro.Application.6\\shell\\open\\command"},
            { "21","VisualBasic.Project\\shell\\open\\command"},
            { "44","VCExpress.Laucher.vcxproj.10.0\\shell\\open\\command"},
            { "25","VCExpress.Laucher.vcxproj.10.0\\shell\\open\\command"},
            { "70","Software\\Python\\PythonCore\\3.5-32\\PythonPath"},
            { "71","Software\\Python\\PythonCore\\3.5-32\\PythonPath"},
            {"78","Software\\Python\\PythonCore\\3.5-32\\PythonPath"},
            { "6710","ksoapp\\shell\\open\\command"},
            { "6711","ksoapp\\shell\\open\\command"},
            { "6718","ksoapp\\shell\\open\\command"},
            { "1410","ksoapp\\shell\\open\\command"},
            { "1411","ksoapp\\shell\\open\\command"},
            { "1418","ksoapp\\shell\\open\\command"},
            { "45","C:\\"},
        };

        public Image Query(IQuestionType type, bool over = false, bool noattach = false)
        {
            var t = type as QuestionType;
            if (!noattach)
            {
                // Subject-dependent types try a resource named by No, then one named by OldCode,
                // and only then fall back to GetIcon.
                if (t.DifferentBySubjet)
                {

                    var image = QuestionTypeIcon.ResourceManager.GetObject(t.No.ToString());
                    if (image != null) 
                        return (Bitmap)image;
                    image = QuestionTypeIcon.ResourceManager.GetObject(t.OldCode);
                    if (image != null)
                        return (Bitmap)image;
                    return GetIcon(t, Wellazo.Exams.Dratetra.IconMode.Small, over);

                }
                else if (t.OldCode == "25" || t.OldCode == "28"
                    || t.OldCode == "21" || t.OldCode == "14" || t.OldCode == "45")
                {
                    // The key combines the code group with the difficulty; for example, Difficulty
                    // 2 gives 25_2. Casting a missing resource gives null rather than throwing.
                    var image = QuestionTypeIcon.ResourceManager.GetObject("25_" + t.Difficulty.ToString());
                    return (Bitmap)image;
                }
                else if (t.OldCode == "70")
                {
                    // The three Python codes use fixed keys and ignore Difficulty.
                    var image = QuestionTypeIcon.ResourceManager.GetObject("25_1");
                    return (Bitmap)image;
                }
                else if (t.OldCode == "71")
                {
                    var image = QuestionTypeIcon.ResourceManager.GetObject("25_2");
                    return (Bitmap)image;
                }
                else if (t.OldCode == "78")
                {
                    var image = QuestionTypeIcon.ResourceManager.GetObject("25_3");
                    return (Bitmap)image;
                }
                else
                {
                    // All remaining types share icons named by difficulty alone; for example,
                    // Difficulty 1 gives p1.
                    var image = QuestionTypeIcon.ResourceManager.GetObject("p" + t.Difficulty.ToString());
                    return (Bitmap)image;
                }
            }
            else
            {
                // With noattach set, the icon is looked up by OldCode only.
                var image = QuestionTypeIcon.ResourceManager.GetObject(t.OldCode);
                return (Bitmap)image;
            }
        }

        public Bitmap GetIcon(Wellazo.Exams.DataAccess.QuestionType qt, Wellazo.Exams.Dratetra.IconMode mode, bool over = false)
        {
            // These fixed overrides, keyed by the type's No, are checked before any code or
            // difficulty rule; for example, No 1101 maps to the p_fill resource.
            IDictionary<int, string> dictQtIcons = new Dictionary<int, string>
             {
            { 1101, "p_fill" },
            { 1102, "31" },
            { 70,"25_1" },
            { 71,"25_2" },
            { 78,"25_3" },
            { 1410,"1410" },
            { 1411,"1411" },
            { 1418,"1418" },
        };
            if (dictQtIcons.ContainsKey(qt.No))
            {
                return (Bitmap)QuestionTypeIcon.ResourceManager.GetObject(dictQtIcons[qt.No]);
            }
            else
            {
                if (qt.DifferentBySubjet)
                {
                    var tmp = QuestionTypeIcon.ResourceManager.GetObject(qt.OldCode);
                    if (tmp == null) return (Bitmap)QuestionTypeIcon.ResourceManager.GetObject(qt.OldCode);
                    return (Bitmap)tmp;
                    
                }
                else if (qt.OldCode == "25" || qt.OldCode == "28"
                    || qt.OldCode == "21" || qt.OldCode == "14" || qt.OldCode == "45")
                {

                    var image = QuestionTypeIcon.ResourceManager.GetObject("25_" + qt.Difficulty.ToString());
                    return (Bitmap)image;
                }
                else
                {

                    var image = QuestionTypeIcon.ResourceManager.GetObject("p" + qt.Difficulty.ToString());
                    return (Bitmap)image;
                }
            }
        }

        #region 文件IO
        /// <summary>
        /// 删除目录中的所有文件
        /// </summary>
        /// <param name="info"></param>
        public void DeleteFileByDirectory(System.IO.DirectoryInfo info)
        {

            // The callback passed to DeleteForce first calls FrmNoticeClose.CloseProcess and then
            // retries the reported item as a FileInfo. If that retry calls back as well, the user
            // is told that some files could not be deleted.
            info.DeleteForce((a, exception) =>
            {
                FrmNoticeClose.CloseProcess();
                ((FileInfo)a).DeleteForce((d, e) =>
                {
                    System.Windows.Forms.MessageBox.Show("无法删除部分文件，请检查文件是否被某些程序打开。", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                });
            });
        }

        /// <summary>
        /// 题目目录
        /// </summary>
        /// <returns></returns>
        public bool InitExamFolder(string path)
        {
            try
            {

                // An existing folder is emptied first, so each exam starts from a clean directory.
                if (Directory.Exists(path))
                {

                    DeleteFileByDirectory(new DirectoryInfo(path));
                }

                try
                {
                    // The new folder takes its access rules from the ACL of the application's base
                    // directory. If building or applying those rules throws, the folder is created
                    // with default security instead.
                    Directory.CreateDirectory(path, new DirectorySecurity(AppDomain.CurrentDomain.BaseDirectory, AccessControlSections.All));
                }
                catch
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Win32Exception)
            {
                // Exceptions from clearing or creating the folder are swallowed, so this method
                // returns true on every path.
                return true;
            }
            catch (System.Exception)
            {
                return true;
            }
            return true;
        }
        #endregion

        #region BuildQuestion
        public void BuildChoiceItemRichTextBox(Question q, RichTextBox rich, RichTextBox richTemp)
        {
            // Operation-type questions have no choice list, and nothing is appended for them.
            if (!q.QuestionType.IsOperationType)
            {
                var ci = ChoiceItem.ParseFrom(q.SourceAttach);
                char begin = 'A';
                int index = 0;
                // Returns without writing anything when SourceAttach does not parse into items.
                if (ci?.Items == null) return;
                foreach (var o in ci.Items)
                {
                    // Answer is read as a bit mask with bit i standing for option i. An option
                    // turns blue only when the mask equals its single bit; for example, Answer 4
                    // marks C, while 5 marks no option.
                    Color color = int.Parse(q.Answer) == 1 << (index++)
                                    ? Color.Blue : Color.Black;

                    // Labels run A、 B、 C、 and so on. Each option becomes its label, its RTF
                    // content and a line break, appended through richTemp in the option's colour.
                    var choice = string.Format("{0}、", begin++);
                    rich.AppendString(choice, color, richTemp)
                        .AppendRtf(o.Content, richTemp, color)
                        .AppendString("\r\n", color, richTemp);
                }
            }
        }

        #endregion

        /// <summary>
        /// 生成html代码
        /// </summary>
        /// <param name="question">题目</param>
        /// <returns>返回html的完整字符串</returns>
        public string BuildFullHtml(Question question)
        {

            // The base href points relative links, such as images in the title, at the program
            // folder. The title is inserted as raw HTML markup.
            string htmlStr = "<!doctype html><html><head><base href=\"" + AppDomain.CurrentDomain.BaseDirectory + "\"><title></title></head><body>" + question.Title
                + "</body></html>";
            return htmlStr;
        }


        VideoConfig _videoConfig { get; set; } = null;
    }
}
