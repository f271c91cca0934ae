using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.IO.FileWatchers
{
    /// <summary>
    /// 被监视文件夹里的一次改动：Name 是新建或修改的文件（相对路径），RemovedName 是删除的文件
    /// （相对路径）；两者只有一个有值。
    /// </summary>
    public class ChangedFile
    {
        public ChangedFile(string name, string removedName)
        {
            this.Name = name;
            this.RemovedName = removedName;
        }

        public string Name { get; }

        public string RemovedName { get; }

        /// <summary>
        /// 一行清单："+名称"（存在）或 "-名称"（已删除）。
        /// </summary>
        public override string ToString()
        {
            // Exactly one of Name and RemovedName is expected to be set.
            return this.Name != null ? "+" + this.Name : "-" + this.RemovedName;
        }

        /// <summary>
        /// 合并一串改动：每个路径只算最后一次改动，分成仍存在的和已删除的；返回改动的路径数。
        /// </summary>
        public static int CombineChangedFiles(IList<ChangedFile> changed, out IList<ChangedFile> exist, out IList<ChangedFile> removed)
        {
            // Paths compare ignoring case, as on the Windows file system.
            var last = new Dictionary<string, ChangedFile>(StringComparer.OrdinalIgnoreCase);
            foreach (var file in changed)
                last[file.Name ?? file.RemovedName] = file;
            exist = last.Values.Where(o => o.Name != null).ToList();
            removed = last.Values.Where(o => o.Name == null).ToList();
            // The number of distinct paths, i.e. exist.Count + removed.Count.
            return last.Count;
        }
    }
}
