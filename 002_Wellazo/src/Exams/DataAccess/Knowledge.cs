using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 知识点（章节）。
    /// </summary>
    public partial class Knowledge
    {
        public string Name { get; set; }

        /// <summary>
        /// 知识点编码，同级知识点按它排序。
        /// </summary>
        public string SourceCode { get; set; }

        /// <summary>
        /// 本知识点及其下级的各题型试题数。
        /// </summary>
        [NotMapped]
        public IDictionary<QuestionType, int> TotalCount { get; } = new Dictionary<QuestionType, int>();

        /// <summary>
        /// 本知识点及其下级的各题型已练习的试题数。
        /// </summary>
        [NotMapped]
        public IDictionary<QuestionType, int> TotalExcisedCount { get; } = new Dictionary<QuestionType, int>();
    }
}
