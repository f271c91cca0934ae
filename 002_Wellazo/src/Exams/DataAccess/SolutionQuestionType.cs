using System;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 试卷方案中的一个题型：所属科目、顺序、题数。
    /// </summary>
    public class SolutionQuestionType
    {
        public int Id { get; set; }

        public virtual Subject Subject { get; set; }

        /// <summary>
        /// Count caps the questions taken per set. Take returns fewer if the set holds fewer, and
        /// none if Count is 0 or less.
        /// </summary>
        public virtual QuestionType QuestionType { get; set; }

        /// <summary>
        /// Extraction walks types in ascending Order. Equal values keep their list order because
        /// OrderBy is stable.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 每套试卷抽取的题数。
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 该题型在试卷中的分值。
        /// </summary>
        public float Score { get; set; }

        /// <summary>
        /// 题库中该题型的试题总数。
        /// </summary>
        [Obsolete("抽题按 Count。")]
        public int TotalCount { get; set; }
    }
}
