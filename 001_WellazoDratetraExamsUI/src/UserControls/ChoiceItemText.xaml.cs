/*
 * A radio button that shows a choice's number followed by its rich-text content. IsChecked exposes
 * the base radio button's IsChecked dependency property as a plain bool, reading null as false,
 * and ShowLight is a separate bool property that defaults to false. RichText and ItemNo are plain
 * properties, so nothing new is shown until Update is called after setting them.
 */
using Wellazo.Wpf.Controls;
using System.Windows;
using System.Windows.Controls;


namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// 选择项单选按钮
    /// </summary>
    public partial class ChoiceItemText : RadioButton
    {
        //
        // 摘要:
        //     初始化 ChoiceItemText 类的新实例
        public ChoiceItemText()
        {
            InitializeComponent();
        }

        //
        // 摘要:
        //     当前选择项的IsChecked属性
        public bool IsChecked { get => (bool?)GetValue(IsCheckedPorperty) == true; set => SetValue(IsCheckedPorperty, value); }
        //
        // 摘要:
        //     定义IsChecked属性的依赖项属性
        public static DependencyProperty IsCheckedPorperty { get; } = RadioButton.IsCheckedProperty;

        //
        // 摘要:
        //     当前选择项是否高亮显示
        public bool ShowLight { get => (bool)GetValue(ShowLightPorperty); set => SetValue(ShowLightPorperty, value); }
        //
        // 摘要:
        //     定义ShowLight属性的依赖项属性
        public static DependencyProperty ShowLightPorperty { get; } = DependencyProperty.Register(nameof(ShowLight), typeof(bool), typeof(ChoiceItemText), new PropertyMetadata(false));

        /// <summary>
        /// RTF格式内容
        /// </summary>
        public string RichText { get; set; }

        /// <summary>
        /// 选项编号
        /// </summary>
        public string ItemNo { get; set; }

        /// <summary>
        /// 刷新显示的选项编号和内容
        /// </summary>
        public void Update()
        {
            // Clearing first makes repeated Update calls replace the content rather than add a
            // second copy.
            rtfContent.Document.Blocks.Clear();
            // The number goes in as plain text before the rich content, so it leads the displayed
            // choice.
            rtfContent.AppendText(ItemNo);
            RichTextBoxHelper.AppendRichText(this.rtfContent, RichText);
        }
    }
}
