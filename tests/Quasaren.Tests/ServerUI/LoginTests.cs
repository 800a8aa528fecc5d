/*
 * Tests FormLogin.TryLogin in a temporary data folder after StartLikeTheLauncher: the forced
 * change of root's default password, a stored new password, refused logins and their log lines,
 * and a group that needs a second person's confirmation. A 200 ms WinForms timer answers each
 * modal dialog the login opens, and its ticks run inside the dialog's message loop while TryLogin
 * waits.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quasaren.Common;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Crypt;
using Quasaren.Common.QuasarenLogger;
using Quasaren.Common.Static;
using Quasaren.Config;
using Quasaren.LogSystem.LogSystem_Engine;
using Quasaren.Root;
using Quasaren.ServerUI.Login;
using Quasaren.Tests.Library;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace Quasaren.Tests.ServerUI
{
    [Collection("Library data folder")]
    public class LoginTests
    {
        /// <summary>What the launcher sets up before the login: logger, root object, log system.</summary>
        internal static void StartLikeTheLauncher()
        {
            QuasarenLogger.Initialize(Paths.GetLogPath("logs.txt"));
            QRoot.BaseQuasarenRoot = new SQuasarenRoot();
            QRoot.LogSystemObject = new LogSystemMain();
        }

        [Fact]
        public void DefaultRootPasswordOpensTheForcedChangeThatCannotBeSkippedUnlessRootMayKeepIt()
        {
            using (new DataFolder())
            {
                StartLikeTheLauncher();
                string pass = N_MD5.EncodePassword(FormLogin.DefaultPassword);
                bool asked = false;
                using (Timer timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                            if (form is ChangePassword)
                            {
                                asked = true;
                                // Cancelling the forced change makes TryLogin return false; asked
                                // shows that the dialog really opened.
                                form.DialogResult = DialogResult.Cancel;
                            }
                    };
                    timer.Start();
                    Assert.False(FormLogin.TryLogin(FormLogin.DefaultUsername, pass, false));
                }
                Assert.True(asked);

                // With this setting saved, the same default password logs in without the dialog.
                ConfigFormLogin.Save(new ConfigFormLogin { IsRootKeepDefaultPassword = true });
                Assert.True(FormLogin.TryLogin(FormLogin.DefaultUsername, pass, false));
                Assert.Equal("root", QRoot.BaseQuasarenRoot.CurrentLogin.User.Login.UserName);
                Assert.True(QRoot.IsLoginOk);
            }
        }

        [Fact]
        public void ForcedPasswordChangeStoresTheNewPasswordAndGoesOnToTheLogin()
        {
            using (new DataFolder())
            {
                StartLikeTheLauncher();
                using (Timer timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                            if (form is ChangePassword)
                            {
                                // The three boxes are taken in control order as old password, new
                                // password and its repeat, and the accept button then stores the
                                // change.
                                TextBox[] boxes = form.Controls.OfType<TextBox>().ToArray();
                                boxes[0].Text = FormLogin.DefaultPassword;
                                boxes[1].Text = boxes[2].Text = "n3w";
                                ((Button)form.AcceptButton).PerformClick();
                            }
                    };
                    timer.Start();
                    Assert.True(FormLogin.TryLogin(FormLogin.DefaultUsername, N_MD5.EncodePassword(FormLogin.DefaultPassword), false));
                }

                Assert.Equal("root", QRoot.BaseQuasarenRoot.CurrentLogin.User.Login.UserName);
                // A fresh root object is made before checking, and the user manager must accept
                // n3w and refuse the default password.
                QRoot.BaseQuasarenRoot = new SQuasarenRoot();
                Assert.True(SQuasarenRoot.USER_MANAGER.CheckUserLogin("root", N_MD5.EncodePassword("n3w")));
                Assert.False(SQuasarenRoot.USER_MANAGER.CheckUserLogin("root", N_MD5.EncodePassword(FormLogin.DefaultPassword)));
            }
        }

        [Fact]
        public void WrongPasswordAndEmptyUserAreRefusedAndLogged()
        {
            using (new DataFolder())
            {
                StartLikeTheLauncher();
                string log = Paths.GetLogPath(LogSystemMain.ApplicationLogFile);

                Assert.False(FormLogin.TryLogin("root", N_MD5.EncodePassword("wrong"), false));
                Assert.False(QRoot.IsLoginCorrect);
                Assert.False(FormLogin.TryLogin("", N_MD5.EncodePassword(FormLogin.DefaultPassword), false));

                // There is one line for each refused attempt: the wrong password and the empty
                // user.
                Assert.Equal(2, System.IO.File.ReadAllLines(log).Length);
            }
        }

        [Fact]
        public void AGroupThatNeedsConfirmationLogsInOnlyWithASecondPersonsPassword()
        {
            using (new DataFolder())
            {
                StartLikeTheLauncher();
                Group supervisors = new Group { Name = "Supervisors" };
                // Operators may log in only after a member of Supervisors confirms.
                Group operators = new Group { Name = "Operators", NeedsConfirmation = true };
                operators.ConfirmationGroups.Add(supervisors);
                SQuasarenRoot.USER_MANAGER.AddGroup(supervisors);
                SQuasarenRoot.USER_MANAGER.AddGroup(operators);
                new User(supervisors, "sup").Password.SetPassword("sup1", true);
                new User(operators, "op").Password.SetPassword("op1", true);

                // Counts the confirmation attempts the timer makes.
                int tries = 0;
                using (Timer timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // Each tick answers only the first open FormSecondPassword, and a tick
                        // without one does nothing.
                        FormSecondPassword dialog = Application.OpenForms.OfType<FormSecondPassword>().FirstOrDefault();
                        if (dialog == null)
                            return;
                        tries++;
                        dialog.Controls.Find("nTextBoxLogin", true)[0].Text = "sup";
                        // The first attempt uses a wrong password and the second the right one, so
                        // the dialog must stay open after a failure.
                        dialog.Controls.Find("nTextBoxPassword", true)[0].Text = tries == 1 ? "wrong" : "sup1";
                        // The dialog's private TryLogin is called directly instead of clicking a
                        // button.
                        typeof(FormSecondPassword).GetMethod("TryLogin", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null);
                    };
                    timer.Start();
                    Assert.True(FormLogin.TryLogin("op", N_MD5.EncodePassword("op1"), false));
                }
                // Exactly two tries were made: the wrong password did not end the login and the
                // right one did.
                Assert.Equal(2, tries);
                Assert.Equal("op", QRoot.BaseQuasarenRoot.CurrentLogin.User.Login.UserName);
            }
        }
    }
}
