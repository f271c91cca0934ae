using System.Windows;

namespace Wellazo.Dratetra.Exams.UI
{
    /// <summary>
    /// 练习主界面中可初始化的视图：每次切换到该视图时调用 Initliaze。
    /// </summary>
    public interface IInitliazableControl
    {
        void Initliaze();

        /// <summary>
        /// 主界面窗口，视图由它打开下一个窗口。
        /// </summary>
        Window MainWindow { get; set; }
    }
}
