using System;

namespace Wellazo.Dratetra.Exams.Communications.Models
{
    /// <summary>
    /// 一次练习的成绩，以 JSON 在文件端口的 /api/exam 上传和读取。
    /// </summary>
    public class ExciseScore
    {
        public DateTime ExamTime { get; set; }

        /// <summary>
        /// 各题得分，"题目标识=得分;…"。
        /// </summary>
        public string ItemsScore { get; set; }

        /// <summary>
        /// 专项练习的题型；整卷练习为 null。
        /// </summary>
        public string QuestionTypeId { get; set; }

        public int Score { get; set; }

        public int SetNo { get; set; }

        /// <summary>
        /// 客户端在此存放考试的标识（登录回复的 ExamId）。
        /// </summary>
        public Guid StudentId { get; set; }

        public Guid SubjectId { get; set; }

        public int ExamTimes { get; set; }
    }
}
