/*
 * Static file helpers that read a text file line by line, either into one string or into a list of
 * its non-blank lines, and write text with a chosen encoding. They also append a trailing
 * directory separator to a path and report a file's size in bytes. The three text readers check
 * that the file exists first and report a missing file as a PingException that names the path. The
 * class holds no state, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BrabeRix.Utils
{
    class ReadFileUtils
    {
        /// <summary>
        /// 读取指定文件,并返回文件内容
        /// </summary>
        /// <param name="fileFullName">文件的路径名称</param>
        /// <returns></returns>
        public static string ReadFileContent(string fileFullName)
        {
            FileInfo fileInfo = new FileInfo(fileFullName);
            if (!fileInfo.Exists)
            {
                // FileInfo.Exists is also false when the path names a directory, so that case
                // reports the same PingException.
                throw new PingException("目标文件'" + fileFullName + "'不存在");
            }
            StringBuilder sbData = new StringBuilder();
            // Encoding.Default is the runtime's default encoding, so the same bytes may decode
            // differently on different platforms; the overload below lets the caller choose the
            // encoding.
            using (StreamReader sReader = new StreamReader(fileFullName, Encoding.Default))
            {
                string tempRow;
                while ((tempRow = sReader.ReadLine()) != null)
                {
                    // ReadLine removes each line ending and AppendLine adds Environment.NewLine,
                    // so mixed endings come back uniform and the result ends with a newline unless
                    // the file is empty: "a\r\nb" with no final break returns "a" + NewLine + "b"
                    // + NewLine.
                    sbData.AppendLine(tempRow);
                }
            }
            return sbData.ToString();
        }

        /// <summary>
        /// 读取指定文件,并返回文件内容
        /// </summary>
        /// <param name="fileFullName">文件的路径名称</param>
        /// <param name="encoder">文件编码格式</param>
        /// <returns></returns>
        public static string ReadFileContent(string fileFullName, Encoding encoder)
        {
            FileInfo fileInfo = new FileInfo(fileFullName);
            if (!fileInfo.Exists)
            {
                throw new PingException("目标文件'" + fileFullName + "'不存在");
            }
            StringBuilder sbData = new StringBuilder();
            // Rebuilds the text line by line in the same way as the default-encoding overload;
            // only the decoder differs.
            using (StreamReader sReader = new StreamReader(fileFullName, encoder))
            {
                string tempRow;
                while ((tempRow = sReader.ReadLine()) != null)
                {
                    sbData.AppendLine(tempRow);
                }
            }
            return sbData.ToString();
        }

        /// <summary>
        /// 按指定编码格式写文件
        /// </summary>
        /// <param name="fileContent"></param>
        /// <param name="filePath_dest"></param>
        /// <param name="encoding"></param>
        public static void WriteFileContent(string fileContent, string filePath_dest
            , Encoding encoding)
        {
            if (File.Exists(filePath_dest))
            {
                // Any existing file is removed before the write, and an exception from either step
                // goes straight to the caller.
                File.Delete(filePath_dest);
            }

            File.WriteAllText(filePath_dest, fileContent, encoding);
        }


        /// <summary>
        /// 读取指定文件中的所有字符串数据项
        /// </summary>
        /// <param name="fileFullName">保存的文件全路径名</param>
        /// <returns>List<string>(忽略文件中的空行及换行符)</returns>
        public static List<string> ReadFileStringList(string fileFullName)
        {
            List<string> strList = new List<string>();

            FileInfo fileInfo = new FileInfo(fileFullName);
            if (!fileInfo.Exists)
            {
                throw new PingException("目标文件'" + fileFullName + "'不存在");
            }
            StringBuilder sbData = new StringBuilder();

            using (StreamReader sReader = new StreamReader(fileFullName, Encoding.Default))
            {
                string tempRow;
                while ((tempRow = sReader.ReadLine()) != null)
                {
                    // Lines that are empty or only whitespace are dropped, but kept lines are
                    // added untrimmed, so "  x " is stored with its spaces.
                    if (!(String.IsNullOrEmpty(tempRow) || tempRow.Trim().Length == 0))
                    {
                        strList.Add(tempRow);
                    }
                }
            }
            return strList;
        }

        /// <summary>
        /// 格式化文件路径
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static string FormatPath(string filePath)
        {
            // Only the last character is checked, and both '/' and '\' count as a separator;
            // otherwise Path.DirectorySeparatorChar is appended, e.g. "C:\data" becomes "C:\data\"
            // on Windows. An empty string makes Substring throw ArgumentOutOfRangeException.
            if (!"/".Equals(filePath.Substring(filePath.Length - 1)) 
                && !"\\".Equals(filePath.Substring(filePath.Length - 1)))
            {
                filePath += Path.DirectorySeparatorChar;
            }
            return filePath;
        }

        /// <summary>
        /// 获取制定文件的FileStream长度
        /// </summary>
        /// <param name="srcFullFileName"></param>
        /// <returns></returns>
        public static long GetFileStreamLen(string srcFullFileName)
        {
            // The length is in bytes. Unlike the text readers, a missing file here throws
            // FileNotFoundException from FileStream, not PingException.
            using (FileStream fs = new FileStream(srcFullFileName, FileMode.Open, FileAccess.Read))
            {               
                return fs.Length;
            }
        }
    }
}
