/*
 * A Button subclass built from its XAML markup, with ImageSource as a plain CLR string property.
 */
using System.Windows.Controls;

namespace Wellazo.Wpf.Controls
{
    /// <summary>
    /// Interaction logic for ImageButton.xaml
    /// </summary>
    public partial class ImageButton : Button
    {
        public ImageButton() : base()
        {
            InitializeComponent();
        }

        public string ImageSource { get; set; }
    }
}
