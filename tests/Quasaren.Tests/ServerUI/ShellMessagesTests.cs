using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Quasaren.AccountManager;
using Quasaren.Common.Crypt;
using Quasaren.Common.Diagnostic;
using Quasaren.Common.Enums;
using Quasaren.Common.QuasarenLogger;
using Quasaren.Common.Static;
using Quasaren.Root;
using Quasaren.ServerUI;
using Quasaren.ServerUI.Login;
using Quasaren.Tests.Library;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace Quasaren.Tests.ServerUI
{
    [Collection("Library data folder")]
    public class ShellMessagesTests
    {
        // To the console's own window, not broadcast: other consoles on this machine would take it too.
        [DllImport("user32")]
        private static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [Fact]
        public void ShellShutdownRequestClosesTheConsoleAsTurnOffDoes()
        {
            using (new DataFolder())
            {
                QuasarenLogger.Initialize(Paths.GetLogPath("logs.txt"));
                QRoot.BaseQuasarenRoot = new SQuasarenRoot();
                QRoot.ModeRun = ApplicationMode.ModeStandalone;
                // As Program opens the console's hidden window, and the shell its channel.
                FormInterprocessCom com = FormInterprocessCom.Instance;
                com.Show();
                com.Hide();
                MessagesChannel shell = new MessagesChannel();
                using (FormLogin login = new FormLogin())
                using (Timer giveUp = new Timer { Interval = 10000 })
                {
                    QRoot.LoginWindow = login;
                    login.Shown += (s, e) => PostMessage(com.Handle, shell.WatchdogId, (IntPtr)(int)AppNotification.ShutdownRequest, IntPtr.Zero);
                    giveUp.Tick += (s, e) => Application.ExitThread();   // a request not taken leaves the login open
                    giveUp.Start();
                    Application.Run(login);
                    bool exit = login.State == FormLogin.LoginResult.Exit && QRoot.closeQuasaren;
                    QRoot.closeQuasaren = false;
                    QRoot.LoginWindow = null;
                    // Program leaves its loop on Exit and runs the closing splash (StartTests covers that splash).
                    Assert.True(exit);
                }
            }
        }

        [Fact]
        public void ShellUsersConfigChangedReloadsTheUsers()
        {
            using (new DataFolder())
            {
                QuasarenLogger.Initialize(Paths.GetLogPath("logs.txt"));
                QRoot.BaseQuasarenRoot = new SQuasarenRoot();
                QRoot.ModeRun = ApplicationMode.ModeStandalone;
                // The users are saved below: into this data folder, not into one an earlier test fixed the storage to.
                TalraRo.Configuration.Storage = null;
                Assert.True(SQuasarenRoot.USER_MANAGER.CheckUserLogin("root", N_MD5.EncodePassword("pass")));
                FormInterprocessCom com = FormInterprocessCom.Instance;
                com.Show();
                com.Hide();
                // The shell's password change (ChangePassWindow.SetPassword): its own user manager, saved.
                UserManager shellUsers = new UserManager();
                shellUsers.OpenInit(null);
                shellUsers.GetUserByName("root").Password.SetPassword("n3w", true);
                shellUsers.Save();

                PostMessage(com.Handle, new MessagesChannel().WatchdogId, (IntPtr)(int)AppNotification.UsersConfigChanged, IntPtr.Zero);
                Application.DoEvents();

                Assert.True(SQuasarenRoot.USER_MANAGER.CheckUserLogin("root", N_MD5.EncodePassword("n3w")));
            }
        }
    }
}
