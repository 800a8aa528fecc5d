/*
 * Lets a user set or change the password of the account named in User. Apply checks the two
 * password boxes, then SetPassword updates the Windows account when Root.IsEmbedded and also
 * updates the app's own user store. On an embedded system, remote desktop is enabled only for a
 * confirmed password that is not the default one. OnClosing cancels any close until a path sets
 * allowClose: a successful OK or Enter, Cancel, Escape where allowed, or Ctrl+Alt+Q. A tooltip
 * beside the focused box warns while Caps Lock is on.
 */
using Quasaren.AccountManager;
using Quasaren.Common;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Static;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Threading;

namespace QuasarenShell
{
    /// <summary>
    /// Interaction logic for ChangePassWindow.xaml
    /// </summary>
    public partial class ChangePassWindow : Window
    {
        private string user;
        private string password;
        public ChangePassWindow()
        {
            this.InitializeComponent();
            // The warning label stays hidden until ShowWarning fills and shows it.
            labWrong.Visibility = Visibility.Collapsed;
            this.textPassNew.Focus();

            labWrong.Content = StaticTexts.text_WrongUserOrPassword;
            labEnterNewPass.Content = StaticTexts.text_EnterNewPassword;
            labConfirmNewPass.Content = StaticTexts.text_ConfirmNewPassword;
            btnCancel.Content = StaticTexts.text_Cancel;
            btnOK.Content = StaticTexts.text_OK;
            checkBoxRemoteDesktop.Content = StaticTexts.text_RemoteDesktop;
            // A generic title; assigning User later replaces it with a title that names the
            // account.
            TitleReason = StaticTexts.text_ChangePassword;
        }


        public string User
        {
            get { return user; }
            set
            {
                user = value;
                // For example, with User set to "operator" the title becomes the change-password
                // text followed by " (operator)".
                TitleReason = String.Format("{0} ({1})", StaticTexts.text_ChangePassword, User);
            }
        }
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        public string TitleReason
        {
            // Returns null if the label holds content that is not a string.
            get { return labelTitle.Content as string; }
            set { labelTitle.Content = value; }
        }
        private bool enableSetMode=false;
        /// <summary>
        /// Switches mainGrid between the "SetPass" and "ChangePass" visual states without
        /// transitions; set mode also stops Escape from closing the window outside test mode.
        /// </summary>
        public bool EnableSetMode
        {
            get { return enableSetMode; }
            set
            {
                enableSetMode = value;
                if (value)
                    VisualStateManager.GoToElementState(mainGrid, "SetPass", false);
                else
                    VisualStateManager.GoToElementState(mainGrid, "ChangePass", false);
            }
        }
        

        /// <summary>
        /// Closes only when Apply succeeds; on failure the window stays open showing the warning.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (Apply())
                this.Close();
        }

