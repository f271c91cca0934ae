/*
 * Code-behind for a note user control whose constructor only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// Interaction logic for UCMyNote.xaml
    /// </summary>
    public partial class UCMyNote : UserControl
    {
        public UCMyNote()
        {
            InitializeComponent();
        }

        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {

        }

    }

}
