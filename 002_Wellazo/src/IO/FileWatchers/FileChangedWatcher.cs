using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

namespace Wellazo.IO.FileWatchers
{
    /// <summary>
    /// 监视一个文件夹（含子文件夹），把其中的改动排队，供增量备份取走。
    /// </summary>
    public class FileChangedWatcher : IDisposable
    {
        /// <summary>
        /// Concurrent because watcher events arrive on other threads while the backup side
        /// dequeues.
        /// </summary>
        private readonly ConcurrentQueue<ChangedFile> changes = new ConcurrentQueue<ChangedFile>();
        private readonly FileSystemWatcher watcher;

        /// <param name="path">要监视的文件夹；不存在时建立。</param>
        public FileChangedWatcher(string path)
        {
            Directory.CreateDirectory(path);
            this.watcher = new FileSystemWatcher(path)
            {
                IncludeSubdirectories = true,
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.Size
            };
            // Folder creations are queued as well, since DirectoryName is watched.
            this.watcher.Created += (s, e) => this.changes.Enqueue(new ChangedFile(e.Name, null));
            this.watcher.Changed += (s, e) => this.changes.Enqueue(new ChangedFile(e.Name, null));
            this.watcher.Deleted += (s, e) => this.changes.Enqueue(new ChangedFile(null, e.Name));
            // A rename is a removal of the old path followed by a new file, so the merge keeps
            // both.
            this.watcher.Renamed += (s, e) =>
            {
                this.changes.Enqueue(new ChangedFile(null, e.OldName));
                this.changes.Enqueue(new ChangedFile(e.Name, null));
            };
            // Set last, so no event fires before all handlers are attached.
            this.watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// 取走至今排队的改动（按发生顺序）。
        /// </summary>
        public IEnumerable<ChangedFile> DequeueChangedFiles()
        {
            var files = new List<ChangedFile>();
            // Stops at the first moment the queue is empty. Changes queued after that wait for the
            // next call.
            while (this.changes.TryDequeue(out var file))
                files.Add(file);
            return files;
        }

        public void Dispose()
        {
            // Stops new events. Changes already queued stay and can still be dequeued.
            this.watcher.Dispose();
        }
    }
}
