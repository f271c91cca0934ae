using System.Collections.Generic;
using System.Linq;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;

namespace Wellazo.Exams
{
    /// <summary>
    /// 抽题用到的题库数据：套数、方案各题型的试题总数。
    /// </summary>
    public class QuestionBankContext
    {
        /// <summary>
        /// Both properties query it on every read, so nothing is cached. It is not disposed here.
        /// </summary>
        private readonly ExamDbContext db;

        public QuestionBankContext(ExamDbContext db)
        {
            this.db = db;
        }

        /// <summary>
        /// 套数（最大套号）。
        /// </summary>
        public int MaxSetCount => db.MaxSetNo;

#pragma warning disable CS0618
        /// <summary>
        /// 方案各题型的试题总数。
        /// </summary>
        public Dictionary<SolutionQuestionType, int> QuestionTypeCount => db.Set<SolutionQuestionType>().ToDictionary(o => o, o => o.TotalCount);
#pragma warning restore CS0618
    }
}
