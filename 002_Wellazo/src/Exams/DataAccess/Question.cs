namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 试题。
    /// </summary>
    public partial class Question
    {
        /// <summary>
        /// 试题素材编号；为 Guid 时素材和答案压缩包带密码。
        /// </summary>
        public string SourceNo { get; set; }

        /// <summary>
        /// 素材压缩包。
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

        public virtual Subject Subject { get; set; }

        public virtual QuestionType QuestionType { get; set; }
    }
}
