/*
 * Attached properties that let XAML bind to a PasswordBox's password length, since Password itself
 * is not a dependency property. Setting IsMonitoring to true on a PasswordBox subscribes the
 * static PasswordChanged handler. From then on, every edit copies Password.Length into the
 * attached PasswordLength on that same box. Setting IsMonitoring back to false unsubscribes the
 * handler. Styles or triggers can then react to PasswordLength, for example showing a watermark
 * while it is 0.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Wpf.Controls
{
    public class PasswordBoxWaterMark : DependencyObject
    {
        /// <summary>
        /// 是否监听
        /// </summary>
        public static readonly DependencyProperty IsMonitoringProperty =
          DependencyProperty.RegisterAttached("IsMonitoring", typeof(bool), typeof(PasswordBoxWaterMark), new UIPropertyMetadata(false, OnPasswordBoxChanged));

         /// <summary>
        /// 水印密码长度显示
        /// </summary>
        public static readonly DependencyProperty PasswordLengthProperty =
        DependencyProperty.RegisterAttached("PasswordLength", typeof(int), typeof(PasswordBoxWaterMark), new UIPropertyMetadata(0));

        #region IsMonitoringProperty的附加方法
        public static bool GetIsMonitoring(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsMonitoringProperty);
        }

        public static void SetIsMonitoring(DependencyObject obj, bool value)
        {
            obj.SetValue(IsMonitoringProperty, value);
        }
        #endregion

        #region PasswordLengthProperty的附加方法

        public static int GetPasswordLength(DependencyObject obj)
        {
            return (int)obj.GetValue(PasswordLengthProperty);
        }

        public static void SetPasswordLength(DependencyObject obj, int value)
        {
            obj.SetValue(PasswordLengthProperty, value);
        } 
        #endregion

        #region OnPasswordBoxChanged
        /// <param name="d">d是依赖项属性所属的对象</param>
        /// <param name="e">e有新旧值</param>
        private static void OnPasswordBoxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Targets other than a PasswordBox are ignored, so setting IsMonitoring on any other
            // element has no effect.
            PasswordBox passwordBox = d as PasswordBox;
            if (passwordBox == null)
                return;
            // The callback runs only when the value actually changes, so setting true twice does
            // not subscribe twice. Because the handler is one static method, the -= on false
            // removes exactly what the += on true added.
            if ((bool)e.NewValue)
            {
                //绑定事件
                passwordBox.PasswordChanged += PasswordChanged;
            }
            else
            {
                passwordBox.PasswordChanged -= PasswordChanged;
            }
        }
        #endregion

        #region PasswordChanged 
        /// <param name="sender">sender为发送源对象</param>
        /// <param name="e">消息路由时所传送的相关信息的类</param>
        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            if (passwordBox == null)
                return;
            // Typing "abc" sets PasswordLength to 3, and clearing the box sets it back to 0.
            passwordBox.SetValue(PasswordLengthProperty, passwordBox.Password.Length);
        } 
        #endregion
    }
}
