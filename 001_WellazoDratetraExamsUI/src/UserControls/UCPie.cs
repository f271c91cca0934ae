using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// 练习统计的饼图（WinForms）：掌握、错误、未做三块。
    /// </summary>
    public class UCPie : UserControl
    {
        /// <summary>
        /// Names, Colors and values are indexed together in the order correct, error, not done.
        /// </summary>
        static readonly string[] Names = { "掌握", "错误", "未做" };
        static readonly Color[] Colors = { Color.ForestGreen, Color.Firebrick, Color.Gray };
        int[] values = new int[3];

        public UCPie()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public void SetData(int correct, int error, int noDo)
        {
            values = new[] { correct, error, noDo };
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            // The pie is square and leaves 100 px on the right for the legend. For example,
            // 300×200 gives 190.
            var size = System.Math.Min(Width - 100, Height) - 10;
            // Only positive values count, so a negative one does not shrink the other slices.
            var total = values.Where(v => v > 0).Sum();
            // -90 degrees starts at the top, and slices run clockwise.
            float start = -90;
            for (int i = 0; i < values.Length; i++)
            {
                using (var brush = new SolidBrush(Colors[i]))
                {
                    // 负数（错误多于已做）不画。
                    if (total > 0 && size > 0 && values[i] > 0)
                    {
                        var sweep = 360f * values[i] / total;
                        g.FillPie(brush, 5, 5, size, size, start, sweep);
                        start += sweep;
                    }
                    // The legend swatch and label are drawn even for zero or negative values.
                    g.FillRectangle(brush, Width - 90, 10 + i * 20, 12, 12);
                }
                g.DrawString($"{Names[i]} {values[i]}", Font, Brushes.Black, Width - 75, 8 + i * 20);
            }
        }
    }
}
