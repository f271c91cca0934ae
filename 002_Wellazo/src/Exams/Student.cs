namespace Wellazo.Exams
{
    /// <summary>
    /// 考生。
    /// </summary>
    public class Student
    {
        /// <summary>
        /// 没有准考证号时使用的考生文件夹名。
        /// </summary>
        public static string DefaultNo { get; } = "default";

        /// <summary>
        /// 准考证号。
        /// </summary>
        public string ExamNo { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 考试批次。
        /// </summary>
        public string BatchNo { get; set; }

        public string CurrentExamId { get; set; }
    }
}
