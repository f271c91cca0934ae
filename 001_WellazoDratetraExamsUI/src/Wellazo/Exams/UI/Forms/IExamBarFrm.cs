namespace Wellazo.Exams.UI.Forms
{
    /// <summary>
    /// 考试条：显示剩余时间，评分和交卷。
    /// </summary>
    public interface IExamBarFrm
    {
        /// <summary>
        /// 考试条自动隐藏，不占用屏幕高度。
        /// </summary>
        bool AutoHide { get; }

        int Height { get; }

        /// <summary>
        /// 评一道题并显示得分。
        /// </summary>
        void Commit(Wellazo.Exams.DataAccess.Question question);
    }
}
