/*
 * Opens exam resources under the application base directory's docs folder: one handler opens an
 * RTF outline with its associated program and shows an error box if that fails, the other opens
 * the folder itself.
 */
using System;
using System.Windows.Controls;
using System.Windows;

using Wellazo.Exams.DataAccess;
using Wellazo.Exams;
using System.Data.Entity;

using System.Diagnostics;
using System.ComponentModel;

using Exam.UI;
using Exam.Code;
using System.IO;
using System.Windows.Threading;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCExamResource.xaml 的交互逻辑
    /// </summary>
    public partial class UCExamResource : UserControl
    {
        public UCExamResource()
        {
            InitializeComponent();
        }

        private void OpenExamDaGang(object sender, RoutedEventArgs args)
        {
            try
            {
                // 打开考试大纲。
                Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "docs", "windjksdg.rtf"));
            }
            catch (Win32Exception)
            {
                // Process.Start raises Win32Exception when the file cannot be opened, for example
                // when no program is associated with it; other exception types still propagate.
                System.Windows.Forms.MessageBox.Show("未找到合适的程序打开考试大纲。", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void OpenStudentJiangyi(object sender, RoutedEventArgs args)
        {
            // 打开学生讲义。
            Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "docs"));
        }
    }
}
