/*
 * Code-behind for a user control that does nothing beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// ControlBox.xaml 的交互逻辑
    /// </summary>
    public partial class ControlBox : UserControl
    {
        public ControlBox()
        {
            InitializeComponent();
        }
    }
}
