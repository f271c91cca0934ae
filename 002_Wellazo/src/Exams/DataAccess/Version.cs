namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 题库版本（有记录即为当前格式的题库）。
    /// </summary>
    public class Version
    {
        /// <summary>
        /// Only whether a row exists matters, not the Id value.
        /// </summary>
        public int Id { get; set; }
    }
}
