using System;

namespace Wellazo.Exams
{
    /// <summary>
    /// 服务器允许的练习功能。
    /// </summary>
    [Flags]
    public enum ExciseFunction
    {
        /// <summary>
        /// Flags combine; e.g. ShowDemo | ViewAnswer = 9.
        /// </summary>
        None = 0,
        ShowDemo = 1,
        UsePractice = 2,
        ViewAnalysis = 4,
        ViewAnswer = 8,
    }
}
