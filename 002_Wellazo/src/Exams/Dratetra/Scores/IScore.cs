using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// 一种题型的评分：调用其评分模块。
    /// </summary>
    public interface IScore
    {
        /// <summary>
        /// 检查该题型评分所用的程序是否存在；不存在时写日志并返回 false。
        /// </summary>
        bool CheckEnvironment(string questionTypeNo);

        /// <summary>
        /// 按试题的评分规则（Answer）和分值（Score）评阅 <paramref name="path"/> 下的考生文件，
        /// 结果写入试题的 GradeScore 和 ErrorMessage。
        /// </summary>
        void Grade(Question question, string path);
    }
}
