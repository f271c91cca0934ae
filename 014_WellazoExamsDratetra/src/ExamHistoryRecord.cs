using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccessEntityFramework;

using System;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// 考试记录
    /// </summary>
    public class ExamHistoryRecord
    {
        /// <summary>
        /// 考试套题号
        /// </summary>
        public int SetNo { get; set; }

        /// <summary>
        /// 总次数
        /// </summary>
        public int Times { get; set; }

        /// <summary>
        /// 最高分
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// 最近考试时间
        /// </summary>
        public DateTime LastTime { get; set; }

        /// <summary>
        /// 总分数
        /// </summary>
        public int TotalScore { get; set; }

        /// <summary>
        /// 操作题
        /// </summary>
        public Question Question { get; set; }
    }
}
