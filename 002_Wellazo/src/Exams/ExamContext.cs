namespace Wellazo.Exams
{
    /// <summary>
    /// 一次考试或练习的上下文。
    /// </summary>
    public partial class ExamContext
    {
    }
}
