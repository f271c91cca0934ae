namespace Wellazo.Exams
{
    /// <summary>
    /// 题型（IQuestionFileHelper 按它给出程序路径和图标）。
    /// </summary>
    public interface IQuestionType
    {
    }
}
