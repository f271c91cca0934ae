using System;
using System.IO;

namespace Wellazo.IO
{
    public static class FileSystemInfoHelper
    {
        /// <summary>
        /// 复制目录及其全部内容到 <paramref name="target"/>。
        /// </summary>
        public static void Copy(DirectoryInfo source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (var file in source.GetFiles())
                file.CopyTo(Path.Combine(target, file.Name), true);
            foreach (var dir in source.GetDirectories())
                Copy(dir, Path.Combine(target, dir.Name));
        }

        /// <summary>
        /// 删除文件或目录（连同其内容），先去掉只读等属性。
        /// A file that cannot be deleted is passed to <paramref name="onError"/> (thrown when none is
        /// given), and the folders holding it stay.
        /// </summary>
        public static void DeleteForce(this FileSystemInfo info, Action<FileSystemInfo, Exception> onError = null)
        {
            if (info is DirectoryInfo dir)
            {
                if (!dir.Exists)
                    return;
                foreach (var entry in dir.GetFileSystemInfos())
                    entry.DeleteForce(onError);
                if (dir.GetFileSystemInfos().Length > 0)
                    return;
                dir.Attributes = FileAttributes.Directory;
                dir.Delete();
            }
            else
            {
                try
                {
                    info.Attributes = FileAttributes.Normal;
                    info.Delete();
                }
                catch (Exception e) when (onError != null)
                {
                    onError(info, e);
                }
            }
        }
    }
}
