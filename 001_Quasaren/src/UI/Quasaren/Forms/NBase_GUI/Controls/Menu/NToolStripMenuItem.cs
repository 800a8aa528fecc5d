/*
 * Paints a menu item entirely itself from public colour, angle and position properties that Init
 * gives defaults in every constructor. OnPaint picks on, enabled-off or disabled colours, fills a
 * gradient, adds a gradient border when on, then draws the image or check mark, caption, shortcut
 * and submenu arrow at fixed pixel offsets. GetPreferredSize widens drop-down items from the same
 * offsets, so changing StaryTextPositionX or StaryShutCatPositionX changes both the size and the
 * layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Quasaren.Forms.NBase_GUI.Controls.Menu
{
    /// <summary>
    /// Menu item that paints itself in the skin's gradients. "On" is the item under the mouse or
    /// pressed: On colours and TextOn. "Off" is the item at rest: Off colours and TextOff, or, while
    /// the item is disabled, the OffEnable colours. TextOn / TextOff fall back to Text when unset.
    /// The image starts at StaryImagePositionX, the text at StaryTextPositionX and the shortcut at
    /// StaryShutCatPositionX (drawn with SF).
    /// </summary>
    public class NToolStripMenuItem : ToolStripMenuItem
    {
        private string textOn;
        private string textOff;

        public NToolStripMenuItem()
        {
            Init();
        }

        public NToolStripMenuItem(string text, Image image) : base(text, image)
        {
            Init();
        }

        public NToolStripMenuItem(string text, Image image, EventHandler onClick) : base(text, image, onClick)
        {
            Init();
        }

        private void Init()
        {
            Border1 = Color.Black;
            Border2 = Color.White;
            BorderAngle = 110F;
            OffAngle = 110F;
            OffAngleFont = 90F;
            OnAngle = 110F;
            OnAngleFont = 90F;
            OffEnabledFirstColorFont = Color.Black;
            OffEnabledSecondColorFont = Color.White;
            OffEnableFirstColor = Color.DarkGray;
            OffEnableSecondColor = Color.WhiteSmoke;
            OffFirstColor = Color.Black;
            OffFirstColorFont = Color.Gray;
            OffSecondColor = Color.Black;
            OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            OnFirstColor = Color.Black;
            OnFirstColorFont = Color.White;
            // Same ARGB as BasePalette.extra29, but written as a literal, so editing the palette
            // does not change it.
            OnSecondColor = Color.FromArgb(244, 149, 43);
            OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            // SF formats only the shortcut; Far alignment right-aligns it in the area from
            // StaryShutCatPositionX to 12 px before the right edge.
            SF = new StringFormat
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Center,
                HotkeyPrefix = HotkeyPrefix.None,
                Trimming = StringTrimming.Character
            };
            StaryImagePositionX = 5;
            StaryTextPositionX = 25;
            StaryShutCatPositionX = 120;
        }

        public Color Border1 { get; set; }
        public Color Border2 { get; set; }
        public float BorderAngle { get; set; }

        public Color OnFirstColor { get; set; }
        public Color OnSecondColor { get; set; }
        public float OnAngle { get; set; }
        public Color OnFirstColorFont { get; set; }
        public Color OnSecondColorFont { get; set; }
        public float OnAngleFont { get; set; }

        public Color OffFirstColor { get; set; }
        public Color OffSecondColor { get; set; }
        public float OffAngle { get; set; }
        public Color OffFirstColorFont { get; set; }
        public Color OffSecondColorFont { get; set; }
        public float OffAngleFont { get; set; }

        /// <summary>Background of the disabled item.</summary>
        public Color OffEnableFirstColor { get; set; }
        public Color OffEnableSecondColor { get; set; }
        /// <summary>Text colours of the disabled item.</summary>
        public Color OffEnabledFirstColorFont { get; set; }
        public Color OffEnabledSecondColorFont { get; set; }

        /// <summary>Format of the shortcut text.</summary>
        public StringFormat SF { get; set; }
        public int StaryImagePositionX { get; set; }
        public int StaryTextPositionX { get; set; }
        public int StaryShutCatPositionX { get; set; }

        /// <summary>Caption shown while the item is "on" (under the mouse).</summary>
        public string TextOn
        {
            get { return textOn ?? Text; }
            set { textOn = value; Invalidate(); }
        }

        /// <summary>Caption shown while the item is "off".</summary>
        public string TextOff
        {
            get { return textOff ?? Text; }
            set { textOff = value; Invalidate(); }
        }

        private string ShortcutText
        {
            get
            {
                // ShortcutKeyDisplayString comes first, and the Keys type converter turns
                // ShortcutKeys into text otherwise; while ShowShortcutKeys is false nothing is
                // returned, even when a display string is set.
                string shortcut = ShortcutKeyDisplayString;
                if (string.IsNullOrEmpty(shortcut) && ShortcutKeys != Keys.None)
                    shortcut = TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(ShortcutKeys);
                return ShowShortcutKeys ? shortcut : null;
            }
        }

        /// <summary>On a drop-down the item is wide enough for its text and its shortcut at their positions.</summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            Size size = base.GetPreferredSize(constrainingSize);
            if (IsOnDropDown)
            {
                // Example: a 60 px caption and a 40 px shortcut give 25 + 60 + 20 = 105 and 120 +
                // 40 + 16 = 176, so the item asks for 176 px unless the base size is wider.
                int width = StaryTextPositionX + TextRenderer.MeasureText(TextOff ?? string.Empty, Font).Width + 20;
                string shortcut = ShortcutText;
                if (!string.IsNullOrEmpty(shortcut))
                    width = Math.Max(width, StaryShutCatPositionX + TextRenderer.MeasureText(shortcut, Font).Width + 16);
                size.Width = Math.Max(size.Width, width);
            }
            return size;
        }

        private bool IsOn
        {
            // A disabled item is never on, even when it is selected, so it keeps the disabled
            // colours under the mouse.
            get { return Enabled && (Selected || Pressed); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            var rect = new Rectangle(Point.Empty, Size);
            // LinearGradientBrush throws for an empty rectangle, so a zero-sized item paints
            // nothing.
            if (rect.Width <= 0 || rect.Height <= 0)
                return;

            bool on = IsOn;
            // The angles have no disabled variant, so a disabled item uses OffAngle and
            // OffAngleFont.
            Color back1 = on ? OnFirstColor : Enabled ? OffFirstColor : OffEnableFirstColor;
            Color back2 = on ? OnSecondColor : Enabled ? OffSecondColor : OffEnableSecondColor;
            Color font1 = on ? OnFirstColorFont : Enabled ? OffFirstColorFont : OffEnabledFirstColorFont;
            Color font2 = on ? OnSecondColorFont : Enabled ? OffSecondColorFont : OffEnabledSecondColorFont;
            float angle = on ? OnAngle : OffAngle;
            float angleFont = on ? OnAngleFont : OffAngleFont;

            using (var back = new LinearGradientBrush(rect, back1, back2, angle))
                g.FillRectangle(back, rect);
            if (on)
            {
                // The rectangle is one pixel smaller because DrawRectangle reaches one pixel past
                // its width and height.
                using (var border = new LinearGradientBrush(rect, Border1, Border2, BorderAngle))
                using (var pen = new Pen(border))
                    g.DrawRectangle(pen, 0, 0, rect.Width - 1, rect.Height - 1);
            }

            bool topLevel = !IsOnDropDown;
            // Top-level items pack the image and text from the left edge; drop-down items use the
            // fixed columns, so their captions line up whatever the image width.
            int imageX = topLevel ? 2 : StaryImagePositionX;
            int textX = topLevel ? 4 : StaryTextPositionX;
            if (Image != null && DisplayStyle != ToolStripItemDisplayStyle.Text)
            {
                Image img = Image;
                // Shrinks the image, never enlarges it, to leave 1 px above and below, and keeps
                // its aspect ratio. Example: 32x32 in a 22 px item becomes 20x20 at y = 1, while
                // 16x16 stays 16x16 at y = 3. The height check avoids a division by zero.
                int h = Math.Min(img.Height, rect.Height - 2);
                int w = img.Height > 0 ? img.Width * h / img.Height : img.Width;
                g.DrawImage(img, new Rectangle(imageX, (rect.Height - h) / 2, w, h));
                if (topLevel)
                    textX = imageX + w + 2;
            }
            else if (Checked)
            {
                // The check mark is drawn only when no image is shown, as a tick in the image
                // column in the second text colour.
                using (var pen = new Pen(font2, 2F))
                {
                    int cy = rect.Height / 2;
                    g.DrawLines(pen, new[] { new Point(imageX + 2, cy), new Point(imageX + 5, cy + 3), new Point(imageX + 11, cy - 4) });
                }
            }

            using (var text = new LinearGradientBrush(rect, font1, font2, angleFont))
            {
                string caption = (on ? TextOn : TextOff) ?? string.Empty;
                if (DisplayStyle != ToolStripItemDisplayStyle.Image && caption.Length > 0)
                {
                    using (var sf = new StringFormat(StringFormatFlags.NoWrap))
                    {
                        sf.LineAlignment = StringAlignment.Center;
                        // Hide drops the & markers and their underlines; NoWrap and the ellipsis
                        // keep the caption on one line; the width of at least 1 keeps the
                        // rectangle valid when textX is past the right edge.
                        sf.HotkeyPrefix = HotkeyPrefix.Hide;
                        sf.Trimming = StringTrimming.EllipsisCharacter;
                        g.DrawString(caption, Font, text, new RectangleF(textX, 0, Math.Max(1, rect.Width - textX), rect.Height), sf);
                    }
                }

                string shortcut = ShortcutText;
                // The shortcut appears only on drop-downs and only when its column starts inside
                // the item; the last 12 px are left for the submenu arrow.
                if (!topLevel && !string.IsNullOrEmpty(shortcut) && StaryShutCatPositionX < rect.Width)
                {
                    var r = new RectangleF(StaryShutCatPositionX, 0, rect.Width - StaryShutCatPositionX - 12, rect.Height);
                    g.DrawString(shortcut, Font, text, r, SF ?? StringFormat.GenericDefault);
                }
            }

            if (!topLevel && HasDropDownItems)
            {
                using (var arrow = new SolidBrush(font2))
                {
                    int cy = rect.Height / 2;
                    // The arrow is a right-pointing triangle 8 px high whose flat side sits 9 px
                    // from the right edge.
                    int x = rect.Width - 9;
                    g.FillPolygon(arrow, new[] { new Point(x, cy - 4), new Point(x + 4, cy), new Point(x, cy + 4) });
                }
            }
        }
    }
}
