using System;
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.Controls.Menu;
using Xunit;

namespace Quasaren.Tests.UI
{
    public class NToolStripButtonTests
    {
        /// <summary>Raises the mouse events a user's pointer would.</summary>
        private class PointedButton : NToolStripButton
        {
            public void Enter() { OnMouseEnter(EventArgs.Empty); }
            public void Leave() { OnMouseLeave(EventArgs.Empty); }
            public void Press() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)); }
            public void Release() { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)); }
        }

        [Fact]
        public void Button_shows_the_image_of_its_state()
        {
            Image normal = new Bitmap(2, 2), over = new Bitmap(2, 2), active = new Bitmap(2, 2), disabled = new Bitmap(2, 2);
            var button = new PointedButton { ImageActive = active, ImageDisabled = disabled, ImageNormal = normal, ImageOver = over };
            Assert.Same(normal, button.Image);

            button.Enter();
            Assert.Same(over, button.Image);
            button.Press();
            Assert.Same(active, button.Image);
            button.Release();
            Assert.Same(over, button.Image);
            button.Leave();
            Assert.Same(normal, button.Image);

            // A checked button (an open window's toolbar button) stays on its active image.
            button.Checked = true;
            Assert.Same(active, button.Image);
            button.Enter();
            button.Leave();
            Assert.Same(active, button.Image);
            button.Checked = false;
            Assert.Same(normal, button.Image);

            button.Enabled = false;
            Assert.Same(disabled, button.Image);
            button.Enabled = true;
            Assert.Same(normal, button.Image);
        }
    }
}
