/*
 * A first-start dialog with two radio choices, standalone server or client; standalone is checked
 * by default. OK writes the choice into AppMode and closes the dialog with DialogResult.OK.
 * Cancel, Escape or closing the window leave AppMode at None. Instance hands out one shared form
 * and makes a new one when none exists or the last one was disposed, so callers can show it again
 * after it closes.
 */
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Common.Enums;
using Quasaren.Common.Static;

namespace Quasaren.Config.Config_GUI.Wizard
{
    /// <summary>
    /// The first-start wizard: the user chooses how this installation runs, as a standalone server
    /// or as a client of other servers. AppMode holds the choice; it stays None when the wizard is
    /// closed without OK.
    /// </summary>
    public class FormStart : Form
    {
        private static FormStart instance;

        /// <summary>
        /// These strings are instance fields that the constructor copies into the title, label and
        /// radio buttons.
        /// </summary>
        private string text_Title = "QUASAREN - first start";
        private string text_Question = "How will this installation run?";
        private string text_Standalone = "Standalone server (records and serves the cameras)";
        private string text_Client = "Client (connects to other QUASAREN servers)";

        private readonly RadioButton radioStandalone = new RadioButton { Checked = true, AutoSize = true, Location = new Point(30, 50) };
        private readonly RadioButton radioClient = new RadioButton { AutoSize = true, Location = new Point(30, 80) };

        public static FormStart Instance => instance == null || instance.IsDisposed ? (instance = new FormStart()) : instance;

        public ApplicationMode AppMode { get; private set; } = ApplicationMode.None;

        public FormStart()
        {
            // Called before any of the text fields below are copied into the controls.
            Globalizator.Globalizator.TranslateStrings(this, "");
            Text = text_Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(440, 170);
            radioStandalone.Text = text_Standalone;
            radioClient.Text = text_Client;

            Button buttonOk = new Button { Text = StaticTexts.text_OK, Location = new Point(250, 130) };
            Button buttonCancel = new Button { Text = StaticTexts.text_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(340, 130) };
            // The OK button has no DialogResult of its own. Setting the form's DialogResult here
            // closes a modal form, and AppMode is set just before that.
            buttonOk.Click += (s, e) =>
            {
                AppMode = radioClient.Checked ? ApplicationMode.ModeClient : ApplicationMode.ModeStandalone;
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { new Label { Text = text_Question, AutoSize = true, Location = new Point(20, 15) }, radioStandalone, radioClient, buttonOk, buttonCancel });
            // Enter triggers OK and Escape triggers Cancel, which closes with DialogResult.Cancel.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }
    }
}
