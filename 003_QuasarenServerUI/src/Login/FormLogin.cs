/*
 * Runs the sign-in window that has to be passed before the server UI is usable. It checks typed or
 * operating-system credentials against the user manager, may force a change away from the default
 * password, and may ask for a second confirming password. On success it publishes the login on the
 * shared root object, logs it, and closes with State set to Login. A wrong attempt locks the
 * inputs for a delay that grows with the number of consecutive failures. Closing is gated by
 * bAllowClose: without it the window only hides or minimizes, and only allowed closes save the
 * remember-user settings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Common;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Crypt;
using Quasaren.Common.Enums;
using Quasaren.Common.Enums.LogSystem;
using Quasaren.Common.Enums.Root;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.Users;
using Quasaren.Common.Static;
using Quasaren.Config;
using Quasaren.Forms.NBase_GUI;
using Quasaren.Forms.NBase_GUI.Controls;
using Quasaren.Forms.NBase_GUI.Controls.Menu;
using Quasaren.Forms.QuasarenBase_GUI;
using Quasaren.Globalizator;
using Quasaren.Root;
using TalraRo.Enums;
using Quasaren.AccountManager;
using ACommon = Quasaren.Common;
using ACommonStatic = Quasaren.Common.Static;
using CalsavexPalette = Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.ServerUI.Login;

public class FormLogin : FormBase
{
    /// <summary>
    /// Outcome read by the caller after the dialog ends: Login on success, Exit for turn-off,
    /// expiry or program close, Show after a refused turn-off.
    /// </summary>
    public enum LoginResult
    {
        Show,
        Login,
        Exit
    }

    /// <summary>
    /// Gate read by FormLogin_FormClosing. Each path that really ends the window sets it to true
    /// before calling Close; otherwise a close request only hides the window.
    /// </summary>
    private bool bAllowClose;
    public static readonly string DefaultUsername = "root";
    /// <summary>
    /// TryLogin compares the entered hash with N_MD5.EncodePassword of this value to decide whether
    /// to force a password change.
    /// </summary>
    public static readonly string DefaultPassword = "pass";
    /// <summary>
    /// Hash of whatever is in the password box, refreshed on every text change. When a remembered
    /// login is restored, it instead holds the stored hash.
    /// </summary>
    private string passwordMD5;
    public bool EvaluationOrDemoExpired;
    private ConfigFormLogin setting;
    /// <summary>
    /// When set, TryLogin skips the second-password confirmation step.
    /// </summary>
    public static bool AutoLogin;
    private static bool IsRootKeepDefaultPassword;
    private User user;
    private LoginResult state;

    public EventHandler UserAction;
    private DateTime timerStart;
    private int secWait = 1;
    /// <summary>
    /// Consecutive failed attempts. It is reset on success and drives the lockout length in
    /// WaitStart.
    /// </summary>
    private int cntLogin;

    private string text_OnHideTitle = "The QUASAREN is hide in taskbar";
    private string text_OnHideMessage = "Please double click here to show login window";

    private IContainer components;
    private Label label_user;
    private NTextBox textBox_user;
    private Label label_password;
    private NTextBox textBox_password;
    private PictureBox pictureBox1;
    private CtrlNPicture ctrlNPicture_login;
    private CtrlNPicture ctrlNPicture_off;
    private Label label_wrong;
    private CtrlNPicture ctrlNPicture1;
    private CtrlNPicture ctrlNPicture_activation;
    private CheckBox checkBox_rememberUser;
    private CheckBox checkBox_rememberPassword;
    private NotifyIcon notifyIcon1;
    private NContextMenu nContextMenu1;
    private NToolStripMenuItem nToolStripMenuItem_hide;
    private NToolStripMenuItem nToolStripMenuItem_show;
    private PictureBox pictureBox2;
    private Panel panel1;
    private Panel panel2;
    private System.Windows.Forms.Timer timer1;
    private Label labelDelay;
    private Label labelLoginMethod;
    private NComboBox nComboBoxAuthMode;
    private Label labelActiveDirectoryInfo;
    private Panel panelActiveDirectoryInfo;
    private FlowLayoutPanel flowLayoutPanelfields;
    private Panel panel3;


    public FormLogin()
    {
        #region Language

        // Translation runs before InitializeComponent and again after the controls exist, so
        // strings and control texts are both covered.
        Globalizator.Globalizator.TranslateStrings(this, "");

        #endregion Language

        InitializeComponent();

        // Runs after InitializeComponent, so its palette colours and logo files replace the
        // designer values.
        InitializeControlsColor();

        // Clears the shared login flags so nothing from an earlier session is seen as logged in
        // while this window is open.
        ACommon.Root.IsLoginCorrect = true;
        ACommon.Root.IsLoginOk = false;
        ACommon.Root.ULoginStatus = UserLoginStatus.NoLogStatus;
        ACommon.Root.IsEmailError = false;

        nComboBoxAuthMode.Items.Clear();
        nComboBoxAuthMode.Items.Add(StaticTexts.text_QUASAREN_Standard_Authentication);
        nComboBoxAuthMode.Items.Add(StaticTexts.text_Active_Directory_Authentication);

        labelActiveDirectoryInfo.Text = StaticTexts.text_ActiveDirectoryInformation;
        // Changing the index from -1 to 0 raises nComboBox1_SelectedIndexChanged, which empties
        // both boxes. LoadSettingsFile must run after this, or the restored user would be wiped.
        nComboBoxAuthMode.SelectedIndex = 0;

        Globalizator.Globalizator.TranslateControls(this);

        SetTexts();
        // The version suffix is appended after SetTexts, which would otherwise overwrite the
        // title.
        Text = Text + "   " + ACommonStatic.Version.GetVersion();

        LoadSettingsFile();
        ACommon.Root.BaseQuasarenRoot.CurrentLogin = null;

        // Clears the mask rectangles on every channel of every device. Each channel is cast to
        // ICamera.
        foreach (IDevice dev in ACommon.Root.BaseQuasarenRoot.Devices.Devices)
        {
            foreach (ICameraStream stream in dev.Channels)
            {
                ((ICamera)stream).MaskRectangles = null;
            }
        }

        // The mode selector is offered only if at least one known user is a directory account.
        if (IsActiveDirectoryUserOnList())
        {
            nComboBoxAuthMode.Visible = true;
            labelLoginMethod.Visible = true;
        }
        else
        {
            nComboBoxAuthMode.Visible = false;
            labelLoginMethod.Visible = false;
        }
    }

    private void SetTexts()
    {
        Text = StaticTexts.text_LoginTitle;
        labelLoginMethod.Text = StaticTexts.text_Log_In_method;
    }

    private void InitializeControlsColor()
    {
        label_user.ForeColor = CalsavexPalette.BasePalette.Silver;
        textBox_user.BackColor = CalsavexPalette.BasePalette.Gray1;
        textBox_user.ForeColor = CalsavexPalette.BasePalette.extra31;
        label_password.ForeColor = CalsavexPalette.BasePalette.Silver;
        textBox_password.BackColor = CalsavexPalette.BasePalette.Gray1;
        textBox_password.ForeColor = CalsavexPalette.BasePalette.extra31;
        pictureBox1.BackgroundImage = (Bitmap)Image.FromFile(PaletteSingleton.LayoutPath + "quasaren_logo_start.png");
        label_wrong.BackColor = CalsavexPalette.BasePalette.Transparent;
        ctrlNPicture_activation.BackColor = CalsavexPalette.BasePalette.DimGray;
        ctrlNPicture1.BackColor = CalsavexPalette.BasePalette.DimGray;
        ctrlNPicture_off.BackColor = CalsavexPalette.BasePalette.DimGray;
        ctrlNPicture_login.BackColor = CalsavexPalette.BasePalette.DimGray;
        nToolStripMenuItem_hide.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
        nToolStripMenuItem_hide.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
        nToolStripMenuItem_show.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
        nToolStripMenuItem_show.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
        pictureBox2.BackgroundImage = (Bitmap)Image.FromFile(PaletteSingleton.LayoutPath + "calsavex_black.png");
        panel1.BackColor = CalsavexPalette.BasePalette.GraphiteLight;
        panel2.BackColor = CalsavexPalette.BasePalette.GraphiteLight;
        labelDelay.BackColor = CalsavexPalette.BasePalette.Transparent;
        labelDelay.ForeColor = CalsavexPalette.BasePalette.Silver;
        nComboBoxAuthMode.BackColor = CalsavexPalette.BasePalette.Gray1;
        nComboBoxAuthMode.ForeColor = CalsavexPalette.BasePalette.Gainsboro;
    }

    /// <summary>
    /// Evaluation or demo expiry: marks the result as Exit and permits the close before requesting
    /// it.
    /// </summary>
    private void LifeTimeCounter_LifTimeCounterLimitReached(object? sender, EventArgs e)
    {
        bAllowClose = true;
        State = LoginResult.Exit;
        EvaluationOrDemoExpired = true;
        CloseForm();
    }

    private void CloseForm()
    {
        // The expiry event may arrive on another thread, so the close is re-posted to the UI
        // thread with BeginInvoke.
        if (InvokeRequired)
        {
            BeginInvoke(new FormServer.CloseFormDelegate(CloseForm));
            return;
        }

        Close();
    }

    private bool IsActiveDirectoryUserOnList()
    {
        // Scans every user of every group and stops at the first directory account.
        foreach (Group grp in (ArrayList)ACommon.Root.BaseQuasarenRoot.UserManager.AllGroups)
        {
            foreach (User usr in (ArrayList)grp.Users)
            {
                if (usr.Detail.IsADUser)
                {
                    return true;
                }
            }
        }

        return false;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        textBox_user.Focus();
    }

    public User User => user;

    /// <summary>
    /// True only while both the left Ctrl and left Alt keys are held at the moment of reading. This
    /// suppresses the forced password change in TryLogin.
    /// </summary>
    private static bool IsServiceShortcut =>
        System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) &&
        System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt);

    private void SaveSettingsFile()
    {
        setting.RememberUser = checkBox_rememberUser.Checked;
        // A successful login with the box ticked keeps its user and MD5 password for the next
        // start's auto-login (Program.cs); with the box unticked both are cleared.
        User? loggedIn = ACommon.Root.BaseQuasarenRoot.CurrentLogin?.User;
        if (!setting.RememberUser)
        {
            setting.LastUser = null;
            setting.Password = "";
        }
        else if (State == LoginResult.Login && loggedIn is not null)
        {
            setting.LastUser = loggedIn.Name;
            setting.Password = loggedIn.Password.Passwd;
        }
        ConfigFormLogin.Save(setting);

        // Waits 100 ms after writing the settings before returning.
        System.Threading.Thread.Sleep(100);
    }

    private void LoadSettingsFile()
    {
        setting = ConfigFormLogin.Load();
        textBox_user.Text = "";
        textBox_password.Text = "";
        checkBox_rememberUser.Checked = setting.RememberUser;

        // A remembered login is restored only if all three hold: remembering is on, both values
        // are present, and the user manager still finds a user with that name and stored hash.
        if (!string.IsNullOrEmpty(setting.LastUser) && !string.IsNullOrEmpty(setting.Password) &&
            setting.RememberUser)
        {
            ACommon.Base.Accounts.Login login = new ACommon.Base.Accounts.Login(setting.LastUser, setting.Password, false);
            if (SQuasarenRoot.USER_MANAGER.GetUser(login) is not null)
            {
                textBox_user.Text = setting.LastUser;
                // Assigning the box fires TextChanged, which sets passwordMD5 to the hash of these
                // characters. The next line must follow it to put the stored hash back.
                textBox_password.Text = "11111";
                passwordMD5 = setting.Password;
            }
        }

        if (checkBox_rememberUser.Checked)
        {
            // With remembering on, the caret starts in the password box.
            ActiveControl = textBox_password;
        }

        // Copies the flag into the static field. TryLogin reloads the setting itself rather than
        // reading this field.
        IsRootKeepDefaultPassword = setting.IsRootKeepDefaultPassword;
    }

    private void CheckAndReaction(bool IsActiveDirectoryLoginClick)
    {
        // Directory mode takes the operating-system account name instead of the typed one.
        string login = IsActiveDirectoryLoginClick
            ? Environment.UserName
            : textBox_user.Text;
        if (IsActiveDirectoryLoginClick)
        {
            textBox_password.Text = "root";
        }

        string pass = passwordMD5;

        if (ACommon.Root.IsEmbedded)
        {
            // On an embedded system, if Windows accepts the name and plain-text password as an
            // administrator logon, the local user's password is overwritten with it when it
            // differs, then saved.
            if (ACommon.WindowsLogon.CheckIsAdminLogin(login,
                    textBox_password.Text))
            {
                User? userOnWindows = ACommon.Root.BaseQuasarenRoot.UserManager.GetUserByName(login);

                if (userOnWindows?.Password.CheckPassword(textBox_password.Text) == false)
                {
                    userOnWindows.Password.SetPassword(textBox_password.Text, true);
                    ACommon.Root.BaseQuasarenRoot.UserManager.Save();
                }
            }
        }

        CheckAndReaction(login, pass, IsActiveDirectoryLoginClick);
    }

    private void CheckAndReaction(string userName, string pass, bool IsActiveDirectoryLoginClick)
    {
        // Success clears the failure count and sets State and bAllowClose before Close, so
        // FormClosing takes the saving path. Failure starts the lockout.
        if (TryLogin(userName, pass, IsActiveDirectoryLoginClick))
        {
            cntLogin = 0;
            user = SQuasarenRoot.USER_MANAGER.GetUser(new ACommon.Base.Accounts.Login(userName, pass, false));
            DialogResult = DialogResult.OK;
            State = LoginResult.Login;
            bAllowClose = true;
            Close();
        }
        else
        {
            cntLogin++;
            WaitStart();
        }
    }

    /// <summary>
    /// Static so it can also be called without the window. It returns true only after CurrentLogin
    /// has been set on the root object.
    /// </summary>
    public static bool TryLogin(string userName, string pass, bool IsActiveDirectoryLoginClick)
    {
        // Loaded fresh on each call so a change saved since the window opened is honoured.
        bool IsRootKeepDefaultPassword = ConfigFormLogin.Load().IsRootKeepDefaultPassword;

        // Password-change step: it runs only when the credentials are valid, the hash equals the
        // default password's hash, the Ctrl+Alt shortcut is not held and the keep-default setting
        // is off.
        if (SQuasarenRoot.USER_MANAGER.CheckUserLogin(userName, pass) && pass == N_MD5.EncodePassword(DefaultPassword) &&
            !IsServiceShortcut && !IsRootKeepDefaultPassword)
        {
            if (!AutoLogin || !IsRootKeepDefaultPassword)
            {
                using ChangePassword ChangePassDlg = new ChangePassword();
                ChangePassDlg.CurrentPassword = pass;
                ChangePassDlg.Text = StaticTexts.text_SetDifferentPassword;
                ChangePassDlg.TopMost = true;

                switch (ChangePassDlg.ShowDialog())
                {
                    case DialogResult.OK:
                        if (!ChangePassDlg.IsServiceShortcut)
                        {
                            User? RootUser = ACommon.Root.BaseQuasarenRoot.UserManager.GetUserByName(userName);

                            if (RootUser?.Password.CheckPassword(ChangePassDlg.Password) == false)
                            {
                                RootUser.Password.SetPassword(ChangePassDlg.Password, true);
                                ACommon.Root.BaseQuasarenRoot.UserManager.Save();
                                pass = RootUser.Password.Passwd;
                            }
                        }

                        break;

                    case DialogResult.Cancel:
                        // Cancel ends the login attempt unless the dialog permits closing, in
                        // which case the check continues with the old password.
                        if (ChangePassDlg.AllowClose)
                        {
                            ChangePassDlg.Dispose();
                            break;
                        }
                        else
                        {
                            return false;
                        }
                }
            }
        }

        if (SQuasarenRoot.USER_MANAGER.CheckUserLogin(userName, pass))
        {
            User user = SQuasarenRoot.USER_MANAGER.GetUser(new ACommon.Base.Accounts.Login(userName, pass, false));

            // A directory account must use directory mode and a local account must use standard
            // mode; a mismatch counts as a failed login.
            if ((user.Detail.IsADUser && !IsActiveDirectoryLoginClick) ||
                (!user.Detail.IsADUser & IsActiveDirectoryLoginClick))
            {
                LoginFalse(userName);
                return false;
            }

            Root.RootObj.CurrentLogin = new CurrentLogin(user);
            Root.RootObj.CurrentLogin.User.Detail.LastLoggedDate = DateTime.Now;
            Root.RootObj.UpdateDeviceList();

            if (ACommon.Root.LogSystemObject is not null)
            {
                Group? group = Root.RootObj.CurrentLogin.User.OwnerGroup;

                if (!AutoLogin)
                {
                    // Second-password dialog: shown only when the group requires confirmation and
                    // HasUsersForConfirmation finds someone able to confirm. Cancel returns false
                    // without writing an error log entry; any other non-OK result logs a failure.
                    if (group.NeedsConfirmation && HasUsersForConfirmation(group))
                    {
                        using FormSecondPassword dlg = new FormSecondPassword(
                            Root.RootObj.CurrentLogin.User.Login.UserName, group);
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            if (dlg.DialogResult != DialogResult.Cancel)
                            {
                                LoginFalse(userName);
                            }

                            return false;
                        }
                    }
                }

                // The shared success flags and the log entry are set only inside this branch, when
                // a log system object exists.
                ACommon.Root.IsLoginCorrect = true;
                ACommon.Root.ULoginStatus = UserLoginStatus.UserIsLogregIn;
                ACommon.Root.IsLoginOk = true;
                ACommon.Root.LogSystemObject.AddLogApplication(StaticTexts.text_LogAplicationLoggedIn, Priority.Medium,
                    LogType.UserLogIn,
                    ACommon.Root.BaseQuasarenRoot.CurrentLogin, null);
            }

            return true;
        }
        else
        {
            LoginFalse(userName);
            return false;
        }
    }

    /// <summary>
    /// Counts local (non-directory) users across the confirmation groups, minus one when the user's
    /// own group is among them. For example, the own group with 2 local users gives 2 − 1 = 1, so
    /// true; with only 1 it gives 0, so false.
    /// </summary>
    private static bool HasUsersForConfirmation(Group? g)
    {
        int cnt = 0;

        if (g.ConfirmationGroups is not null)
        {
            foreach (Group grp in g.ConfirmationGroups)
            {
                foreach (User usr in (ArrayList)grp.Users)
                {
                    if (!usr.Detail.IsADUser)
                    {
                        cnt++;
                    }
                }

                if (grp == g)
                {
                    cnt--;
                }
            }
        }

        return cnt > 0;
    }

    /// <summary>
    /// Marks the shared login state as incorrect and writes an error log entry containing the
    /// attempted name.
    /// </summary>
    private static void LoginFalse(string userName)
    {
        ACommon.Root.IsLoginCorrect = false;
        ACommon.Root.LogSystemObject.AddLogApplication(
            StaticTexts.text_loggingError + "(" + userName + ")", Priority.Medium, LogType.UserLogInError, null, null);
    }

    private void ctrlNPicture_login_Click(object? sender, EventArgs e)
    {
        // Index 0 is standard authentication; any other index uses the operating-system account.
        if (nComboBoxAuthMode.SelectedIndex == 0)
        {
            CheckAndReaction(false);
        }
        else
        {
            CheckAndReaction(true);
        }
    }

    private void ctrlNPicture_off_Click(object? sender, EventArgs e)
    {
        // Turning off requires valid typed credentials whose owner group has TurnOffActive.
        // Otherwise the input lockout starts with the current count, which is not incremented
        // here.
        if (SQuasarenRoot.USER_MANAGER.CheckUserLogin(textBox_user.Text, passwordMD5))
        {
            User? User = SQuasarenRoot.USER_MANAGER.GetUser(new ACommon.Base.Accounts.Login(textBox_user.Text, passwordMD5, false));

            if (User is not null && User.OwnerGroup.TurnOffActive)
            {
                DialogResult = DialogResult.Cancel;
                State = LoginResult.Exit;
                bAllowClose = true;
                Close();
            }
            else
            {
                State = LoginResult.Show;
                WaitStart();
            }
        }
        else
        {
            State = LoginResult.Show;
            WaitStart();
        }
    }

    private void FormLogin_Shown(object? sender, EventArgs e)
    {
        bAllowClose = false;
        label_wrong.Visible = false;
        // Switching TopMost off and back on re-applies the always-on-top order each time the
        // window is shown.
        TopLevel = true;
        TopMost = false;
        TopMost = true;
        SetTopLevel(true);
        BringToFront();
    }

    /// <summary>
    /// Sets OK but not bAllowClose, so FormClosing handles the request as a hide unless a program
    /// close or shutdown is in progress.
    /// </summary>
    private void ctrlNPicture1_Click(object? sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void textBox_password_KeyDown(object? sender, KeyEventArgs e)
    {
        // Enter submits as standard authentication whatever mode is selected; Escape behaves like
        // Turn off. SuppressKeyPress stops the key from reaching the text box.
        if (e.KeyCode == Keys.Enter)
        {
            CheckAndReaction(false);
            e.SuppressKeyPress = true;
        }
        else if (e.KeyCode == Keys.Escape)
        {
            ctrlNPicture_off_Click(this, new EventArgs());
            e.SuppressKeyPress = true;
        }
    }

    private void textBox_user_KeyDown(object? sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            textBox_password.Focus();
            e.SuppressKeyPress = true;
        }
        else if (e.KeyCode == Keys.Escape)
        {
            ctrlNPicture_off_Click(this, new EventArgs());
            e.SuppressKeyPress = true;
        }
    }


    public LoginResult State
    {
        get => state;
        protected set => state = value;
    }

    protected virtual void OnUserAction(EventArgs e)
    {
        if (UserAction is not null)
        {
            UserAction(this, new EventArgs());
        }
    }

    private void FormSplash_FormClosed(object? sender, FormClosedEventArgs e)
    {
        return;
    }

    /// <summary>
    /// 0x11 is the Windows WM_QUERYENDSESSION message. WndProc sets the static flag, and the next
    /// FormClosing consumes it.
    /// </summary>
    private static int WM_QUERYENDSESSION = 0x11;
    private static bool systemShutdown = false;

    private void FormLogin_FormClosing(object? sender, FormClosingEventArgs e)
    {
        // Closing has four paths. A program-wide close exits and saves. A system shutdown exits or
        // is refused depending on setup. A close without permission only hides the window. A
        // permitted close saves the settings.
        if (ACommon.Root.closeQuasaren)
        {
            State = LoginResult.Exit;
            bAllowClose = true;
            SaveSettingsFile();
        }
        else if (systemShutdown)
        {
            // The flag is cleared first so a later, ordinary close is not mistaken for shutdown.
            systemShutdown = false;
            if (!ACommon.Root.Setup.AllowSystemShutdown)
            {
                Visible = true;
                Quasaren.Forms.NBase_GUI.Forms.NMessageBox.ShowF(StaticTexts.text_OSShutingDownStopped, StaticTexts.text_CaptionInformation,
                    Quasaren.Forms.NBase_GUI.Forms.NMessageBoxButtons.OK);
                e.Cancel = true;
            }
            else
            {
                ACommon.Root.QuasarenExit();
                State = LoginResult.Exit;
                bAllowClose = true;
            }
        }
        else if (!bAllowClose)
        {
            // The close is cancelled. An embedded system minimizes; otherwise the window hides to
            // the tray and shows a balloon for 2000 ms.
            e.Cancel = true;
            if (ACommon.Root.IsEmbedded)
            {
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                Visible = false;
                notifyIcon1.ShowBalloonTip(2000, text_OnHideTitle, text_OnHideMessage, notifyIcon1.BalloonTipIcon);
            }
        }
        else
        {
            SaveSettingsFile();
        }
    }

    private void nToolStripMenuItem_hide_Click(object? sender, EventArgs e)
    {
        Visible = false;
    }

    private void nToolStripMenuItem_show_Click(object? sender, EventArgs e)
    {
        Visible = true;
    }

    private void notifyIcon1_DoubleClick(object? sender, EventArgs e)
    {
        Visible = !Visible;
    }

    private void FormLogin_DoubleClick(object? sender, EventArgs e)
    {
        Visible = false;
    }

    private void FormLogin_Load(object? sender, EventArgs e)
    {
    }

    /// <summary>
    /// Records the shutdown query and handles the single-instance message by bringing this window
    /// forward. Every message is still passed to the base handler.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        if (m.Msg == WM_QUERYENDSESSION)
        {
            systemShutdown = true;
        }
        else if (m.Msg == Program.SingleInstance.WM_SHOWFIRSTINSTANCE)
        {
            Program.WinApi.ShowToFront(Handle, WindowState);
        }

        base.WndProc(ref m);
    }


    private void WaitStart()
    {
        timerStart = DateTime.Now;
        label_wrong.Visible = true;
        textBox_password.Enabled = false;
        textBox_user.Enabled = false;
        // Lockout length in seconds is the failure count minus two. For example, the first failure
        // gives −1, so the first tick ends the lockout at once; the fourth failure gives 2.
        secWait = cntLogin - 2;
        timer1.Enabled = true;
    }

    private void WaitStop()
    {
        timer1.Enabled = false;
        label_wrong.Visible = false;
        labelDelay.Visible = false;
        textBox_password.Enabled = true;
        textBox_user.Enabled = true;
        textBox_password.Focus();
    }

    private void timer1_Tick(object? sender, EventArgs e)
    {
        // Elapsed seconds are truncated, and the timer ticks every 500 ms. With secWait 2, the
        // label shows 2, then 1, and the lockout ends on the first tick at or after 2 s.
        int x = (int)(DateTime.Now - timerStart).TotalSeconds;
        if (x >= secWait)
        {
            WaitStop();
        }
        else
        {
            labelDelay.Text = $"{(secWait - x)}";
            labelDelay.Visible = true;
        }
    }

    private void textBox_password_Enter(object? sender, EventArgs e)
    {
        textBox_password.SelectAll();
    }

    private void textBox_password_TextChanged(object? sender, EventArgs e)
    {
        // Keeps the hash in step with the box. Any code that sets the box text therefore also
        // replaces passwordMD5.
        passwordMD5 = N_MD5.EncodePassword(textBox_password.Text);
    }

    /// <summary>
    /// Same as pressing Login with the directory mode selected.
    /// </summary>
    private void ctrlNPictureActiveDirectoryLogin_Click(object? sender, EventArgs e)
    {
        CheckAndReaction(true);
    }

    private void nComboBox1_SelectedIndexChanged(object? sender, EventArgs e)
    {
        // Standard mode shows and enables both inputs and clears them. The other mode hides them
        // and fills them with a fixed password and the operating-system account name.
        if (nComboBoxAuthMode.SelectedIndex == 0)
        {
            textBox_password.Visible = true;
            textBox_user.Visible = true;
            textBox_password.Enabled = true;
            textBox_user.Enabled = true;
            label_user.Visible = true;
            label_password.Visible = true;
            panelActiveDirectoryInfo.Visible = false;
            labelActiveDirectoryInfo.Visible = false;
            textBox_password.Text = "";
            textBox_user.Text = "";
        }
        else
        {
            textBox_password.Visible = false;
            textBox_user.Visible = false;
            textBox_password.Enabled = false;
            textBox_user.Enabled = false;
            label_user.Visible = false;
            label_password.Visible = false;
            panelActiveDirectoryInfo.Visible = true;
            labelActiveDirectoryInfo.Visible = true;
            textBox_password.Text = "root";
            // Any exception while reading the account name is ignored, leaving the box unchanged.
            try
            {
                textBox_user.Text = Environment.UserName;
            }
            catch
            {
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the container, which owns the tray icon, context menu and timer created with it
        // in InitializeComponent.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls, layout and event wiring. Colours and logos set here are later replaced
    /// by InitializeControlsColor, and both text boxes are cleared by the constructor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLogin));
        StringFormat stringFormat1 = new StringFormat();
        StringFormat stringFormat2 = new StringFormat();
        label_user = new Label();
        textBox_user = new NTextBox();
        label_password = new Label();
        textBox_password = new NTextBox();
        pictureBox1 = new PictureBox();
        label_wrong = new Label();
        checkBox_rememberUser = new CheckBox();
        checkBox_rememberPassword = new CheckBox();
        ctrlNPicture_activation = new CtrlNPicture();
        ctrlNPicture1 = new CtrlNPicture();
        ctrlNPicture_off = new CtrlNPicture();
        ctrlNPicture_login = new CtrlNPicture();
        notifyIcon1 = new NotifyIcon(components);
        nContextMenu1 = new NContextMenu(components);
        nToolStripMenuItem_hide = new NToolStripMenuItem();
        nToolStripMenuItem_show = new NToolStripMenuItem();
        pictureBox2 = new PictureBox();
        panel1 = new Panel();
        panel2 = new Panel();
        timer1 = new System.Windows.Forms.Timer(components);
        labelDelay = new Label();
        labelLoginMethod = new Label();
        nComboBoxAuthMode = new NComboBox();
        labelActiveDirectoryInfo = new Label();
        panelActiveDirectoryInfo = new Panel();
        flowLayoutPanelfields = new FlowLayoutPanel();
        panel3 = new Panel();
        ((ISupportInitialize)pictureBox1).BeginInit();
        nContextMenu1.SuspendLayout();
        ((ISupportInitialize)pictureBox2).BeginInit();
        panelActiveDirectoryInfo.SuspendLayout();
        flowLayoutPanelfields.SuspendLayout();
        panel3.SuspendLayout();
        SuspendLayout();
        // 
        // label_user
        // 
        label_user.AutoSize = true;
        label_user.ForeColor = Color.FromArgb(192, 192, 192);
        label_user.Location = new Point(0, 40);
        label_user.Margin = new Padding(0);
        label_user.Name = "label_user";
        label_user.Size = new Size(33, 13);
        label_user.TabIndex = 0;
        label_user.Text = "User:";
        // 
        // textBox_user
        // 
        textBox_user.BackColor = Color.FromArgb(100, 100, 100);
        textBox_user.BorderStyle = BorderStyle.FixedSingle;
        textBox_user.ForeColor = Color.FromArgb(230, 230, 230);
        textBox_user.Location = new Point(3, 56);
        textBox_user.MaxLength = 128;
        textBox_user.Name = "textBox_user";
        textBox_user.Size = new Size(173, 21);
        textBox_user.TabIndex = 1;
        textBox_user.Text = "root";
        textBox_user.KeyDown += textBox_user_KeyDown;
        // 
        // label_password
        // 
        label_password.AutoSize = true;
        label_password.ForeColor = Color.FromArgb(192, 192, 192);
        label_password.Location = new Point(3, 80);
        label_password.Name = "label_password";
        label_password.Size = new Size(57, 13);
        label_password.TabIndex = 2;
        label_password.Text = "Password:";
        // 
        // textBox_password
        // 
        textBox_password.BackColor = Color.FromArgb(100, 100, 100);
        textBox_password.BorderStyle = BorderStyle.FixedSingle;
        textBox_password.ForeColor = Color.FromArgb(230, 230, 230);
        textBox_password.Location = new Point(3, 96);
        textBox_password.MaxLength = 156;
        textBox_password.Name = "textBox_password";
        textBox_password.Size = new Size(173, 21);
        textBox_password.TabIndex = 2;
        textBox_password.Text = "<password>";
        textBox_password.UseSystemPasswordChar = true;
        textBox_password.TextChanged += textBox_password_TextChanged;
        textBox_password.Enter += textBox_password_Enter;
        textBox_password.KeyDown += textBox_password_KeyDown;
        // 
        // pictureBox1
        // 
        pictureBox1.BackColor = Color.Transparent;
        pictureBox1.BackgroundImage = global::Quasaren.ServerUI.Properties.Resources.quasaren_logo_start;
        pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
        pictureBox1.Location = new Point(12, 3);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new Size(174, 65);
        pictureBox1.TabIndex = 4;
        pictureBox1.TabStop = false;
        // 
        // label_wrong
        // 
        label_wrong.BackColor = Color.Transparent;
        label_wrong.ForeColor = Color.Gold;
        label_wrong.Location = new Point(154, 127);
        label_wrong.Margin = new Padding(0);
        label_wrong.Name = "label_wrong";
        label_wrong.Size = new Size(87, 13);
        label_wrong.TabIndex = 7;
        label_wrong.Text = "Access denied";
        label_wrong.TextAlign = ContentAlignment.MiddleRight;
        label_wrong.Visible = false;
        // 
        // checkBox_rememberUser
        // 
        checkBox_rememberUser.AutoSize = true;
        checkBox_rememberUser.Location = new Point(263, 176);
        checkBox_rememberUser.Name = "checkBox_rememberUser";
        checkBox_rememberUser.Size = new Size(101, 17);
        checkBox_rememberUser.TabIndex = 3;
        checkBox_rememberUser.Text = "Remember user";
        checkBox_rememberUser.UseVisualStyleBackColor = true;
        checkBox_rememberUser.Visible = false;
        // 
        // checkBox_rememberPassword
        // 
        checkBox_rememberPassword.AutoSize = true;
        checkBox_rememberPassword.Location = new Point(263, 91);
        checkBox_rememberPassword.Name = "checkBox_rememberPassword";
        checkBox_rememberPassword.Size = new Size(126, 17);
        checkBox_rememberPassword.TabIndex = 19;
        checkBox_rememberPassword.Text = "Remember password";
        checkBox_rememberPassword.UseVisualStyleBackColor = true;
        checkBox_rememberPassword.Visible = false;
        // 
        // ctrlNPicture_activation
        // 
        ctrlNPicture_activation.BackColor = Color.FromArgb(105, 105, 105);
        ctrlNPicture_activation.HideText = false;
        ctrlNPicture_activation.Location = new Point(263, 135);
        ctrlNPicture_activation.Name = "ctrlNPicture_activation";
        ctrlNPicture_activation.Size = new Size(77, 22);
        ctrlNPicture_activation.Status = CtrlNPicture.ctrlState.Normal;
        ctrlNPicture_activation.TabIndex = 17;
        ctrlNPicture_activation.Text = "Activation";
        ctrlNPicture_activation.ToolTipString = "";
        ctrlNPicture_activation.Visible = false;
        // 
        // ctrlNPicture1
        // 
        ctrlNPicture1.BackColor = Color.FromArgb(105, 105, 105);
        ctrlNPicture1.HideText = false;
        ctrlNPicture1.Location = new Point(263, 107);
        ctrlNPicture1.Name = "ctrlNPicture1";
        ctrlNPicture1.Size = new Size(43, 22);
        ctrlNPicture1.Status = CtrlNPicture.ctrlState.Normal;
        ctrlNPicture1.TabIndex = 8;
        ctrlNPicture1.ToolTipString = "";
        ctrlNPicture1.Visible = false;
        ctrlNPicture1.Click += ctrlNPicture1_Click;
        // 
        // ctrlNPicture_off
        // 
        ctrlNPicture_off.BackColor = Color.FromArgb(105, 105, 105);
        ctrlNPicture_off.HideText = false;
        ctrlNPicture_off.Location = new Point(12, 233);
        ctrlNPicture_off.Name = "ctrlNPicture_off";
        ctrlNPicture_off.Size = new Size(103, 22);
        ctrlNPicture_off.Status = CtrlNPicture.ctrlState.Normal;
        ctrlNPicture_off.TabIndex = 4;
        ctrlNPicture_off.Text = "Turn off";
        ctrlNPicture_off.ToolTipString = "";
        ctrlNPicture_off.Click += ctrlNPicture_off_Click;
        // 
        // ctrlNPicture_login
        // 
        ctrlNPicture_login.BackColor = Color.FromArgb(105, 105, 105);
        ctrlNPicture_login.HideText = false;
        ctrlNPicture_login.Location = new Point(174, 233);
        ctrlNPicture_login.Name = "ctrlNPicture_login";
        ctrlNPicture_login.Size = new Size(113, 22);
        ctrlNPicture_login.Status = CtrlNPicture.ctrlState.Normal;
        ctrlNPicture_login.TabIndex = 5;
        ctrlNPicture_login.Text = "Login";
        ctrlNPicture_login.ToolTipString = "";
        ctrlNPicture_login.Click += ctrlNPicture_login_Click;
        // 
        // notifyIcon1
        // 
        notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
        notifyIcon1.BalloonTipText = "TALRARO Server";
        notifyIcon1.BalloonTipTitle = "Calsavex";
        notifyIcon1.ContextMenuStrip = nContextMenu1;
        notifyIcon1.Icon = (System.Drawing.Icon)resources.GetObject("notifyIcon1.Icon");
        notifyIcon1.Text = "QUASAREN";
        notifyIcon1.Visible = true;
        notifyIcon1.DoubleClick += notifyIcon1_DoubleClick;
        // 
        // nContextMenu1
        // 
        nContextMenu1.Items.AddRange(new ToolStripItem[] { nToolStripMenuItem_hide, nToolStripMenuItem_show });
        nContextMenu1.Name = "nContextMenu1";
        nContextMenu1.Size = new Size(104, 48);
        // 
        // nToolStripMenuItem_hide
        // 
        nToolStripMenuItem_hide.Border1 = Color.Black;
        nToolStripMenuItem_hide.Border2 = Color.White;
        nToolStripMenuItem_hide.BorderAngle = 110F;
        nToolStripMenuItem_hide.Name = "nToolStripMenuItem_hide";
        nToolStripMenuItem_hide.OffAngle = 110F;
        nToolStripMenuItem_hide.OffAngleFont = 90F;
        nToolStripMenuItem_hide.OffEnabledFirstColorFont = Color.Black;
        nToolStripMenuItem_hide.OffEnabledSecondColorFont = Color.White;
        nToolStripMenuItem_hide.OffEnableFirstColor = Color.DarkGray;
        nToolStripMenuItem_hide.OffEnableSecondColor = Color.WhiteSmoke;
        nToolStripMenuItem_hide.OffFirstColor = Color.Black;
        nToolStripMenuItem_hide.OffFirstColorFont = Color.Gray;
        nToolStripMenuItem_hide.OffSecondColor = Color.Black;
        nToolStripMenuItem_hide.OffSecondColorFont = Color.FromArgb(192, 192, 192);
        nToolStripMenuItem_hide.OnAngle = 110F;
        nToolStripMenuItem_hide.OnAngleFont = 90F;
        nToolStripMenuItem_hide.OnFirstColor = Color.Black;
        nToolStripMenuItem_hide.OnFirstColorFont = Color.White;
        nToolStripMenuItem_hide.OnSecondColor = Color.FromArgb(244, 149, 43);
        nToolStripMenuItem_hide.OnSecondColorFont = Color.FromArgb(211, 211, 211);
        stringFormat1.Alignment = StringAlignment.Far;
        stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
        stringFormat1.LineAlignment = StringAlignment.Center;
        stringFormat1.Trimming = StringTrimming.Character;
        nToolStripMenuItem_hide.SF = stringFormat1;
        nToolStripMenuItem_hide.Size = new Size(103, 22);
        nToolStripMenuItem_hide.StaryImagePositionX = 5;
        nToolStripMenuItem_hide.StaryShutCatPositionX = 120;
        nToolStripMenuItem_hide.StaryTextPositionX = 25;
        nToolStripMenuItem_hide.Text = "Hide";
        nToolStripMenuItem_hide.TextOff = "Hide";
        nToolStripMenuItem_hide.TextOn = "Hide";
        nToolStripMenuItem_hide.Click += nToolStripMenuItem_hide_Click;
        // 
        // nToolStripMenuItem_show
        // 
        nToolStripMenuItem_show.Border1 = Color.Black;
        nToolStripMenuItem_show.Border2 = Color.White;
        nToolStripMenuItem_show.BorderAngle = 110F;
        nToolStripMenuItem_show.Name = "nToolStripMenuItem_show";
        nToolStripMenuItem_show.OffAngle = 110F;
        nToolStripMenuItem_show.OffAngleFont = 90F;
        nToolStripMenuItem_show.OffEnabledFirstColorFont = Color.Black;
        nToolStripMenuItem_show.OffEnabledSecondColorFont = Color.White;
        nToolStripMenuItem_show.OffEnableFirstColor = Color.DarkGray;
        nToolStripMenuItem_show.OffEnableSecondColor = Color.WhiteSmoke;
        nToolStripMenuItem_show.OffFirstColor = Color.Black;
        nToolStripMenuItem_show.OffFirstColorFont = Color.Gray;
        nToolStripMenuItem_show.OffSecondColor = Color.Black;
        nToolStripMenuItem_show.OffSecondColorFont = Color.FromArgb(192, 192, 192);
        nToolStripMenuItem_show.OnAngle = 110F;
        nToolStripMenuItem_show.OnAngleFont = 90F;
        nToolStripMenuItem_show.OnFirstColor = Color.Black;
        nToolStripMenuItem_show.OnFirstColorFont = Color.White;
        nToolStripMenuItem_show.OnSecondColor = Color.FromArgb(244, 149, 43);
        nToolStripMenuItem_show.OnSecondColorFont = Color.FromArgb(211, 211, 211);
        stringFormat2.Alignment = StringAlignment.Far;
        stringFormat2.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
        stringFormat2.LineAlignment = StringAlignment.Center;
        stringFormat2.Trimming = StringTrimming.Character;
        nToolStripMenuItem_show.SF = stringFormat2;
        nToolStripMenuItem_show.Size = new Size(103, 22);
        nToolStripMenuItem_show.StaryImagePositionX = 5;
        nToolStripMenuItem_show.StaryShutCatPositionX = 120;
        nToolStripMenuItem_show.StaryTextPositionX = 25;
        nToolStripMenuItem_show.Text = "Show";
        nToolStripMenuItem_show.TextOff = "Show";
        nToolStripMenuItem_show.TextOn = "Show";
        nToolStripMenuItem_show.Click += nToolStripMenuItem_show_Click;
        // 
        // pictureBox2
        // 
        pictureBox2.BackColor = Color.Transparent;
        pictureBox2.BackgroundImage = global::Quasaren.ServerUI.Properties.Resources.calsavex_black;
        pictureBox2.BackgroundImageLayout = ImageLayout.Zoom;
        pictureBox2.Location = new Point(200, 0);
        pictureBox2.Name = "pictureBox2";
        pictureBox2.Size = new Size(91, 67);
        pictureBox2.TabIndex = 20;
        pictureBox2.TabStop = false;
        // 
        // panel1
        // 
        panel1.BackColor = Color.FromArgb(80, 80, 80);
        panel1.Location = new Point(16, 79);
        panel1.Name = "panel1";
        panel1.Size = new Size(275, 1);
        panel1.TabIndex = 21;
        panel1.Visible = false;
        // 
        // panel2
        // 
        panel2.BackColor = Color.FromArgb(80, 80, 80);
        panel2.Location = new Point(12, 226);
        panel2.Name = "panel2";
        panel2.Size = new Size(275, 1);
        panel2.TabIndex = 22;
        // 
        // timer1
        // 
        timer1.Interval = 500;
        timer1.Tick += timer1_Tick;
        // 
        // labelDelay
        // 
        labelDelay.BackColor = Color.FromArgb(0, 0, 0, 0);
        labelDelay.ForeColor = Color.FromArgb(192, 192, 192);
        labelDelay.Location = new Point(127, 236);
        labelDelay.Margin = new Padding(0);
        labelDelay.Name = "labelDelay";
        labelDelay.Size = new Size(37, 14);
        labelDelay.TabIndex = 7;
        labelDelay.Text = "0";
        labelDelay.TextAlign = ContentAlignment.MiddleCenter;
        labelDelay.Visible = false;
        // 
        // labelLoginMethod
        // 
        labelLoginMethod.AutoSize = true;
        labelLoginMethod.ForeColor = Color.FromArgb(192, 192, 192);
        labelLoginMethod.Location = new Point(3, 0);
        labelLoginMethod.Name = "labelLoginMethod";
        labelLoginMethod.Size = new Size(106, 13);
        labelLoginMethod.TabIndex = 25;
        labelLoginMethod.Text = "Authentication mode";
        // 
        // nComboBoxAuthMode
        // 
        nComboBoxAuthMode.DropDownStyle = ComboBoxStyle.DropDownList;
        nComboBoxAuthMode.FlatStyle = FlatStyle.Flat;
        nComboBoxAuthMode.FormattingEnabled = true;
        nComboBoxAuthMode.Location = new Point(3, 16);
        nComboBoxAuthMode.Name = "nComboBoxAuthMode";
        nComboBoxAuthMode.Size = new Size(173, 21);
        nComboBoxAuthMode.TabIndex = 26;
        nComboBoxAuthMode.SelectedIndexChanged += nComboBox1_SelectedIndexChanged;
        // 
        // labelActiveDirectoryInfo
        // 
        labelActiveDirectoryInfo.Dock = DockStyle.Fill;
        labelActiveDirectoryInfo.Location = new Point(0, 0);
        labelActiveDirectoryInfo.Name = "labelActiveDirectoryInfo";
        labelActiveDirectoryInfo.Size = new Size(173, 60);
        labelActiveDirectoryInfo.TabIndex = 27;
        labelActiveDirectoryInfo.Text = "Kliknij zaloguj aby zalogowaæ siê do programu z wykorzystaniem swojego konta active directory.";
        // 
        // panelActiveDirectoryInfo
        // 
        panelActiveDirectoryInfo.Controls.Add(labelActiveDirectoryInfo);
        panelActiveDirectoryInfo.Location = new Point(63, 142);
        panelActiveDirectoryInfo.Name = "panelActiveDirectoryInfo";
        panelActiveDirectoryInfo.Size = new Size(173, 60);
        panelActiveDirectoryInfo.TabIndex = 28;
        // 
        // flowLayoutPanelfields
        // 
        flowLayoutPanelfields.BackColor = Color.Transparent;
        flowLayoutPanelfields.Controls.Add(labelLoginMethod);
        flowLayoutPanelfields.Controls.Add(nComboBoxAuthMode);
        flowLayoutPanelfields.Controls.Add(label_user);
        flowLayoutPanelfields.Controls.Add(textBox_user);
        flowLayoutPanelfields.Controls.Add(label_password);
        flowLayoutPanelfields.Controls.Add(textBox_password);
        flowLayoutPanelfields.Location = new Point(62, 85);
        flowLayoutPanelfields.Name = "flowLayoutPanelfields";
        flowLayoutPanelfields.Size = new Size(175, 139);
        flowLayoutPanelfields.TabIndex = 29;
        // 
        // panel3
        // 
        panel3.BackColor = Color.Transparent;
        panel3.BackgroundImage = global::Quasaren.ServerUI.Properties.Resources.TalraRoBackground;
        panel3.Controls.Add(pictureBox1);
        panel3.Controls.Add(pictureBox2);
        panel3.Location = new Point(0, 0);
        panel3.Name = "panel3";
        panel3.Size = new Size(302, 70);
        panel3.TabIndex = 30;
        // 
        // FormLogin
        // 
        ClientSize = new Size(302, 267);
        Controls.Add(panel3);
        Controls.Add(panelActiveDirectoryInfo);
        Controls.Add(label_wrong);
        Controls.Add(flowLayoutPanelfields);
        Controls.Add(panel1);
        Controls.Add(panel2);
        Controls.Add(ctrlNPicture_activation);
        Controls.Add(checkBox_rememberPassword);
        Controls.Add(ctrlNPicture1);
        Controls.Add(checkBox_rememberUser);
        Controls.Add(ctrlNPicture_off);
        Controls.Add(ctrlNPicture_login);
        Controls.Add(labelDelay);
        DoubleBuffered = true;
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        MaximizeBox = false;
        MaximumSize = new Size(318, 326);
        MinimizeBox = false;
        MinimumSize = new Size(318, 250);
        Name = "FormLogin";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Login Form";
        TopMost = true;
        FormClosing += FormLogin_FormClosing;
        FormClosed += FormSplash_FormClosed;
        Load += FormLogin_Load;
        Shown += FormLogin_Shown;
        DoubleClick += FormLogin_DoubleClick;
        ((ISupportInitialize)pictureBox1).EndInit();
        nContextMenu1.ResumeLayout(false);
        ((ISupportInitialize)pictureBox2).EndInit();
        panelActiveDirectoryInfo.ResumeLayout(false);
        flowLayoutPanelfields.ResumeLayout(false);
        flowLayoutPanelfields.PerformLayout();
        panel3.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
