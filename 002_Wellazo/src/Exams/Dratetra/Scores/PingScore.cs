using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Wellazo.DesignPatterns;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// 一个评分模块的入口类（KSEtPing、MSExcelPing、BOPing……）。各模块的入口类形状相同：设 TestPath、
    /// AnsCont、GetTotalScore、AllGM，调用 float Ping()（-1 为评分失败），读 ShowErr、GradingMessage。
    /// </summary>
    internal class PingScore : IScore
    {
        /// <summary>
        /// tools may be empty; CheckEnvironment then always returns true.
        /// </summary>
        public PingScore(Type entry, params string[] tools)
        {
            Entry = entry;
            Tools = tools;
        }

        /// <summary>
        /// 评分模块的入口类。
        /// </summary>
        public Type Entry { get; }

        /// <summary>
        /// 评分所需的程序：COM ProgID，或客户端目录下的 .exe。
        /// </summary>
        public string[] Tools { get; }

        public bool CheckEnvironment(string questionTypeNo)
        {
            // Every tool is checked and logged, rather than stopping at the first one that is
            // missing.
            var result = true;
            foreach (var tool in Tools)
            {
                // Names ending in .exe are files next to the client. Anything else is a COM
                // ProgID.
                var exists = tool.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                    ? File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tool))
                    : ComExists(tool);
                if (!exists)
                {
                    Singleton<GlobalVar>.Instance().Logger.WriteLine($"题型 {questionTypeNo} 评分所需的 {tool} 不存在。", "environment");
                    result = false;
                }
            }
            return result;
        }

        private static bool ComExists(string progId)
        {
            try
            {
                // An unregistered ProgID gives null. Any exception also counts as missing.
                return Type.GetTypeFromProgID(progId) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Grade(Question question, string path)
        {
            try
            {
                // A fresh instance for each question, so no state carries over between gradings.
                var ping = Activator.CreateInstance(Entry);
                Entry.GetProperty("TestPath").SetValue(ping, path);
                Entry.GetProperty("AnsCont").SetValue(ping, question.Answer);
                // Boxed as float because reflection SetValue does not convert, so the value's type
                // must match the property type.
                Entry.GetProperty("GetTotalScore").SetValue(ping, (float)question.Score);
                Entry.GetProperty("AllGM").SetValue(ping, false);
                var score = (float)Entry.GetMethod("Ping", Type.EmptyTypes).Invoke(ping, null);
                // A negative result means failure and is stored as 0; e.g. -1 → 0, 7.5 → 7.5.
                question.GradeScore = score < 0 ? 0 : (decimal)score;
                question.ErrorMessage = string.Join(Environment.NewLine,
                    new[] { "ShowErr", "GradingMessage" }.Select(o => Entry.GetProperty(o).GetValue(ping) as string).Where(o => !string.IsNullOrEmpty(o)));
            }
            catch (TargetInvocationException exc)
            {
                // A failure inside the module scores 0 and keeps the innermost message.
                question.GradeScore = 0;
                question.ErrorMessage = (exc.InnerException ?? exc).Message;
            }
        }
    }
}
