using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 试卷方案：各科目各题型的题数、顺序。
    /// </summary>
    public class PaperSolution
    {
        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 科目编码（数字串，如 "000003"）。
        /// </summary>
        public string SubjectCode { get; set; }

        /// <summary>
        /// 考试时长（秒）。
        /// </summary>
        public int ExamTimeSpan { get; set; }

        /// <summary>
        /// Starts as an empty list. The order within the paper comes from each item's Order, not
        /// from its position in the list.
        /// </summary>
        public virtual ICollection<SolutionQuestionType> SolutionQuestiontypes { get; set; } = new List<SolutionQuestionType>();

        /// <summary>
        /// 方案中带素材的题型（操作题）。
        /// </summary>
        [NotMapped]
        public IEnumerable<QuestionType> WithAttachmentQuestionType => SolutionQuestiontypes.Select(o => o.QuestionType).Where(o => o.IsOperationType).Distinct();
    }
}
