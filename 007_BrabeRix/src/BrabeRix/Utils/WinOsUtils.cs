using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BrabeRix.ParseParam;

namespace BrabeRix.Utils
{
    /// <summary>
    /// Windows仿真作答文件OsFile.data的查询：节点查询与IeUtils相同，另有虚拟文件树(Resource节点)的文件类型与路径
    /// </summary>
    class WinOsUtils : IeUtils
    {
        /// <summary>
        /// 有扩展名的文件类型(FileType中其余的为文件夹、磁盘及帮助图片)
        /// </summary>
        private static readonly FileType[] ExtFileTypes = { FileType.TXT, FileType.Jnt, FileType.Zip, FileType.Rar, FileType.Bmp,
            FileType.ACCDB, FileType.DOCX, FileType.XLSX, FileType.PPTX, FileType.JPG, FileType.MP3, FileType.EXE, FileType.PDF, FileType.MP4 };

        /// <summary>
        /// OsFile.data不存在时不报错(由调用方检查)
        /// </summary>
        public WinOsUtils(string filePath) : base(filePath, "OsFile.data")
        {
        }

        /// <summary>
        /// 路径对应的FileType值：无扩展名为文件夹，未知扩展名为Other
        /// </summary>
        public int GetFileType(string relPath)
        {
            string ext = GetExtName(relPath);
            if (ext == "")
            {
                return (int)FileType.Folder;
            }
            foreach (FileType type in ExtFileTypes)
            {
                // Matching is on the enum member name, ignoring case, so "docx" and "DOCX" both
                // give FileType.DOCX.
                if (type.ToString().Equals(ext, StringComparison.OrdinalIgnoreCase))
                {
                    return (int)type;
                }
            }
            return (int)FileType.Other;
        }

        /// <summary>
        /// FileType值对应的扩展名，如".txt"；文件夹等无扩展名的类型为空串
        /// </summary>
        public string GetFileTypeExtName(int type)
        {
            // Lower-casing the member name gives the extension, so DOCX gives ".docx"; Folder and
            // any type outside ExtFileTypes give "".
            return ExtFileTypes.Contains((FileType)type) ? "." + ((FileType)type).ToString().ToLower() : "";
        }

        /// <summary>
        /// 从根节点到该节点(含)各层的属性值，如 计算机、本地磁盘(C:)、考生、abc
        /// </summary>
        public List<string> GetParentAttributeVal(XElement e, string key)
        {
            // AncestorsAndSelf runs from the node upward, so Reverse puts the root first; levels
            // without the attribute are skipped.
            return e.AncestorsAndSelf().Where(x => x.Attribute(key) != null).Select(x => x.Attribute(key).Value).Reverse().ToList();
        }

        /// <summary>
        /// 去掉扩展名(只看路径的最后一段，以“\”分隔)
        /// </summary>
        public string RemoveKzm(string path)
        {
            string ext = GetExtName(path);
            // Removes the extension and its dot: for "a\b.txt" the extension is "txt", so 4
            // characters go and "a\b" is left.
            return ext == "" ? path : path.Substring(0, path.Length - ext.Length - 1);
        }

        private static string GetExtName(string path)
        {
            int idx = path.LastIndexOf('.');
            // A dot before the last backslash belongs to a folder, so "a.b\c" gives "". A trailing
            // dot also gives "", so such a name counts as a folder.
            return idx > path.LastIndexOf('\\') ? path.Substring(idx + 1) : "";
        }
    }
}
