/*
 * A ToolStrip renderer that draws the default border and then adds a one-pixel inset line in
 * SystemColors.Control along the top edge.
 */
using System.Windows.Forms;
using System.Drawing;

namespace IE
{
    class CustomProfessionalRenderer: ToolStripProfessionalRenderer
    {
         protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBorder(e);
            // The sides are given in the order left, top, right, bottom, and only the top has a
            // nonzero width.
            ControlPaint.DrawBorder(e.Graphics, e.AffectedBounds,
                SystemColors.ControlDarkDark, 0, ButtonBorderStyle.None,
                SystemColors.Control, 1, ButtonBorderStyle.Inset,
                SystemColors.ControlDarkDark, 0, ButtonBorderStyle.None,
                SystemColors.ControlDark, 0, ButtonBorderStyle.None);
        }
    }
}
