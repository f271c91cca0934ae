using System.Windows;
using Wellazo.Windows;
using Form = System.Windows.Forms.Form;

namespace Wellazo.Wpf
{
    /// <summary>
    /// 从当前窗口切换到下一个窗口（WPF 窗口或 WinForms 窗体）。
    /// The current window is hidden while the next one shows. Sync shows the next one modally and
    /// returns when it closes; Async returns at once. When the next one closes, the current one is
    /// shown again, or closed when the caller passes closeCurrent.
    /// </summary>
    public static class WindowHelper
    {
        public static void ShowNext(this Window current, object next, bool closeCurrent = false, DispatchNextWindowMethod dispatchNextWindowMethod = DispatchNextWindowMethod.Async)
        {
            if (current.IsVisible)
                current.Hide();
            ShowNext(next, dispatchNextWindowMethod, closeCurrent ? (System.Action)current.Close : current.Show);
        }

        public static void ShowNext(this Form current, object next, bool closeCurrent = false, DispatchNextWindowMethod dispatchNextWindowMethod = DispatchNextWindowMethod.Async)
        {
            if (current.Visible)
                current.Hide();
            ShowNext(next, dispatchNextWindowMethod, closeCurrent ? (System.Action)current.Close : current.Show);
        }

        private static void ShowNext(object next, DispatchNextWindowMethod method, System.Action afterClosed)
        {
            if (next is Window window)
            {
                if (method == DispatchNextWindowMethod.Sync)
                {
                    window.ShowDialog();
                    afterClosed();
                }
                else
                {
                    window.Closed += (s, e) => afterClosed();
                    window.Show();
                }
            }
            else if (next is Form form)
            {
                if (method == DispatchNextWindowMethod.Sync)
                {
                    form.ShowDialog();
                    afterClosed();
                }
                else
                {
                    form.FormClosed += (s, e) => afterClosed();
                    form.Show();
                }
            }
        }
    }
}
