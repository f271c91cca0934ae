using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// 练习统计的柱状图（WinForms）：每项一根柱，名称和数值取自项的两个属性。
    /// </summary>
    public class UCBarChart : UserControl
    {
        List<KeyValuePair<string, double>> bars = new List<KeyValuePair<string, double>>();

        public UCBarChart()
        {
            // Double buffering stops flicker. ResizeRedraw repaints on every resize because slot
            // widths depend on Width.
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <param name="datas">数据项</param>
        /// <param name="nameMember">名称属性</param>
        /// <param name="valueMember">数值属性</param>
        public void SetData(IEnumerable datas, string nameMember, string valueMember)
        {
            // Each item must expose both named properties, and its value must convert to double.
            // Only this snapshot is kept, so later changes need another SetData.
            bars = datas.Cast<object>().Select(o => new KeyValuePair<string, double>(
                System.Convert.ToString(TypeDescriptor.GetProperties(o)[nameMember].GetValue(o)),
                System.Convert.ToDouble(TypeDescriptor.GetProperties(o)[valueMember].GetValue(o)))).ToList();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (bars.Count == 0) return;
            var g = e.Graphics;
            var max = bars.Max(o => o.Value);
            // There is a 5 px margin on each side. For example, Width 210 with 4 bars gives 50 px
            // per slot.
            var width = (float)(Width - 10) / bars.Count;
            var height = Height - 30;
            using (var format = new StringFormat { Alignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                for (int i = 0; i < bars.Count; i++)
                {
                    // Bars scale to the largest value, and zero or negative values draw nothing.
                    // For example, height 100, max 40 and value 10 give 25.
                    var h = max > 0 && bars[i].Value > 0 ? (float)(height * bars[i].Value / max) : 0;
                    var x = 5 + i * width;
                    // The bar fills the middle 60% of its slot, and its bottom sits at Height -
                    // 20, just above the label row.
                    g.FillRectangle(Brushes.SteelBlue, x + width * 0.2f, 10 + height - h, width * 0.6f, h);
                    g.DrawString(bars[i].Key, Font, Brushes.Black, new RectangleF(x, Height - 20, width, 20), format);
                }
            }
        }
    }
}
