/*
 * Wraps a given control in a centered dialog that takes the control's Text as its title and sizes
 * itself to the control. It can add a bottom panel with a Close button, and the control fills
 * whatever space the panel leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI;
using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.Forms
{
    /// <summary>
    /// Window that shows one control (a dialog's content): the form takes the control's size and
    /// title (its Text), and with Buttons.Close gets a Close button under it.
    /// </summary>
    public class FormControlDisplay : FormBase
    {
        public enum Buttons
        {
            None,
            Close
        }

        private readonly Control control;

        public FormControlDisplay(Control control) : this(control, Buttons.None)
        {
        }

        public FormControlDisplay(Control control, Buttons buttons)
        {
            this.control = control;
            SuspendLayout();
            Text = control.Text;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            // Grows the client height so the control keeps its own height above the 34-pixel
            // panel.
            int buttonsHeight = 0;
            if (buttons == Buttons.Close)
            {
                var panel = new Panel { Dock = DockStyle.Bottom, Height = 34 };
                var close = new CtrlNPicture { Text = "Close", Size = new Size(78, 22), Anchor = AnchorStyles.Top | AnchorStyles.Right };
                // Placed from the panel's current width and anchored right, so it stays 8 pixels
                // from the right edge once the panel is stretched to the form's width.
                close.Location = new Point(panel.Width - close.Width - 8, 6);
                close.Click += (s, e) => Close();
                panel.Controls.Add(close);
                Controls.Add(panel);
                buttonsHeight = panel.Height;
            }
            // The width is at least 120: a 100x200 control with Close gives a 120x234 client area.
            ClientSize = new Size(Math.Max(control.Width, 120), control.Height + buttonsHeight);
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            // Docking is laid out in reverse z-order, so bringing the fill control to the front
            // docks it after the bottom panel, and it fills only the space above that panel.
            control.BringToFront();
            ResumeLayout(false);
        }

        /// <summary>The control the window shows.</summary>
        public Control Control
        {
            get { return control; }
        }
    }
}
