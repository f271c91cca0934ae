namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 试卷方案中的一个题型：所属科目、顺序、题数。
    /// </summary>
    public partial class SolutionQuestionType
    {
        public int Id { get; set; }

        public virtual Subject Subject { get; set; }

        public virtual QuestionType QuestionType { get; set; }

        public int Order { get; set; }

        public int Count { get; set; }
    }
}
