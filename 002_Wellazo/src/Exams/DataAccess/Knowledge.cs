using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using Wellazo.Collections.Trees;
using Wellazo.Exams.DataAccess.Contexts;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 知识点（章节）。
    /// </summary>
    public class Knowledge
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 知识点编码，同级知识点按它排序。
        /// </summary>
        public string SourceCode { get; set; }

        /// <summary>
        /// 上级知识点（科目的根知识点没有）。
        /// </summary>
        public virtual Knowledge Parent { get; set; }

        public virtual ICollection<Knowledge> Children { get; set; } = new List<Knowledge>();

        /// <summary>
        /// 本知识点下各题型的练习计数。
        /// </summary>
        public virtual ICollection<KnowledgeQuestionCount> QuestionCounts { get; set; } = new List<KnowledgeQuestionCount>();

        /// <summary>
        /// 本知识点下各题型的练习计数，按题型。
        /// </summary>
        [NotMapped]
        public IDictionary<QuestionType, KnowledgeQuestionCount> TotalCountOfQuestion => QuestionCounts.ToDictionary(o => o.QuestionType);

        /// <summary>
        /// 本知识点及其下级的各题型试题数（由 KnowledgeTree 算出）。
        /// </summary>
        [NotMapped]
        public IDictionary<QuestionType, int> TotalCount { get; } = new Dictionary<QuestionType, int>();

        /// <summary>
        /// 本知识点及其下级的各题型已练习的试题数。
        /// </summary>
        [NotMapped]
        public IDictionary<QuestionType, int> TotalExcisedCount => TotalCount.Keys.ToDictionary(o => o, o => Sum(o, x => x.ExciseCount));

        /// <summary>
        /// 本知识点及其下级的各题型做错的试题数。
        /// </summary>
        [NotMapped]
        public IDictionary<QuestionType, int> TotalErrorCount => TotalCount.Keys.ToDictionary(o => o, o => Sum(o, x => x.ErrorCount));

        private int Sum(QuestionType questionType, Func<KnowledgeQuestionCount, int> count)
        {
            // This recurses through all descendants. For example, an own ExciseCount of 2 with
            // children at 3 and 1 gives 6.
            return QuestionCounts.Where(o => o.QuestionType == questionType).Sum(count) + Children.Sum(o => o.Sum(questionType, count));
        }

        /// <summary>
        /// 试卷方案中各科目的知识点树（从科目的根知识点起，同级按 SourceCode 排序），并算出各知识点的试题数；
        /// 有试题的知识点、题型缺少练习计数时补上（随下次 SaveChanges 存入题库）。
        /// </summary>
        public static IDictionary<Subject, Tree<Knowledge>> KnowledgeTree(ExamDbContext db, PaperSolution solution)
        {
            // This loads every knowledge point with its children and counts in one query, so the
            // recursion below walks tracked entities.
            db.Set<Knowledge>().Include(o => o.Children).Include(o => o.QuestionCounts.Select(x => x.QuestionType)).Load();
            var questionTypes = db.Set<QuestionType>().ToList();
            var trees = new Dictionary<Subject, Tree<Knowledge>>();
            // Distinct gives each subject one tree; otherwise trees.Add would throw for a subject
            // used by several question types.
            foreach (var subject in solution.SolutionQuestiontypes.Select(o => o.Subject).Distinct())
            {
                // Questions with no knowledge point are skipped, so they count toward no node.
                var counts = db.Questions.Where(o => o.Subject.Id == subject.Id && o.Knowledge != null)
                    .GroupBy(o => new { KnowledgeId = o.Knowledge.Id, QuestionTypeId = o.QuestionType.Id })
                    .Select(o => new { o.Key.KnowledgeId, o.Key.QuestionTypeId, Count = o.Count() })
                    .ToList();
                trees.Add(subject, new Tree<Knowledge>(Build(subject.Root)));

                TreeNode<Knowledge> Build(Knowledge knowledge)
                {
                    var node = new TreeNode<Knowledge>(knowledge);
                    // TotalCount is not saved to the database and lives on the tracked entity, so
                    // it is cleared before counting again on the same context.
                    knowledge.TotalCount.Clear();
                    foreach (var count in counts.Where(o => o.KnowledgeId == knowledge.Id))
                        knowledge.TotalCount.Add(questionTypes.First(o => o.Id == count.QuestionTypeId), count.Count);
                    foreach (var child in knowledge.Children.OrderBy(o => o.SourceCode))
                    {
                        // Each child is built before its counts are added, so they already include
                        // its whole subtree.
                        var childNode = Build(child);
                        node.Children.Add(childNode);
                        foreach (var count in child.TotalCount)
                            knowledge.TotalCount[count.Key] = (knowledge.TotalCount.TryGetValue(count.Key, out var total) ? total : 0) + count.Value;
                    }
                    // Covers types that only descendants have. The new entries are tracked and
                    // saved on the next SaveChanges.
                    foreach (var questionType in knowledge.TotalCount.Keys.Where(o => !knowledge.QuestionCounts.Any(x => x.QuestionType == o)))
                        knowledge.QuestionCounts.Add(new KnowledgeQuestionCount { Id = Guid.NewGuid(), Knowledge = knowledge, QuestionType = questionType });
                    return node;
                }
            }
            return trees;
        }
    }
}
