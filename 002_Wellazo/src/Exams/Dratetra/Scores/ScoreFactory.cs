using System;
using System.Collections.Generic;
using System.IO;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// 按题型找出它的评分模块。先按题型编号 No 查表，再按 ExeFileName 的文件名查表（不区分大小写）；
    /// 表中没有的题型没有评分模块，返回 null。
    /// </summary>
    public class ScoreFactory
    {
        /// <summary>
        /// 键：题型编号或启动程序名；值：评分模块的入口类和评分所需的程序
        /// （COM ProgID，或以 .exe 结尾时为客户端目录下的程序，null 为无需程序）。
        /// </summary>
        private static readonly IDictionary<string, PingScore> Scores = new Dictionary<string, PingScore>(StringComparer.OrdinalIgnoreCase)
        {
            //IE、OE 仿真（013/1413）和 Windows 系统（45）
            { "13", new PingScore(typeof(BrabeRix.BOPing), "ie.exe", "oe.exe") },
            { "1413", new PingScore(typeof(BrabeRix.BOPing), "ie.exe", "oe.exe") },
            { "45", new PingScore(typeof(BrabeRix.BOPing)) },
            { "EXCEL.EXE", new PingScore(typeof(GalleRio.MSExcelPing), "Excel.Application") },
            { "POWERPNT.EXE", new PingScore(typeof(FenlaFen.MSPptPing), "PowerPoint.Application") },
            { "et.exe", new PingScore(typeof(LorreLio.KSEtPing), "Excel.Application") },
            { "WINWORD.EXE", new PingScore(typeof(MinoNex.KSWpsPing), "Word.Application") },
            { "wps.exe", new PingScore(typeof(MinoNex.KSWpsPing), "Word.Application") },
            { "wpp.exe", new PingScore(typeof(SysaTix.KSWppPing), "Kwpp.Application") },
            { "MSACCESS.EXE", new PingScore(typeof(ZenvoVia.MSAccessPing), "Access.Application") },
            //C、C++（OldCode 25、44 的启动程序）
            { "VCExpress.exe", new PingScore(typeof(RalvaLin.ProgPing)) },
        };

        /// <summary>
        /// A match on No wins over ExeFileName; e.g. type 13 uses the "13" entry whatever program
        /// it names.
        /// </summary>
        public IScore Create(QuestionType type)
        {
            if (Scores.TryGetValue(type.No.ToString(), out var score))
                return score;
            // Backslashes become slashes so the directory is stripped whichever separator is used;
            // e.g. C:\Office\EXCEL.EXE → EXCEL.EXE, matched ignoring case.
            var exe = string.IsNullOrEmpty(type.ExeFileName) ? "" : Path.GetFileName(type.ExeFileName.Replace('\\', '/'));
            // A type matched by neither key gets null.
            return Scores.TryGetValue(exe, out score) ? score : null;
        }

        /// <summary>
        /// The extra arguments are ignored; this gives the same result as Create(type).
        /// </summary>
        public IScore Create(QuestionType type, object a, object b)
        {
            return Create(type);
        }
    }
}
