/*
 * A small dialog asks for a second user's name and password and reports success through
 * DialogResult. TryLogin searches the current group's confirmation groups for the typed name. It
 * encodes the password and hands it to the user manager's login check. Enter in the login box
 * moves focus to the password box, and Enter in the password box runs TryLogin, the same as OK.
 */
using System;
using System.Windows.Forms;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Crypt;
using Quasaren.Common.Static;
using Quasaren.Root;

namespace Quasaren.ServerUI.Login
{
    public partial class FormSecondPassword : Form
    {
        /// <summary>
        /// The name of the user already signed in. The second login must differ from it.
        /// </summary>
        string user;
        Group currentGroup;

        public FormSecondPassword(string _user, Group _currentGroup)
        {
            InitializeComponent();
            this.user = _user;
            this.currentGroup = _currentGroup;
            SetTexts();
            this.ActiveControl = nTextBoxLogin;
            nTextBoxPassword.UseSystemPasswordChar = true;
            label_wrong.Text = "";
        }

        void SetTexts()
        {
            Text = StaticTexts.text_confirm;
            labelLogin.Text = StaticTexts.text_confirmationLogin;
            labelPassword.Text = StaticTexts.text_confirmationPassword;
            ctrlNPictureOK.Text = StaticTexts.text_OK;
            ctrlNPictureCancel.Text = StaticTexts.text_Cancel;
        }

        void TryLogin()
        {
            string _user = nTextBoxLogin.Text;
            // A second login equal to the current user falls through to the error message.
            if (user != _user)
            {
                // The first confirmation group holding the name decides the result: an AD user or
                // a failed check stops the search, so later groups are never tried.
                foreach (Group gr in currentGroup.ConfirmationGroups)
                {
                    User _usr = gr.GetUserByName(_user);
                    if (_usr != null)
                    {
                        if (_usr.Detail.IsADUser)
                        {
                            break;
                        }
                        // The password is MD5-encoded before being passed to the user manager's
                        // login check.
                        string _encodedPassword = N_MD5.EncodePassword(nTextBoxPassword.Text);
                        if (!SQuasarenRoot.USER_MANAGER.CheckUserLogin(_user, _encodedPassword))
                        {
                            break;
                        }
                        // Setting DialogResult on a modal dialog closes it and reports success to
                        // the caller.
                        DialogResult = DialogResult.OK;
                        return;
                    }
                }
            }
            label_wrong.Text = StaticTexts.text_WrongUserOrPassword;
            return;
        }

        private void ctrlNPictureOK_Click(object sender, EventArgs e)
        {
            TryLogin();
        }

        private void ctrlNPictureCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void nTextBoxLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key clears the previous error message.
            label_wrong.Text = "";
            if (e.KeyCode == Keys.Enter)
            {
                this.ActiveControl = nTextBoxPassword;
                // Suppressing the key keeps Enter from being passed on to the text box.
                e.SuppressKeyPress = true;
            }
        }

        private void nTextBoxPassword_KeyDown(object sender, KeyEventArgs e)
        {
            label_wrong.Text = "";
            if (e.KeyCode == Keys.Enter)
            {
                TryLogin();
                e.SuppressKeyPress = true;
            }
        }
    }
}
