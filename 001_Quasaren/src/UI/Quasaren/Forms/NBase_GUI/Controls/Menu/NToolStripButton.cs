/*
 * Swaps the button's Image as its state changes. Every mouse, Enabled and Checked event and every
 * image setter updates the flags and calls UpdateImage, which takes the fitting image from
 * StateImage and assigns it to Image. NToolStripRenderer skips this button's background and draws
 * ImageDisabled itself, so the state shows only through these images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasaren.Forms.NBase_GUI.Controls.Menu
{
    /// <summary>
    /// Tool strip button that shows one image per state: ImageDisabled while disabled, ImageActive
    /// while pressed or checked, ImageOver under the mouse and ImageNormal otherwise. A state whose
    /// image is not set keeps the image shown.
    /// </summary>
    public class NToolStripButton : ToolStripButton
    {
        private Image imageNormal;
        private Image imageOver;
        private Image imageActive;
        private Image imageDisabled;
        private bool mouseOver;
        private bool mouseDown;

        public NToolStripButton()
        {
        }

        public Image ImageNormal
        {
            get { return imageNormal; }
            set { imageNormal = value; UpdateImage(); }
        }

        public Image ImageOver
        {
            get { return imageOver; }
            set { imageOver = value; UpdateImage(); }
        }

        public Image ImageActive
        {
            get { return imageActive; }
            set { imageActive = value; UpdateImage(); }
        }

        public Image ImageDisabled
        {
            get { return imageDisabled; }
            set { imageDisabled = value; UpdateImage(); }
        }

        /// <summary>The image for the button's present state (null when that image is not set).</summary>
        private Image StateImage
        {
            get
            {
                if (!Enabled)
                    return imageDisabled;
                // Checked counts as active, so a checked toggle button keeps ImageActive after the
                // mouse leaves.
                if (mouseDown || Checked)
                    return imageActive;
                if (mouseOver)
                    return imageOver;
                return imageNormal;
            }
        }

        private void UpdateImage()
        {
            Image img = StateImage;
            // Skipping a null image keeps the last image shown; the reference check avoids
            // assigning the same image again.
            if (img != null && !ReferenceEquals(Image, img))
                Image = img;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            mouseOver = true;
            UpdateImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseOver = false;
            // Clearing mouseDown keeps the active image from staying when the mouse is released
            // outside the button.
            mouseDown = false;
            UpdateImage();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                mouseDown = true;
            UpdateImage();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            mouseDown = false;
            UpdateImage();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Dropping hover and press on disable makes a re-enabled button start from
            // ImageNormal, or from ImageActive when it is checked.
            if (!Enabled)
                mouseOver = mouseDown = false;
            UpdateImage();
            base.OnEnabledChanged(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            UpdateImage();
            base.OnCheckedChanged(e);
        }
    }
}
