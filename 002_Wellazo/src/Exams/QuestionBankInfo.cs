namespace Wellazo.Exams
{
    /// <summary>
    /// 服务器列出的一个题库（考试批次）。
    /// </summary>
    public class QuestionBankInfo
    {
        /// <summary>
        /// Values as listed by the server; this class only carries them.
        /// </summary>
        public string Id { get; set; }

        public string Name { get; set; }

        public string BatchNo { get; set; }

        public string ExamId { get; set; }

        /// <summary>
        /// 题库文件名（db 文件夹下）。
        /// </summary>
        public string Path { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// 服务器是否提供演示文件。
        /// </summary>
        public bool? DemoFileBasePath { get; set; }
    }
}
