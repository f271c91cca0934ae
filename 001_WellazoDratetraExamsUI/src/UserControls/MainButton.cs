using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// 练习首页左侧的菜单按钮：显示 Text，选中的按钮（IsChoiced）加粗。
    /// </summary>
    public class MainButton : Button
    {
        public static DependencyProperty TextProperty { get; } =
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(MainButton));

        public static DependencyProperty IsChoicedProperty { get; } =
            DependencyProperty.Register(nameof(IsChoiced), typeof(bool), typeof(MainButton),
                new PropertyMetadata(false, (d, e) => ((MainButton)d).FontWeight = (bool)e.NewValue ? FontWeights.Bold : FontWeights.Normal));

        /// <summary>
        /// false 时按钮的功能要经加密模块（EncryptModule.StartAction）放行。
        /// </summary>
        public static DependencyProperty CanUseProperty { get; } =
            DependencyProperty.Register(nameof(CanUse), typeof(bool), typeof(MainButton), new PropertyMetadata(true));

        public MainButton()
        {
            // The content is bound to this control's Text, so setting Text updates the shown
            // label.
            SetBinding(ContentProperty, new Binding(nameof(Text)) { Source = this });
            // These are local values, so they take precedence over style setters for the same
            // properties.
            Height = 40;
            Foreground = System.Windows.Media.Brushes.White;
            Background = System.Windows.Media.Brushes.Transparent;
            BorderThickness = new Thickness(0);
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsChoiced
        {
            get { return (bool)GetValue(IsChoicedProperty); }
            set { SetValue(IsChoicedProperty, value); }
        }

        public bool CanUse
        {
            get { return (bool)GetValue(CanUseProperty); }
            set { SetValue(CanUseProperty, value); }
        }
    }
}
