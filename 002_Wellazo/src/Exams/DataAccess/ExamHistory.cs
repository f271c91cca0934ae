using System;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 整套试卷的练习记录。
    /// </summary>
    public class ExamHistory
    {
        /// <summary>
        /// The program sets this key, because ExamDbContext turns off store-generated keys.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 模拟考试的记录（练习记录为 false）。
        /// </summary>
        public bool VirtualExam { get; set; }

        /// <summary>
        /// 套号。
        /// </summary>
        public int SetNo { get; set; }

        public int LastScore { get; set; }

        public int TotalScore { get; set; }

        public int ExamTimes { get; set; }

        public DateTime LastExamTime { get; set; }
    }
}
