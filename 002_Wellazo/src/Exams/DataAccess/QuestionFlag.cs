using System;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 试题标记（与 Question.QuestionFlags 同一列 Flag）。
    /// </summary>
    [Flags]
    public enum QuestionFlag
    {
        None = 0,

        /// <summary>
        /// 最近一年新出的试题。
        /// </summary>
        LastReleaseYear = 1,

        /// <summary>
        /// 试用试题。
        /// </summary>
        IsTryUse = 2,
    }
}
