using System.Linq;
using System.Windows.Forms;
using Quasaren.Common;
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
        private static void StartLikeTheLauncher()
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
                                form.DialogResult = DialogResult.Cancel;
                            }
                    };
                    timer.Start();
                    Assert.False(FormLogin.TryLogin(FormLogin.DefaultUsername, pass, false));
                }
                Assert.True(asked);

                ConfigFormLogin.Save(new ConfigFormLogin { IsRootKeepDefaultPassword = true });
                Assert.True(FormLogin.TryLogin(FormLogin.DefaultUsername, pass, false));
                Assert.Equal("root", QRoot.BaseQuasarenRoot.CurrentLogin.User.Login.UserName);
                Assert.True(QRoot.IsLoginOk);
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

                Assert.Equal(2, System.IO.File.ReadAllLines(log).Length);
            }
        }
    }
}
