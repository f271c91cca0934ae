namespace Wellazo.Exams
{
    /// <summary>
    /// 交卷时的评分方式。
    /// </summary>
    public enum GradeMethod
    {
        /// <summary>
        /// 交卷时逐题重新评分（操作题经 ScoreFactory 由评分模块评分）。
        /// </summary>
        All,
        /// <summary>
        /// 交卷时不再评分，提交各题已有的得分。
        /// </summary>
        None,
    }
}
