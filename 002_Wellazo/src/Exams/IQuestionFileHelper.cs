using System.Drawing;

namespace Wellazo.Exams
{
    /// <summary>
    /// 试题文件帮助：题型对应的作答程序、考生文件夹和题型图标。
    /// </summary>
    public interface IQuestionFileHelper
    {
        /// <summary>
        /// 题型的作答程序路径（注册表中登记的默认位置），没有登记时为 null。
        /// </summary>
        string ExeDefaultPath(IQuestionType type);

        /// <summary>
        /// 准备考生文件夹。
        /// </summary>
        bool InitExamFolder(string path);

        /// <summary>
        /// 题型按钮的图标。
        /// </summary>
        /// <param name="over">选中（鼠标悬停）状态的图标。</param>
        /// <param name="noattach">不按难度，直接按题型代码取图标。</param>
        Image Query(IQuestionType type, bool over = false, bool noattach = false);
    }
}