        /// <summary>
        /// Returns true if the autologon tool was launched or the app's user store was updated. The
        /// net.exe process is started without waiting for it, so its result does not affect the
        /// return value.
        /// </summary>
        public static bool SetPassword(string user, string pass)
        {
            bool ret = false;
            if (Root.IsEmbedded)
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = @"c:\Windows\System32\net.exe";
                startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                // ArgumentList passes each item as its own argument, so a user name or password
                // containing spaces stays a single argument; null becomes an empty string.
                startInfo.ArgumentList.Add("user");
                startInfo.ArgumentList.Add(user ?? String.Empty);
                startInfo.ArgumentList.Add(pass ?? String.Empty);
                startInfo.UseShellExecute = false;
                startInfo.Verb = "runas";
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                startInfo.WindowStyle = ProcessWindowStyle.Minimized;
                startInfo.CreateNoWindow = true;

                Process.Start(startInfo);

                try
                {
                    // Records the EULA as accepted under the autologon tool's key in HKCU,
                    // creating the key if it is missing; any registry error is ignored and the
                    // launch still goes ahead.
                    var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Sysinternals\Autologon", true);
                    if (key == null)
                    {
                        key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Sysinternals\Autologon");
                    }
                    if (key != null)
                    {
                        key.SetValue("EulaAccepted", 1);
                        key.Flush();
                        key.Close();
                    }

                }
                catch (Exception) { }


                startInfo = new ProcessStartInfo();

                startInfo.FileName = "autologon.exe";
                startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                startInfo.ArgumentList.Add("/accepteula");
                startInfo.ArgumentList.Add(user ?? String.Empty);
                // The arguments are the user, the local machine name as the domain, and then the
                // password.
                startInfo.ArgumentList.Add(Environment.MachineName);
                startInfo.ArgumentList.Add(pass ?? String.Empty);
                // Shell execute with the "runas" verb asks for elevation; if the prompt is
                // declined or the file is missing, the Win32Exception is caught and this step
                // leaves ret false.
                startInfo.UseShellExecute = true;
                startInfo.Verb = "runas";

                try
                {
                    Process.Start(startInfo);
                    ret = true;
                }
                catch (Win32Exception) { }
            }
            // Runs whether or not the system is embedded, so the app's own store is updated in
            // both cases.
            try
            {
                UserManager um = new UserManager();
                um.OpenInit(null);
                User u = um.GetUserByName(user);
                // For an unknown user nothing is saved, and ret keeps the value from the embedded
                // step.
                if (u != null)
                {
                    u.Password.SetPassword(pass, true);
                    um.Save();
                    // Notifies the main window only after the save. Since ret is set last, an
                    // exception anywhere in this block leaves ret at its earlier value.
                    MainWindow.Instance.SendCommandUsersConfigChanged();
                    ret = true;
                }
            }
            catch (Exception) { }

