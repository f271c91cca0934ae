using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Wellazo.Communications;
using Wellazo.Dratetra.Exams.Communications.V2Protocols;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 建立请求包，把收到的字节还原为包，并把不是回复的包（服务器的推送）交给 ProcessComplete。
    /// </summary>
    public class ExamPackageProcessor
    {
        /// <summary>
        /// Classes are keyed by their simple name, matching what ToByteArray writes. A class not
        /// listed here cannot be parsed, and two listed classes with the same name would make
        /// ToDictionary throw when the type initializes.
        /// </summary>
        private static readonly Dictionary<string, Type> PackageTypes = new[]
        {
            typeof(CommandPackage), typeof(DelayPackage), typeof(DownloadDataCommandPackage),
            typeof(ResponsePackage), typeof(StartExamResponsePackage), typeof(LoginResponsePackage),
            typeof(SystemParamterPackage), typeof(ExamModePackage), typeof(LoginPackage), typeof(StartExamPackage),
            typeof(UploadAnswerPackage), typeof(CommitPaperPackage), typeof(TransferPaperPackage),
        }.ToDictionary(o => o.Name);

        private SemaphoreSlim processSlots;

        /// <summary>
        /// 同时处理推送的最多线程数。
        /// </summary>
        public int MaxProcessThreadCount { get; set; } = 1;

        /// <summary>
        /// 一个推送包到达；在线程池线程上引发。
        /// </summary>
        public event EventHandler<EventArgs<IPackage>> ProcessComplete;

        public ExamPackage CreateLoginPackage(string name, string no, bool isExcise)
        {
            // isExcise set to true selects Excise; otherwise Exam.
            return new LoginPackage
            {
                Name = name,
                No = no,
                LoginMethod = isExcise ? LoginMethodType.Excise : LoginMethodType.Exam
            };
        }

        public ExamPackage CreateStartExamPackage(string id)
        {
            return new StartExamPackage { Id = id };
        }

        /// <summary>
        /// 还原 ToByteArray 写出的包；类名不认识时抛出 InvalidDataException。
        /// </summary>
        public IPackage Parse(byte[] bytes)
        {
            using (var reader = new BinaryReader(new MemoryStream(bytes), Encoding.UTF8))
            {
                var name = reader.ReadString();
                if (!PackageTypes.TryGetValue(name, out var type))
                    throw new InvalidDataException($"Unknown package type '{name}'.");
                // Passing true lets Activator use the private parameterless constructors that
                // several packages define.
                var package = (ExamPackage)Activator.CreateInstance(type, true);
                package.ReadFrom(reader);
                return package;
            }
        }

        /// <summary>
        /// 在线程池线程上以 ProcessComplete 交出推送包，同时最多 MaxProcessThreadCount 个。
        /// </summary>
        public void Process(IPackage package)
        {
            // The semaphore is made on the first call, so changing MaxProcessThreadCount later has
            // no effect. CompareExchange keeps one instance if calls race, and Math.Max turns 0 or
            // a negative value into 1.
            if (this.processSlots == null)
                Interlocked.CompareExchange(ref this.processSlots, new SemaphoreSlim(Math.Max(1, this.MaxProcessThreadCount)), null);
            Task.Run(() =>
            {
                // Each package waits on a pool thread, so packages beyond the limit occupy threads
                // while they wait, and the order they run in is not fixed.
                this.processSlots.Wait();
                try
                {
                    this.ProcessComplete?.Invoke(this, new EventArgs<IPackage>(package));
                }
                finally
                {
                    // The slot is freed even if a handler throws; the exception stays inside the
                    // task.
                    this.processSlots.Release();
                }
            });
        }
    }
}
