using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra.UI.Forms
{
    /// <summary>
    /// 启动画面：程序加载时显示的无边框窗口。
    /// </summary>
    public partial class Splash : Form
    {
        public Splash()
        {
            InitializeComponent();
        }
    }
}
