using System;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 一个知识点下某题型试题的练习计数。
    /// </summary>
    public class KnowledgeQuestionCount
    {
        public Guid Id { get; set; }

        /// <summary>
        /// Counts are kept per pair of knowledge point and question type.
        /// </summary>
        public virtual Knowledge Knowledge { get; set; }

        public virtual QuestionType QuestionType { get; set; }

        /// <summary>
        /// 已练习的试题数。
        /// </summary>
        public int ExciseCount { get; set; }

        /// <summary>
        /// 做错的试题数。
        /// </summary>
        public int ErrorCount { get; set; }
    }
}
