using System.Drawing;
using System.Windows.Forms;
using Quasaren.Common.Base.Password;
using Quasaren.Common.Static;

namespace Quasaren.Common
{
    /// <summary>
    /// Asks for the current password and a new one typed twice. OK closes the dialog only when the
    /// current password matches CurrentPassword (crypted), the new one is not empty and both new
    /// entries agree; Password then holds the new password as typed. OK pressed with Ctrl+Alt held
    /// (the service shortcut) closes it without checks and sets IsServiceShortcut.
    /// </summary>
    public class ChangePassword : Form
    {
        private string text_CurrentPassword = "Current password";
        private string text_NewPassword = "New password";
        private string text_RepeatPassword = "Repeat new password";
        private string text_WrongPassword = "Wrong password";

        private readonly TextBox textBoxCurrent = new TextBox { UseSystemPasswordChar = true, Width = 220 };
        private readonly TextBox textBoxNew = new TextBox { UseSystemPasswordChar = true, Width = 220 };
        private readonly TextBox textBoxRepeat = new TextBox { UseSystemPasswordChar = true, Width = 220 };
        private readonly Label labelError = new Label { ForeColor = Color.Red, AutoSize = true };

        /// <summary>The crypted password the current password is checked against.</summary>
        public string CurrentPassword { get; set; } = "";

        /// <summary>The new password as typed.</summary>
        public string Password { get; private set; }

        /// <summary>OK was pressed with the service shortcut (Ctrl+Alt): nothing is to be changed.</summary>
        public bool IsServiceShortcut { get; private set; }

        /// <summary>Cancelling lets the caller go on as if nothing was asked.</summary>
        public bool AllowClose { get; set; }

        public ChangePassword()
        {
            Text = StaticTexts.text_ChangePassword;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(400, 190);

            Button buttonOk = new Button { Text = StaticTexts.text_OK, Location = new Point(200, 150) };
            Button buttonCancel = new Button { Text = StaticTexts.text_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(290, 150) };
            buttonOk.Click += (s, e) => Confirm();

            int y = 15;
            foreach (var row in new[] { (text_CurrentPassword, textBoxCurrent), (text_NewPassword, textBoxNew), (text_RepeatPassword, textBoxRepeat) })
            {
                Controls.Add(new Label { Text = row.Item1, Location = new Point(10, y + 3), AutoSize = true });
                row.Item2.Location = new Point(165, y);
                Controls.Add(row.Item2);
                y += 35;
            }
            labelError.Location = new Point(10, y);
            Controls.AddRange(new Control[] { labelError, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        private void Confirm()
        {
            if ((ModifierKeys & (Keys.Control | Keys.Alt)) == (Keys.Control | Keys.Alt))
            {
                IsServiceShortcut = true;
                DialogResult = DialogResult.OK;
                return;
            }

            string error = CheckEntries(CurrentPassword, textBoxCurrent.Text, textBoxNew.Text, textBoxRepeat.Text);
            if (error != null)
            {
                labelError.Text = error;
                return;
            }
            Password = textBoxNew.Text;
            DialogResult = DialogResult.OK;
        }

        /// <summary>The reason the entries are refused, or null when they are accepted.</summary>
        public string CheckEntries(string currentCrypted, string current, string newPassword, string repeated)
        {
            if (!new Password { Passwd = currentCrypted }.CheckPassword(current))
                return text_WrongPassword;
            if (string.IsNullOrEmpty(newPassword))
                return StaticTexts.text_PasswordCanNotbeEmpty;
            if (newPassword != repeated)
                return StaticTexts.text_PasswordsDoNotMatch;
            return null;
        }
    }
}
