using System.Windows.Forms;

namespace Wellazo.Windows.Forms
{
    public static class FormHelper
    {
        /// <summary>
        /// 从 <paramref name="parent"/> 打开下一个窗体。
        /// </summary>
        /// <param name="closeParent">打开后关闭父窗体（否则隐藏它）。</param>
        /// <param name="showParentOnClosed">下一个窗体关闭后重新显示父窗体（父窗体未关闭时）。</param>
        /// <param name="modal">模式显示，下一个窗体关闭后才返回。</param>
        public static void ShowNext(this Form parent, Form next, bool closeParent = false, bool showParentOnClosed = true, bool modal = false)
        {
            // The parent is shown again only when it is kept; a closed parent is never reshown.
            if (showParentOnClosed && !closeParent)
                next.FormClosed += (s, e) => parent.Show();
            parent.Hide();
            if (closeParent)
                next.Shown += (s, e) => parent.Close();
            // Modal blocks until next closes; the parent stays hidden meanwhile.
            if (modal)
                next.ShowDialog();
            else
                next.Show();
        }

        /// <summary>
        /// 置顶显示模式对话框。
        /// </summary>
        public static DialogResult ShowTopDialog(this Form form)
        {
            form.TopMost = true;
            return form.ShowDialog();
        }
    }
}
