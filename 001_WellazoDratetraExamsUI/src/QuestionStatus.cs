namespace Wellazo.Dratetra.Exams.UI
{
    /// <summary>
    /// 答题卡上一道题的状态。
    /// </summary>
    public enum QuestionStatus
    {
        /// <summary>
        /// 未做
        /// </summary>
        NoDo,
        /// <summary>
        /// 正确
        /// </summary>
        Correct,
        /// <summary>
        /// 错误
        /// </summary>
        Error,
    }
}
