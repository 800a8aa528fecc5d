/*
 * Draws a tree column cell. The base text box cell paints the background and borders. This code
 * then draws, from the left, an indent of 16 pixels per level, a +/- box in the next 16-pixel slot
 * when the node has children, the node's image scaled to the row height, and the text. IsOnGlyph
 * uses the same indent, so a click can be matched to the drawn box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid
{
    /// <summary>
    /// Cell of the TreeGridColumn: the text is indented by the node's level, after a +/- box when the
    /// node has children and the node's image when it has one.
    /// </summary>
    public class TreeGridCell : DataGridViewTextBoxCell
    {
        private const int IndentWidth = 16;
        private const int GlyphSize = 9;

        private TreeGridNode Node
        {
            get { return OwningRow as TreeGridNode; }
        }

        private int Indent
        {
            get { return Node == null ? 0 : Node.Level * IndentWidth; }
        }

        /// <summary>True when x (from the cell's left edge) falls on the +/- box.</summary>
        internal bool IsOnGlyph(int x)
        {
            // The glyph slot follows the indent, so at level 1 it spans x 16 to 31. Children are
            // not checked here, so the caller must check them.
            return x >= Indent && x < Indent + IndentWidth;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Content foreground is masked out so the base does not draw the text at the left
            // edge; the text is drawn below, after the indent.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            TreeGridNode node = Node;
            int x = cellBounds.X + Indent;
            bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
            Color fore = selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor;

            if (node != null && node.Nodes.Count > 0)
            {
                // The box is centred in its slot, at offset (16 - 9) / 2 = 3, and at Y + 5 in a
                // 20-pixel row. Its size is 8 because DrawRectangle covers one pixel more than the
                // given width.
                var box = new Rectangle(x + (IndentWidth - GlyphSize) / 2, cellBounds.Y + (cellBounds.Height - GlyphSize) / 2, GlyphSize - 1, GlyphSize - 1);
                using (var pen = new Pen(fore))
                {
                    graphics.DrawRectangle(pen, box);
                    int cy = box.Y + box.Height / 2;
                    graphics.DrawLine(pen, box.X + 2, cy, box.Right - 2, cy);
                    if (!node.IsExpanded)
                    {
                        int cx = box.X + box.Width / 2;
                        graphics.DrawLine(pen, cx, box.Y + 2, cx, box.Bottom - 2);
                    }
                }
            }
            // The slot is skipped even without children, so the texts of sibling nodes line up.
            x += IndentWidth;

            Image image = node == null ? null : node.Image;
            if (image != null)
            {
                int h = System.Math.Min(image.Height, cellBounds.Height - 2);
                // Width keeps the aspect ratio: a 32x32 image in a 22-pixel row gets h = 20 and w
                // = 20. A zero height leaves the width as it is.
                int w = image.Height > 0 ? image.Width * h / image.Height : image.Width;
                graphics.DrawImage(image, new Rectangle(x, cellBounds.Y + (cellBounds.Height - h) / 2, w, h));
                x += w + 3;
            }

            // Max keeps the width from going negative when the indent and image pass the cell's
            // right edge.
            var textBounds = new Rectangle(x, cellBounds.Y, System.Math.Max(0, cellBounds.Right - x), cellBounds.Height);
            TextRenderer.DrawText(graphics, formattedValue as string, cellStyle.Font, textBounds, fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }
}
