using System;
using System.Drawing;
using System.Windows.Forms;

namespace Wellazo.Windows.Forms
{
    /// <summary>
    /// 到时自动关闭的消息框。
    /// </summary>
    public static class ExtendedMessageBox
    {
        /// <summary>
        /// 显示消息框，<paramref name="timeout"/> 毫秒内无人点击时自动关闭并返回 <see cref="DialogResult.Cancel"/>。
        /// </summary>
        /// <param name="owner">所有者窗口的句柄，IntPtr.Zero 表示没有所有者。</param>
        public static DialogResult Show(IntPtr owner, string text, string caption, MessageBoxButtons buttons, int timeout)
        {
            // The timer is a Windows Forms timer, so Tick runs on the UI thread. timeout must be
            // at least 1, because Interval rejects smaller values.
            using (var form = new Form
            {
                Text = caption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = owner == IntPtr.Zero ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent,
                ClientSize = new Size(320, 110),
            })
            using (var timer = new Timer { Interval = timeout })
            {
                var label = new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
                var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                // In the right-to-left panel the first result sits rightmost: OKCancel puts Cancel
                // at the right and OK to its left.
                foreach (var result in Results(buttons))
                {
                    // Text is the enum name, such as "OK". A button with a DialogResult closes the
                    // modal form with that result.
                    var button = new Button { Text = result.ToString(), DialogResult = result };
                    panel.Controls.Add(button);
                }
                // The Fill label is added before the bottom panel because later-added controls
                // dock first; the label then fills what the panel leaves.
                form.Controls.Add(label);
                form.Controls.Add(panel);
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    // A modal form closed this way returns Cancel.
                    form.Close();
                };
                // Counting starts once the form is on screen.
                form.Shown += (s, e) => timer.Start();
                // A handle with no control of this process gives null, and the box is then shown
                // without an owner.
                var window = owner == IntPtr.Zero ? null : Control.FromHandle(owner);
                return window == null ? form.ShowDialog() : form.ShowDialog(window);
            }
        }

        /// <summary>
        /// 各按钮的结果，从右到左排列。
        /// </summary>
        private static DialogResult[] Results(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.Cancel, DialogResult.OK };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Ignore, DialogResult.Retry, DialogResult.Abort };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Cancel, DialogResult.Retry };
                default: return new[] { DialogResult.OK };
            }
        }
    }
}
