using System.Drawing;
using System.Windows.Forms;

namespace Quasaren.Forms.NBase_GUI.Controls.Menu
{
    /// <summary>
    /// Renderer of the N tool strips: a flat background in the strip's BackColor (or its background
    /// image) with no system gradient or border, so the skin colours show as set.
    /// </summary>
    internal class NToolStripRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (var brush = new SolidBrush(e.BackColor))
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            if (e.ToolStrip.BackgroundImage != null)
                e.Graphics.DrawImage(e.ToolStrip.BackgroundImage, e.ToolStrip.ClientRectangle);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            // A disabled NToolStripButton shows its own ImageDisabled, not a greyed copy.
            var button = e.Item as NToolStripButton;
            if (button != null && !button.Enabled && button.ImageDisabled != null && e.Image != null)
                e.Graphics.DrawImage(button.ImageDisabled, e.ImageRectangle);
            else
                base.OnRenderItemImage(e);
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // NToolStripButton shows its state through its images; other buttons keep the default look.
            if (!(e.Item is NToolStripButton))
                base.OnRenderButtonBackground(e);
        }
    }
}
