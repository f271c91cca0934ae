/*
 * Returns the text of a candidate's mail-client file. Content that already reads as plain text
 * containing both "outlook" and "receive" is returned unchanged. Anything else is treated as
 * Base64 of UTF-8 text and decoded.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace BrabeRix.Utils
{
    class OeUtils
    {
        /// <summary>
        /// 读取OE文件中的基于base64编码的内容解析后信息
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string ReadFileBase64Decode(string srcFullFilePath)
        {
            UTF8Encoding utf8Encoding = new UTF8Encoding();
            string strInput = ReadFileUtils.ReadFileContent(srcFullFilePath, utf8Encoding);

            if (string.IsNullOrEmpty(strInput))
            {
                //为了兼容原III，若没有时，应该报错，不然有可能会导致数据不对
                throw new PingException("考生OE文件为空!");
            }

            // The keyword test is case-insensitive, and both words must appear.
            if (!string.IsNullOrEmpty(strInput) 
                && strInput.ToLower().Contains("outlook") && strInput.ToLower().Contains("receive"))
            {
                return strInput;
            }
            else
            {
                // The file is read again as raw bytes and decoded whole. Any failure, including
                // content that is not Base64, becomes a PingException prefixed with
                // "Base64Decode:".
                try {
                    using (FileStream fsRd = File.OpenRead(srcFullFilePath))
                    using (BinaryReader brRd = new BinaryReader(fsRd, Encoding.UTF8))
                    {
                        string wholeText = Encoding.UTF8.GetString(brRd.ReadBytes((int)fsRd.Length));
                        fsRd.Close();
                        fsRd.Close();

                        Decoder utf8Decoder = utf8Encoding.GetDecoder();
                        byte[] bytes = Convert.FromBase64String(wholeText);
                        // The char buffer is sized from the decoded byte count before the
                        // characters are produced.
                        int charCount = utf8Decoder.GetCharCount(bytes, 0, bytes.Length);
                        char[] chars = new char[charCount];
                        utf8Decoder.GetChars(bytes, 0, bytes.Length, chars, 0);
                        return new string(chars);
                    }
                }
                catch (Exception ex)
                {
                    throw new PingException("Base64Decode:"+ex.Message);
                }
            }
        }
    }
}
