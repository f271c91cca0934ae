/*
 * Application-wide settings and small helpers, kept as static members: mailbox key names, paths
 * for the student's data and attachments, and the IsEncode flag that CommonHelper's read and save
 * share. It also defines a ListViewItem subclass that displays as its own Text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OE.Common
{
    public class ListViewItemExtend : ListViewItem
    {
        public bool IsTemp = false;
        /// <summary>
        /// Returning Text makes the item show its caption wherever ToString is used, instead of the
        /// default type-based string.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// 一些变量定义
    /// </summary>
    public class InitInfo
    {
        public static readonly string OEAttach = "OEAttach";  //学生账户下的 附件目录
        public static readonly string OEAttachExt = ".attach";
        //这是写入存储Xml文件的节点
        public static readonly string RootName = "Outlook";
        public static readonly string InboxsName = "Inboxs";//收箱
        public static readonly string OutboxsName = "Outboxs";
        public static readonly string SendboxsName = "Sendboxs";
        public static readonly string DeleteboxsName = "Deleteboxs";
        public static readonly string DraftboxsName = "Draftboxs";

        public static readonly string ReadStateFlag = "√";
        public static readonly string DefaultGroup = "DefaultGroup";  //学生账户下的 组
        public static string StudentPath = ""; //学生的账户目录
        public static string OEDataFile = "OEFile.data";  //学生文件的文件名
        public static string OEDataPath = ""; //学生文件的目录
        public static string Config_LogType; //config 中配置的log类型
        public static string Config_StudentPath = Application.StartupPath;  //config 中配置的示范环境下的Student目录
        public static bool IsEncode = false;  //xml是否采用base64编码

        private static Dictionary<string, string> _DicBoxs = null;
        public static Dictionary<string, string> DicBoxs
        {
            get
            {
                // The dictionary is built once, on first access. Its keys are the same strings as
                // the box-name fields above, each mapped to its display name.
                if (_DicBoxs == null)
                {
                    _DicBoxs = new Dictionary<string, string>();
                    _DicBoxs.Add("Inboxs", "收件箱");
                    _DicBoxs.Add("Outboxs", "发件箱");
                    _DicBoxs.Add("Sendboxs", "已发送邮件");
                    _DicBoxs.Add("Deleteboxs", "已删除邮件");
                    _DicBoxs.Add("Draftboxs", "草稿箱");
                }
                return _DicBoxs;
            }
        }

        public static string OEAttachFullPath
        {
            // The path is computed on each read, so it follows any later change to StudentPath.
            get { return System.IO.Path.Combine(InitInfo.StudentPath,InitInfo.OEAttach);}
        }

        public static string GetGUID()
        {
            // Format "N" yields 32 hex digits with no hyphens, which are then upper-cased.
            return Guid.NewGuid().ToString("N").ToUpper();
        }

        public static string GetTimeString(DateTime dt)
        {
            // Gives a 19-character, 24-hour timestamp with fixed-width parts.
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
