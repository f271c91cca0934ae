using System.Collections.Generic;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 试卷方案：各科目各题型的题数、顺序。
    /// </summary>
    public partial class PaperSolution
    {
        public int Id { get; set; }

        public virtual ICollection<SolutionQuestionType> SolutionQuestiontypes { get; set; } = new List<SolutionQuestionType>();
    }
}
