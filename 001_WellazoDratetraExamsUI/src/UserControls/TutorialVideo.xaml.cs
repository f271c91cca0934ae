/*
 * Code-behind for a user control whose only logic is loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls {
    /// <summary>
    /// TutorialVideo.xaml 的交互逻辑
    /// </summary>
    public partial class TutorialVideo: UserControl {
        public TutorialVideo()
        {
            InitializeComponent();
            
        }
    }
}
