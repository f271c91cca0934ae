namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 组卷信息：试题属于第 No 套试卷。
    /// </summary>
    public class SetInfo
    {
        public int Id { get; set; }

        /// <summary>
        /// 套号（从 1 起）。
        /// </summary>
        public int? No { get; set; }

        public virtual Question Question { get; set; }
    }
}
