/*
 * Replaces the separator's painting with a BackColor fill and a one-pixel ForeColor line, black
 * and white by default.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quasaren.Forms.NBase_GUI.Controls.Menu
{
    /// <summary>Separator drawn as a line in ForeColor over BackColor.</summary>
    public class NToolStripSeparator : ToolStripSeparator
    {
        public NToolStripSeparator()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var r = new Rectangle(Point.Empty, Size);
            using (var back = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(back, r);
            using (var pen = new Pen(ForeColor))
            {
                // Draws a vertical line only on a horizontal strip outside a drop-down; in
                // drop-downs and with no owner it draws a horizontal line, inset 2 px at both
                // ends.
                if (Owner != null && Owner.Orientation == Orientation.Horizontal && !IsOnDropDown)
                    e.Graphics.DrawLine(pen, r.Width / 2, 2, r.Width / 2, r.Height - 3);
                else
                    e.Graphics.DrawLine(pen, 2, r.Height / 2, r.Width - 3, r.Height / 2);
            }
        }
    }
}
