using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 试题。
    /// </summary>
    public class Question
    {
        /// <summary>
        /// 试题标记（Flag 列）。
        /// </summary>
        [Flags]
        public enum QuestionFlags
        {
            None = 0,

            /// <summary>
            /// 新增试题。
            /// </summary>
            AddnewFlag = 1,

            /// <summary>
            /// 试用试题。
            /// </summary>
            TryUseFlag = 2,
        }

        public Guid Id { get; set; }

        /// <summary>
        /// 题干（RTF，UseHtml 时为 HTML）。
        /// </summary>
        public string Title { get; set; }

        public bool UseHtml { get; set; }

        /// <summary>
        /// 选择题：正确选项的位值（第 i 个选项为 1 &lt;&lt; i）；操作题：评分规则 XML（根 QuestItem）。
        /// </summary>
        public string Answer { get; set; }

        /// <summary>
        /// 试题解析。
        /// </summary>
        public string Analyse { get; set; }

        public string Keyword { get; set; }

        /// <summary>
        /// 试题素材编号；为 Guid 时素材和答案压缩包带密码。
        /// </summary>
        public string SourceNo { get; set; }

        /// <summary>
        /// 素材压缩包（选择题为选项，见 ChoiceItem.ParseFrom）。
        /// </summary>
        public byte[] SourceAttach { get; set; }

        /// <summary>
        /// 答案压缩包。
        /// </summary>
        public byte[] AnswerAttach { get; set; }

        /// <summary>
        /// 题号。
        /// </summary>
        public int QuestionNo { get; set; }

        /// <summary>
        /// 按试卷方案算出的题号（ExamHelper.GetQuestionNo 的缓存）。
        /// </summary>
        public int SetQuestioNo { get; set; }

        /// <summary>
        /// 试题所属的真题卷号。
        /// </summary>
        public int DefaultSetNo { get; set; }

        public QuestionFlags Flag { get; set; }

        /// <summary>
        /// 分值。
        /// </summary>
        public decimal Score { get; set; }

        /// <summary>
        /// 评分得分。
        /// </summary>
        public decimal GradeScore { get; set; }

        public int ExamScore { get; set; }

        /// <summary>
        /// 评分信息。
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 考生答案（选择题为所选选项的位值）。
        /// </summary>
        public string StudentAnswer { get; set; }

        public bool IsDone { get; set; }

        /// <summary>
        /// 练习次数。
        /// </summary>
        public int ExtractionTimes { get; set; }

        /// <summary>
        /// 做错次数（-1：做错后已改对）。
        /// </summary>
        public int ErrorTimes { get; set; }

        /// <summary>
        /// 已收藏。
        /// </summary>
        public bool Collected { get; set; }

        /// <summary>
        /// 笔记。
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// 搜索结果中的临时序号。
        /// </summary>
        [NotMapped]
        public int TempOrder { get; set; }

        /// <summary>
        /// 解压出的素材文件。
        /// </summary>
        [NotMapped]
        public string[] FileNames { get; set; }

        public virtual Subject Subject { get; set; }

        public virtual QuestionType QuestionType { get; set; }

        public virtual Knowledge Knowledge { get; set; }
    }
}
