/*
 * Builds a modal message window in code. The constructor places the optional icon, a word-wrapped
 * text label and one CtrlNPicture per result, then sizes the window around them. Each button
 * carries its DialogResult in Tag, and a click, Enter or Escape sets DialogResult and closes the
 * window. Every ShowF overload ends in the five-argument one, which moves to the owner's UI thread
 * when needed, drops an owner it cannot use and maps None to Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.Forms.NBase_GUI.Forms
{
    /// <summary>
    /// Message box in the skin: the text, an optional icon and skin buttons. ShowF shows it modally
    /// and returns the button the user chose (Cancel / No when the window is closed otherwise).
    /// Called from another thread with an owner control, it is shown on the owner's thread.
    /// </summary>
    public class NMessageBox : FormBase
    {
        private const int MaxTextWidth = 420;
        private const int ButtonWidth = 78;
        private const int ButtonHeight = 22;

        private readonly Label labelText;
        private readonly PictureBox pictureIcon;
        private readonly List<CtrlNPicture> buttons = new List<CtrlNPicture>();

        private NMessageBox(string text, string caption, NMessageBoxButtons nButtons, NMessageBoxIcons nIcon)
        {
            SuspendLayout();
            Text = caption ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // KeyPreview lets OnKeyDown see Enter and Escape even while a button has the focus.
            KeyPreview = true;

            int x = 12;
            Icon icon = SystemIconFor(nIcon);
            if (icon != null)
            {
                pictureIcon = new PictureBox { Image = icon.ToBitmap(), Size = new Size(32, 32), Location = new Point(12, 12), SizeMode = PictureBoxSizeMode.CenterImage };
                Controls.Add(pictureIcon);
                // The text starts 56 px in: a 12 px margin, the 32 px icon and a 12 px gap.
                x = 56;
            }

            // A height of 0 with WordBreak lets the text wrap at 420 px and grow downward; the
            // label is at least 32 px high to match the icon.
            Size textSize = TextRenderer.MeasureText(text ?? string.Empty, Font, new Size(MaxTextWidth, 0), TextFormatFlags.WordBreak);
            labelText = new Label
            {
                Text = text ?? string.Empty,
                Location = new Point(x, 12),
                Size = new Size(textSize.Width + 4, Math.Max(textSize.Height, 32)),
                ForeColor = ForeColor,
                TextAlign = ContentAlignment.MiddleLeft
            };
            Controls.Add(labelText);

            foreach (DialogResult result in ResultsFor(nButtons))
                AddButton(result);

            // Buttons are 78 px wide with 8 px gaps, so three need 3 * 86 - 8 = 250 px. The window
            // is at least that plus 24 px, and the row ends 12 px from its right edge.
            int buttonsWidth = buttons.Count * (ButtonWidth + 8) - 8;
            int width = Math.Max(labelText.Right + 12, buttonsWidth + 24);
            int top = labelText.Bottom + 16;
            int bx = width - buttonsWidth - 12;
            foreach (CtrlNPicture b in buttons)
            {
                b.Location = new Point(bx, top);
                bx += ButtonWidth + 8;
            }
            // The width is at least 180 px; the height is the text bottom, a 16 px gap, the button
            // row and a 12 px margin.
            ClientSize = new Size(Math.Max(width, 180), top + ButtonHeight + 12);
            ResumeLayout(false);
        }

        private void AddButton(DialogResult result)
        {
            // The first button is drawn Focused to mark it as the one that Enter chooses.
            var button = new CtrlNPicture
            {
                Text = result.ToString(),
                Size = new Size(ButtonWidth, ButtonHeight),
                Status = buttons.Count == 0 ? CtrlNPicture.ctrlState.Focused : CtrlNPicture.ctrlState.Normal,
                Tag = result
            };
            button.Click += (s, e) =>
            {
                // The result comes from the clicked button's Tag, so this one handler serves every
                // button.
                DialogResult = (DialogResult)((Control)s).Tag;
                Close();
            };
            buttons.Add(button);
            Controls.Add(button);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter chooses the first button; Escape closes, which answers Cancel (or the only button).
            if (e.KeyCode == Keys.Enter)
            {
                // buttons always has at least one entry, since ResultsFor returns one or more
                // results for any value.
                DialogResult = (DialogResult)buttons[0].Tag;
                Close();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                DialogResult = buttons.Count == 1 ? (DialogResult)buttons[0].Tag : DialogResult.Cancel;
                Close();
            }
            base.OnKeyDown(e);
        }

        private static DialogResult[] ResultsFor(NMessageBoxButtons nButtons)
        {
            switch (nButtons)
            {
                case NMessageBoxButtons.OKCancel:
                    return new[] { DialogResult.OK, DialogResult.Cancel };
                case NMessageBoxButtons.YesNo:
                    return new[] { DialogResult.Yes, DialogResult.No };
                case NMessageBoxButtons.YesNoCancel:
                    return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                default:
                    // OK and any other value give a single OK button.
                    return new[] { DialogResult.OK };
            }
        }

        private static Icon SystemIconFor(NMessageBoxIcons nIcon)
        {
            switch (nIcon)
            {
                case NMessageBoxIcons.Information:
                    return SystemIcons.Information;
                case NMessageBoxIcons.Warning:
                    return SystemIcons.Warning;
                case NMessageBoxIcons.Error:
                    return SystemIcons.Error;
                case NMessageBoxIcons.Question:
                    return SystemIcons.Question;
                default:
                    // None or any other value gives no icon, and the text then starts at the left
                    // margin.
                    return null;
            }
        }

        public static DialogResult ShowF(string text)
        {
            // These overloads pass no owner, so the box opens centred on the screen and top-most.
            return ShowF(null, text, string.Empty, NMessageBoxButtons.OK, NMessageBoxIcons.None);
        }

        public static DialogResult ShowF(string text, string caption)
        {
            return ShowF(null, text, caption, NMessageBoxButtons.OK, NMessageBoxIcons.None);
        }

        public static DialogResult ShowF(string text, string caption, NMessageBoxButtons nButtons)
        {
            return ShowF(null, text, caption, nButtons, NMessageBoxIcons.None);
        }

        public static DialogResult ShowF(string text, string caption, NMessageBoxButtons nButtons, NMessageBoxIcons nIcon)
        {
            return ShowF(null, text, caption, nButtons, nIcon);
        }

        public static DialogResult ShowF(IWin32Window owner, string text, string caption, NMessageBoxButtons nButtons, NMessageBoxIcons nIcon)
        {
            var ownerControl = owner as Control;
            if (ownerControl != null && !ownerControl.IsDisposed && ownerControl.InvokeRequired)
                return (DialogResult)ownerControl.Invoke(new Func<DialogResult>(() => ShowF(owner, text, caption, nButtons, nIcon)));
            if (ownerControl != null && (ownerControl.IsDisposed || !ownerControl.Visible))
                owner = null;

            using (var box = new NMessageBox(text, caption, nButtons, nIcon))
            {
                if (owner == null)
                {
                    box.StartPosition = FormStartPosition.CenterScreen;
                    // With no owner, TopMost keeps the box from opening behind other windows.
                    box.TopMost = true;
                }
                DialogResult result = box.ShowDialog(owner);
                // None is reported as Cancel, so callers never get None back.
                return result == DialogResult.None ? DialogResult.Cancel : result;
            }
        }
    }
}
