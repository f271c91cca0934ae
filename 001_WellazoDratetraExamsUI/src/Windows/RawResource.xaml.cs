using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace Wellazo.Dratetra.Exams.UI.Windows
{
    /// <summary>
    /// 列出解压出的原始素材；双击文件（或不分组的文件夹）用系统程序打开，双击分组的文件夹（按题号）列出其内容。
    /// </summary>
    public partial class RawResource : Window
    {
        IList<FileDescription> Files { get; }
        /// <summary>
        /// 文件夹名 → 其中的文件和文件夹。
        /// </summary>
        Dictionary<string, List<FileDescription>> Groups { get; }

        /// <summary>
        /// With no groups, every double-click opens the item with the system program.
        /// </summary>
        public RawResource(IList<FileDescription> files) : this(new Dictionary<string, List<FileDescription>>(), files)
        {
        }

        public RawResource(Dictionary<string, List<FileDescription>> groups, IList<FileDescription> files)
        {
            InitializeComponent();
            Groups = groups;
            Files = files;
            dgFiles.ItemsSource = files;
        }

        private void dgFiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Ignores double-clicks when no file row is selected.
            if (!(dgFiles.SelectedItem is FileDescription file)) return;
            // A folder is listed here only if its Name is a key in Groups. Any other folder is
            // opened by the system.
            if (file.IsFolder && Groups.ContainsKey(file.Name))
            {
                // Back always returns to the top list, not to the previous level.
                dgFiles.ItemsSource = Groups[file.Name];
                btnBack.Visibility = Visibility.Visible;
            }
            else
                Process.Start(file.FullName);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            dgFiles.ItemsSource = Files;
            btnBack.Visibility = Visibility.Collapsed;
        }
    }
}
