/*
 * Docks a host Windows Forms window against the edge of the primary screen, maximises it below an
 * exam bar, centres it or minimises it, and changes the Windows desktop work area so other windows
 * keep clear of the docked strip. The constructor saves the original work area once into
 * DefaultRect. Every layout change first writes that rectangle back, then builds a new one from
 * FormWidth and the height returned by ExamBarHeight. Form and ExamBarHeight must be set before
 * UpdateForm has any effect, and unloading the control puts the saved work area back.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Windows.SDKs;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using static Wellazo.Windows.SDKs.NativeMethods;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// OperationPannelUserController.xaml 的交互逻辑
    /// </summary>
    public partial class OperationPannelUserController : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Target layout read by UpdateForm; Min only minimises, Normal restores the work area, and
        /// Left, Right and Max also reshape it.
        /// </summary>
        public enum FormState
        {
            Left,
            Right,
            Min,
            Max,
            Normal
        }

        /// <summary>
        /// Starts as Normal; the button handlers set it before calling UpdateForm, so it holds the
        /// last layout requested.
        /// </summary>
        public FormState FormPosState { get; set; } = FormState.Normal;

        #region GetDesktop
        #region DrawDesktop
        /// <summary>
        /// Win32 SystemParametersInfo entry that takes a string buffer as lpvParam, the shape used
        /// for wallpaper path queries.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool SystemParametersInfo(uint uAction, uint uParam, StringBuilder lpvParam, uint init);

        const uint SPI_GETDESKWALLPAPER = 0x73;

        #endregion


        /// <summary>
        /// Work area of the primary display as it was when the control was created; RestoreWorkarea
        /// copies it back, so it must stay the unmodified snapshot.
        /// </summary>
        NativeMethods.RECT DefaultRect = new NativeMethods.RECT();

        public OperationPannelUserController()
        {
            InitializeComponent();
            // The snapshot is taken before any docking, so later layouts can shrink the work area
            // and still return to the original.
            NativeMethods.SystemParametersInfo(NativeMethods.SPI.GET_WORK_AREA, 0u, ref DefaultRect, 0u);
            // Restoring on Unloaded keeps a docked layout from leaving the desktop work area
            // shrunk after the panel is gone.
            this.Unloaded += OperationPannelUserController_Unloaded;
        }

        private void OperationPannelUserController_Unloaded(object sender, RoutedEventArgs e)
        {
            RestoreWorkarea();
        }

        /// <summary>
        /// Width of the docked strip in the Left and Right states, and the amount those states cut
        /// from the work area.
        /// </summary>
        private int FormWidth { get; set; }

        private int FormHeight { get; set; }

        private Form mainFrom { get; set; }

        /// <summary>
        /// The setter fixes FormWidth at 500 whatever the form's own width and records the form's
        /// current height; value must not be null, since its Height is read.
        /// </summary>
        public Form Form
        {
            get
            {
                return mainFrom;
            }

            set
            {
                mainFrom = value;
                int height = value.Height;
                FormWidth = 500;
                FormHeight = height;
            }
        }
        /// <summary>
        /// Writes a copy of DefaultRect back as the work area and returns that copy, which callers
        /// then edit into their own layout; it also reapplies the remembered TopMost flag, undoing
        /// the TopMost that the docked states force on.
        /// </summary>
        private NativeMethods.RECT RestoreWorkarea()
        {
            NativeMethods.RECT rect = new NativeMethods.RECT()
            {
                Bottom = DefaultRect.Bottom,
                Left = DefaultRect.Left,
                Right = DefaultRect.Right,
                Top = DefaultRect.Top
            };
            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SET_WORK_AREA, 0u, ref rect, 0u);
            if (Form != null)
                Form.TopMost = TopMost;
            return rect;
        }

        /// <summary>
        /// Does nothing until Form is set; every branch except Min calls ExamBarHeight, so that
        /// delegate must be set as well.
        /// </summary>
        public void UpdateForm()
        {
            if (Form != null)
            {
                switch (FormPosState)
                {
                    case FormState.Max:
                    {
                        // The work area becomes the full screen width from the exam bar down to
                        // the original bottom, and the borderless form fills it; e.g. a work area
                        // 1080 high with a 40-pixel bar gives a form 1040 high at Top 40.
                        NativeMethods.RECT rect = RestoreWorkarea();
                        rect.Left = 0;
                        rect.Right = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right;
                        Form.FormBorderStyle = FormBorderStyle.None;
                        rect.Top = Form.Top = ExamBarHeight();
                            Form.Top = ExamBarHeight();
                        Form.Height = rect.Bottom - ExamBarHeight();
                        Form.Left = 0;
                        Form.Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                        Form.ControlBox = false;
                        // Reads the current wallpaper path and sets it again after the work area
                        // is changed, which makes the desktop repaint against the new area.
                        StringBuilder vs = new StringBuilder(1024);
                        NativeMethods.SystemParametersInfo(SPI.GET_DESKTOP_WALLPAPER, (uint)vs.Capacity, vs, 0);
                        NativeMethods.SystemParametersInfo(NativeMethods.SPI.SET_WORK_AREA, 0u, ref rect, 0u);
                        NativeMethods.SystemParametersInfo(SPI.SET_DESKTOP_WALLPAPER, 0, vs, 0);
                    }
                        break;
                    case FormState.Normal:
                    {
                        // Restores the full work area, then centres an 800 by 600 window; the
                        // vertical centre leaves out the exam bar, e.g. (1040 - 40 - 600) / 2 =
                        // 200.
                        RestoreWorkarea();
                        Form.Width = 800;
                        Form.Height = 600;
                        Form.WindowState = FormWindowState.Normal;
                        Form.Left = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - Form.Width) / 2;
                        Form.Top = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height-ExamBarHeight() - Form.Height) / 2;
                        StringBuilder vs = new StringBuilder(1024);
                        NativeMethods.SystemParametersInfo(SPI.GET_DESKTOP_WALLPAPER, (uint)vs.Capacity, vs, 0);
                        NativeMethods.SystemParametersInfo(SPI.SET_DESKTOP_WALLPAPER, 0, vs, 0);
                    }
                        break;
                    case FormState.Left:
                    {
                        // The form takes the strip from x 0 to FormWidth under the exam bar, and
                        // the work area starts at FormWidth, so maximised windows stay to its
                        // right; TopMost is forced on.
                        NativeMethods.RECT lr = RestoreWorkarea();
                        lr.Top = ExamBarHeight();
                        lr.Left = FormWidth;
                        lr.Right = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right;
                        Form.WindowState = FormWindowState.Normal;
                        Form.Left = 0;
                        Form.Width = FormWidth;
                        Form.Top = ExamBarHeight();
                        Form.Height = lr.Bottom - ExamBarHeight();
                        var vs=new StringBuilder(1024);
                        NativeMethods.SystemParametersInfo(SPI.GET_DESKTOP_WALLPAPER, (uint) vs.Capacity,vs, 0);
                        NativeMethods.SystemParametersInfo(NativeMethods.SPI.SET_WORK_AREA, 0u, ref lr, 0u);
                        NativeMethods.SystemParametersInfo(SPI.SET_DESKTOP_WALLPAPER,0,vs,0);
                        Form.TopMost = true;
                    }
                        break;
                    case FormState.Right:
                    {
                        // The strip begins at the working-area width minus FormWidth, e.g. 1920 -
                        // 500 = 1420; the work area ends there and the form runs from that x to
                        // the right.
                        NativeMethods.RECT rr = RestoreWorkarea();
                        rr.Right = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - FormWidth;
                        rr.Top = ExamBarHeight();
                        rr.Left = 0;
                        Form.WindowState = FormWindowState.Normal;
                        Form.Top = ExamBarHeight();
                        Form.Height = rr.Bottom - ExamBarHeight();
                        Form.Left = rr.Right;
                        Form.Width = FormWidth;
                        StringBuilder vs = new StringBuilder(1024);
                        NativeMethods.SystemParametersInfo(SPI.GET_DESKTOP_WALLPAPER, (uint)vs.Capacity, vs, 0);
                        NativeMethods.SystemParametersInfo(NativeMethods.SPI.SET_WORK_AREA, 0u, ref rr, 0u);
                        NativeMethods.SystemParametersInfo(SPI.SET_DESKTOP_WALLPAPER, 0, vs, 0);
                        Form.TopMost = true;
                    }
                        break;
                    // Only minimises; the work area and TopMost stay as the previous state left
                    // them.
                    case FormState.Min:
                        Form.WindowState = FormWindowState.Minimized;
                        break;
                }
            }
        }

        /// <summary>
        /// 操作窗体是否固定在最上层
        /// </summary>
        public bool TopMost { get; set; }

        /// <summary>
        /// Height reserved at the top of the screen, asked for afresh on every layout so the
        /// current bar height is used.
        /// </summary>
        public Func<int> ExamBarHeight { get; set; }

        #endregion

        /// <summary>
        /// Toggling is ignored while docked, because Left and Right force TopMost on; the new value
        /// is copied into TopMost so that RestoreWorkarea reapplies it later.
        /// </summary>
        private void btnFixed_Click(object sender, RoutedEventArgs e)
        {
            if (Form != null && FormPosState != FormState.Left && FormPosState != FormState.Right)
            {
                Form.TopMost = !Form.TopMost;
                TopMost = Form.TopMost;
                btnFixed.ToolTip = Form.TopMost ? "取消窗体最前" : "保持窗体最前";
            }
        }

        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            FormPosState = FormState.Min;
            UpdateForm();
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            FormPosState = FormState.Max;
            btnMax.Visibility = Visibility.Hidden;
            btnRestore.Visibility = Visibility.Visible;
            UpdateForm();
        }

        /// <summary>
        /// Form must already be set here, since its border is changed before UpdateForm's null
        /// check runs.
        /// </summary>
        private void btnLeft_Click(object sender, RoutedEventArgs e)
        {
            FormPosState = FormState.Left;
            btnMax.Visibility = Visibility.Hidden;
            btnRestore.Visibility = Visibility.Visible;
            Form.FormBorderStyle = FormBorderStyle.None;
            UpdateForm();
        }

        private void btnRight_Click(object sender, RoutedEventArgs e)
        {
            FormPosState = FormState.Right;
            btnMax.Visibility = Visibility.Hidden;
            btnRestore.Visibility = Visibility.Visible;
            Form.FormBorderStyle = FormBorderStyle.None;
            UpdateForm();
        }

        /// <summary>
        /// Brings back the sizable border that Left, Right and Max removed, then lets UpdateForm
        /// restore the work area and centre the window.
        /// </summary>
        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            FormPosState = FormState.Normal;
            btnMax.Visibility = Visibility.Visible;
            btnRestore.Visibility = Visibility.Hidden;
            Form.FormBorderStyle = FormBorderStyle.Sizable;
            UpdateForm();
        }
    }
}
