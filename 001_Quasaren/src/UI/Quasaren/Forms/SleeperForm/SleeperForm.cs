/*
 * Builds a fixed-size dialog that stays on top and is centred on its owner, with the confirmation
 * text filling the window and an OK button along the bottom. The button's DialogResult and
 * AcceptButton let a click or Enter end a modal ShowDialog with OK. With ControlBox off, there is
 * no title-bar close button.
 */
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI;

namespace Quasaren.Forms.Common
{
    /// <summary>
    /// Dialog the main window's sleeper timer shows to the operator; it stays until the operator
    /// confirms it.
    /// </summary>
    public class SleeperForm : FormBase
    {
        public SleeperForm()
        {
            Name = "SleeperForm";
            Text = Quasaren.Common.Root.AppTitle;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            TopMost = true;
            ClientSize = new System.Drawing.Size(320, 120);
            Label labelConfirm = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Text = Quasaren.Common.Static.StaticTexts.text_confirm };
            Button buttonOk = new Button { Text = Quasaren.Common.Static.StaticTexts.text_OK, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // The Fill label is added before the Bottom button, so the button is docked first and
            // the label takes only the space left above it.
            Controls.Add(labelConfirm);
            Controls.Add(buttonOk);
            AcceptButton = buttonOk;
        }
    }
}
