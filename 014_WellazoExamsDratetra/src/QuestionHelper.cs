/*
 * Helpers around a question: which UI it uses, where Python lives for grading, how its encrypted
 * attachments are unpacked, and how its demo video is found and opened. Demo playback first looks
 * for a local .swf or .mp4 file under videos\<subject>. If there is none, it looks up a URL in an
 * XML video list that is fetched over FTP once and cached, or falls back to
 * GetOnlineFileNameAction when that list can't be loaded. Answer letters are encoded as single
 * bits, from A = 1 up to G = 64.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.AccessControl;
using System.Windows.Forms;
using System.Xml.Serialization;

using Wellazo.Exams.DataAccess;
using Wellazo.Dratetra.Exam.Configuration;
using Wellazo.Configuration;
using System.ComponentModel;
using System.Security.Cryptography;

namespace Wellazo.Exams.Dratetra
{
    public static class QuestionHelper
    {
        public static QuestionTypeContext GetQuestionTypeContext(this QuestionType questionType)
        {
            // OldCode "0" gives a choice UI and "1" a fill-in UI; any other code, null included,
            // gives an operation UI.
            if (questionType.OldCode == "0")
                return new QuestionTypeContext() { UIType = QuestionUI.Choice };
            else
            if (questionType.OldCode == "1")
                return new QuestionTypeContext() { UIType = QuestionUI.Fill };
            else
                return new QuestionTypeContext() { UIType = QuestionUI.Operation };

        }

        /// <summary>
        /// python的输入输出方式采用程序化使用注册表获得python 
        /// </summary>
        /// <param name="qt"></param>
        /// <returns></returns>
        public static string GradeUsePath(this QuestionType qt)
        {
            // Only question types with OldCode 70, 71 or 78 get a Python folder; all others get
            // null.
            if (qt.OldCode == "70" || qt.OldCode == "71" || qt.OldCode == "78")
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Python\PythonCore\3.5-32\InstallPath"))
                {

                    // If the registry key or its ExecutablePath value is missing, v is null and
                    // the method returns an empty string.
                    var v = key?.GetValue("ExecutablePath")?.ToString();
                    // Example: "C:\Python35\python.exe" becomes "c:\python35". The whole path is
                    // lowercased before "\python.exe" is removed.
                    return (v ?? "").ToLower().Replace(@"\python.exe", "");
                }
            }
            return null;
        }

        /// <summary>
        /// 解压文件到指定文件夹
        /// </summary>
        /// <param name="question"></param>
        /// <param name="path"></param>
        /// <param name="issource"></param>
        /// <returns>解压出的文件列表</returns>
        public static string[] ExtractZip(Question question, string path, bool issource = true)
        {
            // set password
            string password = null;
            Guid source;
            // A password is built only when SourceNo parses as a Guid: a fixed prefix for source
            // or answer, followed by the lowercased SourceNo. Otherwise the archive is opened
            // without a password.
            if (Guid.TryParse(question.SourceNo, out source))
                password = issource ? "SOURCE_PASSWORD_PREFIX" + question.SourceNo.ToLower() : "ANSWER_PASSWORD_PREFIX".ToUpper() + question.SourceNo.ToLower();

            return ExtractZip(issource ? question.SourceAttach : question.AnswerAttach, path, password);
        }

        private static string[] ExtractZip(byte[] content, string path, string password)
        {
            // Null content returns null here, while ExamHelper.ExtractZip returns an empty array.
            if (content == null) return null;
            IDictionary<string, FileAttributes> dirs = new Dictionary<string, FileAttributes>();
            ICSharpCode.SharpZipLib.Zip.FastZip zipper = new ICSharpCode.SharpZipLib.Zip.FastZip
            {
                RestoreAttributesOnExtract = true,
                CreateEmptyDirectories = true,
                RestoreDateTimeOnExtract = true,
            };
            if (content == null) return new string[] { };
            if (!Directory.Exists(path))
            {
                try
                {
                    // The new folder first gets the access rules of the application folder; if
                    // that throws for any reason, it is created with default security.
                    Directory.CreateDirectory(path,new DirectorySecurity(AppDomain.CurrentDomain.BaseDirectory,AccessControlSections.All));
                }
                catch
                {
                    Directory.CreateDirectory(path);
                }
            }
            IList<string> extracts = new List<string>();
            //获取目录
            using (MemoryStream answerMemoryStream = new MemoryStream())
            {
                answerMemoryStream.Write(content, 0, content.Length);
                answerMemoryStream.Seek(0, SeekOrigin.Begin);

                using (ICSharpCode.SharpZipLib.Zip.ZipFile f = new ICSharpCode.SharpZipLib.Zip.ZipFile(answerMemoryStream))
                {
                    var item = f.GetEnumerator();
                    while (item.MoveNext())
                    {
                        var entry = (item.Current as ICSharpCode.SharpZipLib.Zip.ZipEntry);
                        if (entry.IsFile)
                        {
                            extracts.Add(entry.Name);
                        }
                        else if (entry.IsDirectory)
                        {
                            // Directories whose ExternalFileAttributes is -1 are not recorded; a
                            // directory name that appears twice makes Add throw.
                            if (entry.IsDOSEntry && entry.ExternalFileAttributes != -1)
                            {
                                FileAttributes att = (FileAttributes)entry.ExternalFileAttributes;
                                dirs.Add(entry.Name, att);
                            }
                        }
                    }
                }
            }

            // 设置文件
            using (MemoryStream answerMemoryStream = new MemoryStream())
            {
                answerMemoryStream.Write(content, 0, content.Length);
                answerMemoryStream.Seek(0, SeekOrigin.Begin);
                try
                {
                    // The password must be set before ExtractZip runs. Any extraction error,
                    // including a wrong password, is swallowed, so the returned list still holds
                    // the names from the listing.
                    zipper.Password = password;
                    zipper.ExtractZip(answerMemoryStream, path, ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Always, null, null, null, true, true, false);
                }
                catch (Exception)
                {
                }
                // Folder attributes are set after all files are written.
                foreach (var item in dirs)
                    new DirectoryInfo(Path.Combine(path, item.Key)).Attributes = item.Value;
            }

            return extracts.ToArray();
        }

        /// <summary>
        /// Used by OnlineFileName only when the video list can't be loaded; if it is also null, the
        /// result is null.
        /// </summary>
        public static Func<Question, string> GetOnlineFileNameAction { get; set; }

        /// <summary>
        /// 获得指定试题的在线演示地址
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public static string OnlineFileName(Question q)
        {
            try
            {
                if (VideConfig == null)
                    return GetOnlineFileNameAction?.Invoke(q);
                // Matches the exam whose id equals the current SubjectId, then the subject named
                // after the question type. Any missing step in this chain gives null.
                var ds = VideConfig.Exams.Where(o => o.id == GlobalVar.Instance().SubjectId).FirstOrDefault()?.Subjects?.Where(v => v.Name == q.QuestionType.Name)?.FirstOrDefault()?.Videos;
                if (ds == null)
                    return null;
                // A qno that appears twice makes ToDictionary throw; the catch below then returns
                // null.
                var dic = ds.ToDictionary(o => o.QuestionNo, o => o.Url);
                // The question's SourceNo is looked up against the qno attribute. A null SourceNo
                // also ends in the catch and returns null.
                return dic.ContainsKey(q.SourceNo) ? dic[q.SourceNo] : null;
            }
            catch
            {
                return null;
            }
        }

        static VideoConfig _videoConfig { get; set; }

        /// <summary>
        /// 获得服务器上全部在线演示文件列表
        /// </summary>
        public static VideoConfig VideConfig
        {
            get
            {
                // Only a successful load is cached. On any failure null is returned and nothing is
                // stored, so each later access tries the FTP download again.
                if (_videoConfig == null)
                {
                    try
                    {
                        var code = GlobalVar.Instance().SubjectId;
                        FtpWebRequest reqUploadFile = (FtpWebRequest)WebRequest.Create(Configuration.OnlineUrl.Url);
                        //指定ftp请求对象的方法(下载是RETR,上传是STOR，详细参见ftp请求RFC959 )
                        reqUploadFile.Method = "RETR";
                        //是否用二进制方式传送文件
                        reqUploadFile.UseBinary = true;
                        //是否使用用被动方式连接Ftp服务器
                        reqUploadFile.UsePassive = true;
                        //制定登录用户名和密码
                        reqUploadFile.Credentials = new NetworkCredential("FTP", "");
                        using (var resUploadFile = reqUploadFile.GetResponse())
                        {
                            using (var s = resUploadFile.GetResponseStream())
                            using (var reader = System.Xml.XmlReader.Create(s, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }))
                            {
                                XmlSerializer s1 = new XmlSerializer(typeof(VideoConfig));
                                // Deserialize can return null, which is also not kept as a cached
                                // value.
                                _videoConfig = s1.Deserialize(reader) as VideoConfig;
                                return _videoConfig;
                            }
                        }
                    }
                    catch (InvalidOperationException) // 反序列化异常
                    {
                        // 在线视频配置设置错误
                    }
                    catch (System.Xml.XmlException){ } // 读取文件错误
                    catch (UriFormatException) { } // 视频配置未设置路径时发生
                    catch (Exception) { }
                    return null;
                }
                else
                    return _videoConfig;
            }
        }

        /// <summary>
        /// 打开网络视频
        /// </summary>
        /// <param name="q"></param>
        public static void PlayOnline(Question q)
        {
            try
            {
                // A local demo file always wins over the online one.
                if (PlayLocalFile(q)) return;
                var url = OnlineFileName(q);
                // Only absolute http or https URLs are opened in the default handler; anything
                // else shows the not-found message.
                if (url == null || !IsWebUrl(url))
                    MessageBox.Show("未找到当前试题下的演示文件，请确定网络是否正常？", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else
                    Process.Start(url);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "错误");
            }
        }

        private static bool IsWebUrl(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// 下载演示程序
        /// </summary>
        public static void Dowload()
        {
            var url = Configuration.DownloadUrl.Url;
            // A null URL does nothing; exceptions other than Win32Exception go to the caller.
            if (url != null)
            {
                try
                {
                    Process.Start(url);
                }
                catch (Win32Exception)
                {
                    MessageBox.Show("未设置默认浏览器用于打开当前网页。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }


        /// <summary>
        /// 打开本地演示文件 webm/mp4
        /// </summary>
        /// <param name="q"></param>
        public static bool PlayLocalFile(Question q)
        {
            var filename = DemoFilename(q);
            // Returns true whenever the file exists, even if no player could open it. In that case
            // the message below is shown instead.
            if (File.Exists(filename))
            {
                try
                {
                    Process.Start(filename);
                }
                catch (Win32Exception)
                {
                    // The message is chosen by the ".SWF" extension; any other file gets the MP4
                    // hint.
                    if (filename.ToUpper().LastIndexOf(".SWF") > 0)
                    {
                        MessageBox.Show("请安装支持SWF文件的播放器（例如：QQ影音）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                        MessageBox.Show("请安装支持MP4文件的播放器（例如：QQ影音）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 打开本地演示文件 webm/mp4
        /// </summary>
        /// <param name="q"></param>
        public static void PlayDemoFile(Question q)
        {
            var filename = DemoFilename(q);
            //优先使用本地视频
            if (PlayLocalFile(q)) return;

            // The local video URL is opened only when no download URL is configured; when one is
            // configured, only the hint below is shown.
            if (string.IsNullOrEmpty(Configuration.DownloadUrl.Url))
            {
                try
                {
                    Process.Start(Configuration.LocalVideoUrl.Url);
                }
                catch (Win32Exception e)
                {
                    MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return;
            }

            MessageBox.Show("当前题下不存在演示文件，可参考第1套演示文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 将字母转换为按位移相应的int数
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static int CharAnswerToInt(char c)
        {
            // 'a' is 97, so both cases of a letter map to one bit: 'B' gives 1 << 1 = 2 and 'd'
            // gives 8.
            return 1 << (Char.ToLower(c) - 97);
        }

        /// <summary>
        /// 将数值以a为标准转换为对应的字母
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static char IntAnswerToChar(int a)
        {
            // Only single bits from A = 1 to G = 64 map to a letter, for example 4 gives 'C'.
            // Combined answers such as 3 and any other value give a space.
            var akey = new int[] { 1, 2, 4, 8, 16, 32, 64 };
            for (int i = 0; i < akey.Length; i++)
            {
                if (a == akey[i]) return (char)((int)'A' + i);
            }
            return ' ';
        }

        public static string DemoFilename(Question q)
        {
            //将swf视频文件存放应用程序同级的videos目录下
            var filename = Path.Combine(
                Application.StartupPath, "videos",
                q.Subject.Name,
                q.SourceNo + ".swf");
            // The .swf file is chosen only if it exists. Otherwise the .mp4 path is returned
            // whether or not that file exists, and callers check it.
            if (File.Exists(filename))
            {
                return filename;
            }

            filename = Path.Combine(
                Application.StartupPath, "videos",
                q.Subject.Name,
                q.SourceNo + ".mp4");

            return filename;
        }

        /// <summary>
        /// Read once, when the class is first used; the download, local video and online list URLs
        /// all come from it.
        /// </summary>
        static CustomInfoConfiguration Configuration { get; } = Wellazo.Configuration.ConfigurationManager.GetSection<CustomInfoConfiguration>(null);
    }
}
