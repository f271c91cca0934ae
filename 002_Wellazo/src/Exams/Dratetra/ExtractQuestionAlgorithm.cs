using System;
using System.Collections.Generic;
using System.Linq;
using Wellazo.Collections;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// 抽题：按套号从组卷信息中取出一套试卷。
    /// </summary>
    public class ExtractQuestionAlgorithm
    {
        /// <summary>
        /// One shared instance serves every random extraction.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// 组卷信息（题库的 SetInfos）。
        /// </summary>
        public List<SetInfo> SetInfos { get; set; }

        public PaperSolution PaperSolution { get; set; }

        /// <summary>
        /// 最大套号，套号为 1..MaxSetNo。
        /// </summary>
        public int MaxSetNo { get; set; }

        /// <summary>
        /// 方案各题型在题库中的试题总数。
        /// </summary>
        public Dictionary<SolutionQuestionType, int> QuestionTypeQuestionCount { get; set; }

        /// <summary>
        /// 第 setNo 套试卷：按方案的题型顺序，每个题型取该套中此科目此题型的 Count 道题。
        /// 该套没有试题时抛出 InvalidOperationException。
        /// </summary>
        public GroupDictionary<QuestionType, Question> Extract(int setNo)
        {
            var questions = new GroupDictionary<QuestionType, Question>();
            foreach (var solutionQuestionType in PaperSolution.SolutionQuestiontypes.OrderBy(o => o.Order))
            {
                // Type and subject are matched by Id. The order of SetInfos decides which
                // questions Take keeps.
                var setInfos = SetInfos.Where(o => o.No == setNo
                    && o.Question.QuestionType.Id == solutionQuestionType.QuestionType.Id
                    && o.Question.Subject.Id == solutionQuestionType.Subject.Id);
                foreach (var setInfo in setInfos.Take(solutionQuestionType.Count))
                    questions.Add(solutionQuestionType.QuestionType, setInfo.Question);
            }
            // The exception is thrown only when the whole set is empty. A set that lacks some
            // types is still returned.
            if (questions.Count == 0)
                throw new InvalidOperationException($"第 {setNo} 套试卷没有试题。");
            return questions;
        }

        /// <summary>
        /// 随机一套（1..MaxSetNo）。
        /// </summary>
        public GroupDictionary<QuestionType, Question> Extract(out int setNo)
        {
            // The upper bound of Next is exclusive, so MaxSetNo 5 gives a set number from 1 to 5.
            setNo = random.Next(1, MaxSetNo + 1);
            return Extract(setNo);
        }
    }
}
