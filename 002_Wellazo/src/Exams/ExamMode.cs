using System;

namespace Wellazo.Exams
{
    /// <summary>
    /// 考试方式。正式考试在各处分别写作 Exam 和 Normal，两者是同一个值。
    /// </summary>
    [Flags]
    public enum ExamMode
    {
        /// <summary>
        /// 正式考试。
        /// </summary>
        Exam = 1,
        Normal = Exam,
        /// <summary>
        /// 练习（服务器给出的非考试方式）。
        /// </summary>
        Exercise = 2,
        /// <summary>
        /// 章节练习。
        /// </summary>
        Practice = 4,
        /// <summary>
        /// 教学演示。
        /// </summary>
        Tutorial = 8,
        /// <summary>
        /// 整卷练习（综合练习、模拟考试中抽一套题，不计时）。
        /// </summary>
        Formal = 16,
    }
}
