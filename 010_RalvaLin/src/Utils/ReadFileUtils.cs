/*
 * Reads text files into one string or a list of non-blank lines, writes text with a chosen
 * encoding, makes directory paths end in a separator and reports a file's length. Every method is
 * static and stands alone, with no shared state and no required call order. The three readers
 * check that the file exists first and throw a plain Exception naming the path. They then read
 * line by line through a StreamReader that the using block disposes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace RalvaLin.Utils
{
    class ReadFileUtils
    {
        /// <summary>
        /// 读文件内容
        /// </summary>
        /// <param name="fileFullName">文件名称带路径</param>
        /// <returns></returns>
        public static string ReadFileContent(string fileFullName)
        {
            // The existence check lets callers see a message naming the path. A file removed
            // between this check and the open still throws from the StreamReader constructor.
            FileInfo MyFile = new FileInfo(fileFullName);
            if (MyFile.Exists == false)
            {
                throw new Exception("目标文件'" + fileFullName + "'不存在");
            }
            StringBuilder filetext = new StringBuilder();
            // Encoding.Default depends on the runtime and system settings, so the same bytes can
            // decode differently on another machine. This constructor still honours a byte order
            // mark at the start of the file if one is present.
            using (StreamReader sr = new StreamReader(fileFullName, System.Text.Encoding.Default))
            {
                string strLine;
                while ((strLine = sr.ReadLine()) != null)
                {
                    // Every line break becomes "\r\n", which the parsers split on, and one is added
                    // after the last line even if the file had none.
                    filetext.Append(strLine).Append("\r\n");
                }
            }
            return filetext.ToString();
        }

        /// <summary>
        /// 读文件内容
        /// </summary>
        /// <param name="fileFullName">文件名称带路径</param>
        /// <param name="encoder">文件编码</param>
        /// <returns></returns>
        public static string ReadFileContent(string fileFullName, System.Text.Encoding encoder)
        {
            FileInfo MyFile = new FileInfo(fileFullName);
            if (MyFile.Exists == false)
            {
                throw new Exception("目标文件'" + fileFullName + "'不存在");
            }
            StringBuilder filetext = new StringBuilder();
            // The line loop is the same as in the first overload; only the fallback encoding used
            // when there is no byte order mark differs.
            using (StreamReader sr = new StreamReader(fileFullName,encoder))
            {
                string strLine;
                while ((strLine = sr.ReadLine()) != null)
                {
                    filetext.Append(strLine).Append("\r\n");
                }
            }
            return filetext.ToString();
        }

        /// <summary>
        /// 按照指定编码写文件内容
        /// </summary>
        /// <param name="fileContent"></param>
        /// <param name="filePath_dest"></param>
        /// <param name="encoding"></param>
        public static void WriteFileContent(string fileContent, string filePath_dest, Encoding encoding)
        {
            // An existing target is removed first. WriteAllText then creates the file and writes
            // the encoding's preamble if it has one, for example a BOM for a UTF-8 encoding built
            // to emit one.
            if (File.Exists(filePath_dest))
            {
                File.Delete(filePath_dest);
            }
            File.WriteAllText(filePath_dest, fileContent, encoding);
        }

        /// <summary>
        /// Returns the file's lines in order, decoded like the first reader, but skips empty and
        /// whitespace-only lines; kept lines are not trimmed.
        /// </summary>
        public static List<string> ReadFileStringList(string fileFullName)
        {
            List<string> strList = new List<string>();
            FileInfo MyFile = new FileInfo(fileFullName);
            if (MyFile.Exists == false)
            {
                throw new Exception("目标文件'" + fileFullName + "'不存在");
            }
            StringBuilder filetext = new StringBuilder();
            using (StreamReader sr = new StreamReader(fileFullName, System.Text.Encoding.Default))
            {
                string strLine;
                while ((strLine = sr.ReadLine()) != null)
                {
                    // Trim catches lines made only of spaces or tabs: "   " is dropped, while "  a
                    // " is added unchanged.
                    if (!string.IsNullOrEmpty(strLine) && strLine.Trim().Length > 0)
                    {
                        strList.Add(strLine);
                    }
                }
            }
            return strList;
        }

        /// <summary>
        /// 格式化文件路径
        /// </summary>
        /// <param name="filePath"></param>
        public static string FormatPath(string filePath) {

            // Only the last character is tested; for example "C:\data" becomes "C:\data\" on
            // Windows. An empty string makes Substring throw ArgumentOutOfRangeException, and null
            // throws NullReferenceException.
            if (!"/".Equals(filePath.Substring(filePath.Length - 1)) && !"\\".Equals(filePath.Substring(filePath.Length - 1))) {
                filePath += Path.DirectorySeparatorChar;
            }
            return filePath;
        }

        /// <summary>
        /// 大文件的话用这个
        /// </summary>
        /// <param name="srcFullFileName"></param>
        /// <returns></returns>
        public static long  GetFileStreamLen(string srcFullFileName) {
            // The length comes from the opened stream without reading any content. A missing file
            // throws from the FileStream constructor rather than the plain Exception used by the
            // readers.
            using (FileStream fs = new FileStream(srcFullFileName, FileMode.Open, FileAccess.Read))
            {
                return fs.Length;
            }

        }

    }
}
