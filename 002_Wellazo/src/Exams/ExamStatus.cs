namespace Wellazo.Exams
{
    /// <summary>
    /// 考试的进行状态。
    /// </summary>
    public enum ExamStatus
    {
        Begin,
        Completed,
    }
}
