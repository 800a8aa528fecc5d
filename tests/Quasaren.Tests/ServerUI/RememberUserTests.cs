/*
 * Drives the real login window as root with "Remember user" ticked and then unticked, and after
 * each login reads back the saved login configuration. A ticked login must leave the user name and
 * a stored password that TryLogin accepts on their own, as at the next start. An unticked one must
 * clear both.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Quasaren.Config;
using Quasaren.ServerUI.Login;
using Quasaren.Tests.Library;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace Quasaren.Tests.ServerUI
{
    [Collection("Library data folder")]
    public class RememberUserTests
    {
        /// <summary>Logs root in through the login window, with "Remember user" ticked or not.</summary>
        private static void LogInAsRoot(bool remember)
        {
            using (FormLogin form = new FormLogin())
            {
                form.Show();
                ((CheckBox)form.Controls.Find("checkBox_rememberUser", true)[0]).Checked = remember;
                form.Controls.Find("textBox_user", true)[0].Text = "root";
                form.Controls.Find("textBox_password", true)[0].Text = FormLogin.DefaultPassword;
                // The private click handler is invoked through reflection, so the whole login runs
                // inside this call and State is already set when it returns.
                typeof(FormLogin).GetMethod("ctrlNPicture_login_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.Equal(FormLogin.LoginResult.Login, form.State);
            }
        }

        [Fact]
        public void LoginWithRememberUserTickedIsKeptForTheNextStartsAutoLoginAndUntickedItIsCleared()
        {
            using (new DataFolder())
            {
                LoginTests.StartLikeTheLauncher();
                ConfigFormLogin.Save(new ConfigFormLogin { IsRootKeepDefaultPassword = true });

                LogInAsRoot(true);
                ConfigFormLogin saved = ConfigFormLogin.Load();
                Assert.Equal("root", saved.LastUser);
                // What Program.cs does at the next start.
                Assert.True(FormLogin.TryLogin(saved.LastUser, saved.Password, false));

                // Runs after the ticked login, so a null user and an empty password show that the
                // earlier saved values were cleared, not just never written.
                LogInAsRoot(false);
                saved = ConfigFormLogin.Load();
                Assert.Null(saved.LastUser);
                Assert.Equal("", saved.Password);
            }
        }
    }
}
