namespace Wellazo.Dratetra.Exams.UI.Windows
{
    /// <summary>
    /// 练习主界面的工作方式，决定显示哪些功能。
    /// </summary>
    public enum WorkMode
    {
        /// <summary>
        /// 全部功能。
        /// </summary>
        Default,
        /// <summary>
        /// 练习客户端（015）：与 Default 相同，显示全部练习功能。
        /// </summary>
        Exercise = Default,
        /// <summary>
        /// 网络版：只有章节、专项和综合练习。
        /// </summary>
        Net,
        /// <summary>
        /// 单机版。
        /// </summary>
        PC,
    }
}
