/*
 * Static helpers for the UI and for the data file. FindNode searches a TreeView subtree by node
 * text, and GetAttachPath turns an attachment name into a path under the student's attachment
 * folder, insisting that the file exists. ReadFileBase64Decode and SaveFileBase64Encode work as a
 * pair around the shared InitInfo.IsEncode flag. Reading decides whether the file held Base64 text
 * and records that in the flag, and saving writes Base64 again only if the last read found it so.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace OE.Common
{
    public class CommonHelper
    {

        /// <summary>
        /// 按文本查找树形的节点
        /// </summary>
        /// <param name="tnParent"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static TreeNode FindNode(TreeNode tnParent, string strValue)
        {
            // The search is depth-first, testing a parent's own Text before its child subtrees in
            // order and stopping at the first hit. For a root A with children B (which holds C)
            // and D, searching for C visits A, B and C and never D. A null node or no match gives
            // null.
            if (tnParent == null)
            {
                return null;
            }

            // 如果匹配返回
            if (tnParent.Text == strValue)
            {
                return tnParent;
            }
            TreeNode tnRet = null;
            // 遍历该节点的子节点
            foreach (TreeNode tn in tnParent.Nodes)
            {
                tnRet = FindNode(tn, strValue);
                if (tnRet != null)
                {
                    break;
                }
            }
            return tnRet;
        }

        /// <summary>
        /// 获取附件的全路径
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetAttachPath(string fileName)
        {
            // The fixed extension is appended, so the name X resolves to
            // StudentPath/OEAttach/X.attach. A missing file throws instead of returning a path.
            string filepath= Path.Combine(InitInfo.OEAttachFullPath, fileName + InitInfo.OEAttachExt);
            if (!File.Exists(filepath))
            {
                throw new Exception("附件不存在：" + filepath);
            }
            return filepath;
        }

        /// <summary>
        /// Base64 解码
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string ReadFileBase64Decode(string file)
        {
            try
            {
                // File.SetAttributes throws if the file does not exist, and the catch below
                // rewraps that error.
                File.SetAttributes(file, FileAttributes.Normal);

                using (var stream = new StreamReader(file, Encoding.UTF8))
                {
                    string s = stream.ReadToEnd();
                    stream.Close();
                    // Content with neither '?' nor '>' is taken to be Base64, so a file with an
                    // XML declaration or any element tag is returned as read. The outcome is kept
                    // in InitInfo.IsEncode for the later save.
                    if (s.IndexOf("?") == -1 && s.IndexOf(">") == -1)
                    {
                        InitInfo.IsEncode = true;
                        var utf8 = new UTF8Encoding();
                        var decoder = utf8.GetDecoder();
                        var todecode_byte = Convert.FromBase64String(s);
                        var charCount = decoder.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                        var decoded_char = new char[charCount];
                        decoder.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                        s = new string(decoded_char);
                    }
                    else
                    {
                        InitInfo.IsEncode = false;
                    }
                    return s;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Base64Decode:" + e.Message);
            }
        }
        /// <summary>
        /// Base64 编码保存
        /// </summary>
        /// <param name="str"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool SaveFileBase64Encode(string str, string file)
        {
            try
            {
                // Null or empty text is not written; it throws, and the catch wraps that message
                // again with the Base64Encode prefix.
                if (!string.IsNullOrEmpty(str))
                {
                    var entensionData = str;
                    // Encoding follows whatever the latest ReadFileBase64Decode found, so a plain
                    // file is saved plain and a Base64 file is saved as Base64 of its UTF-8 bytes.
                    if (InitInfo.IsEncode)
                    {
                        var bytes = Encoding.UTF8.GetBytes(str);
                        entensionData = Convert.ToBase64String(bytes);
                    }
                    // The file must already exist for SetAttributes to succeed. FileMode.Create
                    // then truncates it before the UTF-8 bytes are written.
                    File.SetAttributes(file, FileAttributes.Normal);
                    using (var fs = new FileStream(file, FileMode.Create, FileAccess.ReadWrite))
                    {
                        using (var w = new BinaryWriter(fs))
                        {
                            w.Write(System.Text.Encoding.UTF8.GetBytes(entensionData));
                            w.Close();
                            fs.Close();
                        }
                    }
                    return true;
                }
                throw new Exception("Base64Encode：传入参数为空");
            }
            catch (Exception e)
            {
                throw new Exception("Base64Encode:" + e.Message);
            }
        }		

    }
}