            return ret;
        }
        /// <summary>
        /// True only while both the left Ctrl and left Alt keys are held; the right-hand keys do
        /// not count.
        /// </summary>
        bool IsServiceShortcut
        {
            get
            {
                return Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt);
            }
        }
        /// <summary>
        /// Returns true only after the password is stored. Rejects an empty password, a mismatch,
        /// and the default password unless the service shortcut is held; with the shortcut held,
        /// only the default password is accepted.
        /// </summary>
        private bool Apply()
        {
            string newpass = textPassNew.Password;
            string confirmpass = textPassConfirm.Password;
            if (!String.IsNullOrEmpty(newpass))
            {
                // The default password is refused with a message unless Ctrl+Alt is held, which
                // lets service staff restore it.
                if (newpass == MainWindow.DefaultPassword && !IsServiceShortcut)
                {
                    WindowMessage.ShowMessage(String.Format("{0}.{1}.",
                        StaticTexts.text_SystemIsNotSecureWithDefaultPassword, Environment.NewLine + StaticTexts.text_SetDifferentPassword), MessageBoxButton.OK, this);
                    this.textPassNew.Focus();
                    this.textPassNew.SelectAll();
                    return false;
                }
                if (newpass == confirmpass)
                {
                    // With the shortcut held, any password other than the default is silently
                    // rejected and no warning is shown.
                    if (newpass != MainWindow.DefaultPassword && IsServiceShortcut)
                        return false;

                    if (!SetPassword(User, newpass))
                    {
                        ShowWarning(StaticTexts.text_WrongUserOrPassword);
                        return false;
                    }
                    if (Root.IsEmbedded)
                    {
                        // For example, a new non-default password with the box checked enables
                        // remote desktop; the default password disables it and shows a warning if
                        // the box was checked.
                        if (newpass == MainWindow.DefaultPassword || checkBoxRemoteDesktop.IsChecked!=true)
                        {
                            WindowsLogon.EnableRemoteDesktop(false);
                            if (checkBoxRemoteDesktop.IsChecked == true)
                                WindowMessage.ShowMessage(StaticTexts.text_DefaultPasswordEnteredWarning, MessageBoxButton.OK, this);
                        }
                        else
                            WindowsLogon.EnableRemoteDesktop(true);
                    }
                    // Must be set before any close, otherwise OnClosing cancels it.
                    allowClose = true;
                    // DialogResult is set only on embedded systems; in every case btnOK_Click or
                    // text_KeyDown then calls Close.
                    if (Root.IsEmbedded)
                        DialogResult = true;

                    return true;
                }
                ShowWarning(StaticTexts.text_PasswordsDoNotMatch);
            }
            else
            {
                ShowWarning(StaticTexts.text_PasswordCanNotbeEmpty);
            }
            // Shared ending for an empty or mismatched entry: refocus the new-password box and
            // select its text for retyping.
            this.textPassNew.Focus();
            this.textPassNew.SelectAll();
            return false;
        }
        private void ShowWarning(string text)
        {
            labWrong.Content = text;
            labWrong.Visibility = Visibility.Visible;
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel always closes and reports false, whatever the mode.
            allowClose = true;
            DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// One tooltip is reused for both boxes and moved to whichever box has focus.
        /// </summary>
        ToolTip tip = new ToolTip();
        private void ShowTooltip()
        {
            if (tip != null)
            {
                tip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
                // Keyboard.FocusedElement can be something other than a UIElement, in which case
                // the target becomes null.
                tip.PlacementTarget = Keyboard.FocusedElement as UIElement;
                tip.Content = StaticTexts.text_WarningCapsLockIsOn;
                tip.IsOpen = true;
            }
        }
        private void HideTooltip()
        {
            if (tip != null)
            {
                tip.IsOpen = false;
            }
        }

        private void CheckCapsLock()
        {
            // Reads the Caps Lock toggle state of the keyboard directly, not through WPF.
            if (System.Console.CapsLock)
                ShowTooltip();
            else
                HideTooltip();
        }

        private void text_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing any key other than Caps Lock hides the warning until the box gets focus
            // again or Caps Lock is pressed.
            if (e.Key == Key.CapsLock)
                CheckCapsLock();
            else
                HideTooltip();
            if (e.Key == Key.Return)
            {
                if (Apply())
                    this.Close();
            }
            else if (e.Key == Key.Escape)
            {
                // Escape closes in test mode or in change mode, but not in set mode, where a
                // password must be entered.
                if (Quasaren.Common.Static.Version.TestMode || !EnableSetMode)
                {
                    allowClose = true;
                    this.Close();
                }
            }
            else if (e.Key == Key.Q)
            {
                // Ctrl+Alt+Q closes the window without saving in any mode.
                if (IsServiceShortcut)
                {
                    allowClose = true;
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Gate read by OnClosing; every path that should close the window sets it first.
        /// </summary>
        bool allowClose = false;
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancels every other close request, such as Alt+F4 or the title-bar button.
            if (!allowClose)
                e.Cancel = true;
            base.OnClosing(e);
        }
        protected override void OnClosed(EventArgs e)
        {
            // Clears the target so the reused tooltip no longer points at an element of the closed
            // window.
            tip.PlacementTarget = null;
            base.OnClosed(e);
        }

        private void text_GotFocus(object sender, RoutedEventArgs e)
        {
            CheckCapsLock();
        }

        private void text_LostFocus(object sender, RoutedEventArgs e)
        {
            HideTooltip();

        }

        /// <summary>
        /// Runs "net accounts /maxpwage:unlimited" without waiting for it. Returns true once the
        /// process has started, not when the setting has taken effect, and returns false if the
        /// start throws.
        /// </summary>
        public static bool DisablePasswordsExpiration()
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = @"c:\Windows\System32\net.exe";
                startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                startInfo.Arguments = String.Format("accounts /maxpwage:unlimited");
                startInfo.UseShellExecute = false;
                startInfo.Verb = "runas";
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                startInfo.WindowStyle = ProcessWindowStyle.Minimized;
                startInfo.CreateNoWindow = true;

                Process p = Process.Start(startInfo);
                // Process.Start can return null when no new process was started; only a started
                // process is logged as success.
                if (p != null)
                {
                    Log.Info("Password expiration disabled");
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

    }
}
