using System;
using System.Diagnostics;
using System.Linq;

namespace Wellazo.Diagnostics
{
    public static class ProcessHelper
    {
        /// <summary>
        /// 只允许运行一个实例：已有同名进程在运行时，把它交给 <paramref name="onExisting"/>，然后结束当前进程。
        /// </summary>
        public static void RunSingleInstance(Process current, Action<Process> onExisting)
        {
            // Any other process with the same process name counts as an existing instance; only
            // this process's own Id is excluded.
            var existing = Process.GetProcessesByName(current.ProcessName).FirstOrDefault(o => o.Id != current.Id);
            if (existing == null)
                return;
            onExisting?.Invoke(existing);
            // onExisting runs before this line, so anything it starts asynchronously may never
            // finish.
            Environment.Exit(0);
        }
    }
}
