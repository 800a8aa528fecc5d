/*
 * Draws a clickable skin button from four PNG images shared by every instance. The mouse and
 * Enabled overrides only record flags and call Invalidate. OnPaint then asks StateImage for the
 * fitting image, fills the background, stretches the image over the client area (or draws a border
 * when there is none) and centres the text. The images are read once, on the first paint of a
 * non-Just button, so LayoutPath must be set before then.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Quasaren.Forms.NBase_GUI.Controls
{
    /// <summary>
    /// Skin button: draws the skin's button images (button_normal / _over / _on / _unactive.png
    /// from PaletteSingleton.LayoutPath) for its state, with its text centred on top unless HideText.
    /// Status sets how it looks at rest: Normal (normal image), Focused (the "on" image, the button
    /// that is marked), activeOff (normal image and no hover change) and Just (plain BackColor, no
    /// images, lighter under the mouse).
    /// </summary>
    public class CtrlNPicture : Control
    {
        public enum ctrlState
        {
            Normal,
            Focused,
            activeOff,
            Just
        }

        /// <summary>
        /// Shared by all buttons and never disposed; null when the file is missing, which makes
        /// OnPaint draw a border instead.
        /// </summary>
        private static Image imgNormal;
        private static Image imgOver;
        private static Image imgOn;
        private static Image imgDisabled;
        private static bool imagesLoaded;

        private ctrlState status = ctrlState.Normal;
        private bool hideText;
        private string toolTipString = string.Empty;
        private ToolTip toolTip;
        private bool mouseOver;
        private bool mouseDown;

        public CtrlNPicture()
        {
            // ResizeRedraw repaints everything on resize because the image is stretched to the
            // client area; the double buffering keeps the separate fill, image and text passes
            // from flickering; SupportsTransparentBackColor allows a Transparent BackColor.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = CalsavexPalette.BasePalette.DimGray;
            ForeColor = Color.White;
            Cursor = Cursors.Hand;
        }

        public ctrlState Status
        {
            get { return status; }
            set { status = value; Invalidate(); }
        }

        /// <summary>True hides the text; only the image is drawn.</summary>
        public bool HideText
        {
            get { return hideText; }
            set { hideText = value; Invalidate(); }
        }

        /// <summary>Tool tip shown under the mouse; empty shows none.</summary>
        public string ToolTipString
        {
            get { return toolTipString; }
            set
            {
                // Null is stored as empty. The ToolTip is created only for the first non-empty
                // text; after that, an empty text is passed on to it, which clears the tip.
                toolTipString = value ?? string.Empty;
                if (toolTip == null && toolTipString.Length > 0)
                    toolTip = new ToolTip();
                if (toolTip != null)
                    toolTip.SetToolTip(this, toolTipString);
            }
        }

        private static void LoadImages()
        {
            if (imagesLoaded)
                return;
            // The flag is set before loading, so a missing file is not looked for again on later
            // paints.
            imagesLoaded = true;
            imgNormal = LoadImage("button_normal.png");
            imgOver = LoadImage("button_over.png");
            imgOn = LoadImage("button_on.png");
            imgDisabled = LoadImage("button_unactive.png");
        }

        private static Image LoadImage(string name)
        {
            // The name is appended with no separator, so LayoutPath has to end with one.
            string path = PaletteSingleton.LayoutPath + name;
            if (!File.Exists(path))
                return null;
            // Copying into a new Bitmap and disposing the loaded image releases the file, which
            // Image.FromFile keeps open while that image lives.
            using (var img = Image.FromFile(path))
                return new Bitmap(img);
        }

        /// <summary>The skin image for the present state; null for Just or a missing image.</summary>
        private Image StateImage()
        {
            if (status == ctrlState.Just)
                return null;
            LoadImages();
            // The order sets the priority: disabled, pressed, hover (ignored for activeOff),
            // Focused, normal. Example: a Focused button under the mouse shows imgOver and goes
            // back to imgOn when the mouse leaves.
            if (!Enabled)
                return imgDisabled;
            if (mouseDown)
                return imgOn;
            if (mouseOver && status != ctrlState.activeOff)
                return imgOver;
            if (status == ctrlState.Focused)
                return imgOn;
            return imgNormal;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var rect = ClientRectangle;
            Color back = BackColor;
            // Just has no images, so hover and press show as a lighter or darker BackColor
            // instead.
            if (status == ctrlState.Just && Enabled && (mouseOver || mouseDown))
                back = mouseDown ? ControlPaint.Dark(BackColor) : ControlPaint.Light(BackColor);
            using (var brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, rect);

            Image img = StateImage();
            if (img != null)
                e.Graphics.DrawImage(img, rect);
            else
                ControlPaint.DrawBorder(e.Graphics, rect, ControlPaint.Dark(BackColor), ButtonBorderStyle.Solid);

            if (!hideText && !string.IsNullOrEmpty(Text))
            {
                Color fore = Enabled ? ForeColor : ControlPaint.Dark(ForeColor);
                TextRenderer.DrawText(e.Graphics, Text, Font, rect, fore,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            mouseOver = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseOver = false;
            // Clearing mouseDown keeps the button from looking pressed when the mouse is released
            // outside it.
            mouseDown = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button shows as pressed, but releasing any button clears the press.
            if (e.Button == MouseButtons.Left)
                mouseDown = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            mouseDown = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
