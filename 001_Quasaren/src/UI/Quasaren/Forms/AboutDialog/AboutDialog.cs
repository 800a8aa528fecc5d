/*
 * A fixed-size modal dialog showing Root.AppTitle and the text from Version.GetVersion on two
 * centred lines above an OK button.
 */
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI;

namespace Quasaren.Forms
{
    /// <summary>
    /// About dialog: the program's name and version.
    /// </summary>
    public class AboutDialog : FormBase
    {
        public AboutDialog()
        {
            Name = "AboutDialog";
            Text = "About";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(360, 140);
            Label labelName = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = Quasaren.Common.Root.AppTitle + System.Environment.NewLine + "Version " + Quasaren.Common.Static.Version.GetVersion()
            };
            // DialogResult.OK makes a click close the dialog, and AcceptButton below lets Enter do
            // the same.
            Button buttonOk = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(labelName);
            Controls.Add(buttonOk);
            AcceptButton = buttonOk;
        }
    }
}
