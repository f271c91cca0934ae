/*
 * Code-behind for a user control whose only logic is loading its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// ContractUs.xaml 的交互逻辑
    /// </summary>
    public partial class ContractUs : UserControl
    {
        public ContractUs()
        {
            InitializeComponent();
        }
    }
}
