/*
 * Runs the server's main window the way Program runs it after a login and drives its private File
 * and View menu handlers by reflection. RunningServer prepares the launcher state in a temporary
 * data folder, logs in and shows FormServer. Its Dispose closes the form, clears the static root
 * object and removes the folder, so each test starts from an empty root. While a handler shows a
 * modal dialog, a WinForms timer ticking on the same message loop hands each open dialog to an
 * answer callback such as Ok or FileName.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Crypt;
using Quasaren.Common.Static;
using Quasaren.Config;
using Quasaren.Root;
using Quasaren.ServerUI;
using Quasaren.ServerUI.Login;
using Quasaren.Tests.Library;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace Quasaren.Tests.Menus
{
    /// <summary>
    /// The main window's File and View jobs, with FormServer started as Program starts it after
    /// the login; modal dialogs are answered by a timer the way a user answers them.
    /// </summary>
    [Collection("Library data folder")]
    public class MainWindowMenuTests
    {
        private sealed class RunningServer : IDisposable
        {
            /// <summary>
            /// Owns the temporary data folder; Dispose removes it last, after the form is closed.
            /// </summary>
            private readonly DataFolder data = new DataFolder();
            public FormServer Form;

            public RunningServer(Action addUsers = null, string user = "root", string password = "pass")
            {
                ServerUI.LoginTests.StartLikeTheLauncher();
                QRoot.CountersEngine = Quasaren.InputOutputCommon.Counters.ActionCountersEngine.Instance;
                // As in LoginTests, this saved flag keeps the forced password change for root's
                // default password from opening.
                ConfigFormLogin.Save(new ConfigFormLogin { IsRootKeepDefaultPassword = true });
                // Extra groups and users are added after the login config is saved and before the
                // login, so a test can log in as one of them.
                addUsers?.Invoke();
                Assert.True(FormLogin.TryLogin(user, N_MD5.EncodePassword(password), false));

                Form = new FormServer();
                // The default layout lies beside the program, not beside the test host: its
                // "Error while loading the layout" message is answered.
                Run(Form.Show, Ok);
                Application.DoEvents();
            }

            public string Folder => data.Path;

            public DockPanel Panel => (DockPanel)Form.Controls.Find("dockPanel", true)[0];

            /// <summary>Each docked window's type and dock state, as the dock panel saves them.</summary>
            public string[] Places()
            {
                string file = Path.Combine(Folder, "places.xml");
                Panel.SaveAsXml(file);
                // Each entry reads like "Quasaren.Forms.FormPTZ@DockLeft"; sorting makes two
                // layouts comparable whatever order the panel wrote them in.
                return XDocument.Load(file).Descendants("Content").Select(c => (string)c.Attribute("PersistString") + "@" + (string)c.Attribute("DockState")).OrderBy(s => s).ToArray();
            }

            /// <summary>Clicks a menu item's handler while the timer answers the dialogs it opens.</summary>
            public void Click(string handler, Func<Form, bool> answer)
            {
                // The handler is private and takes the usual sender and EventArgs, so it is looked
                // up by name and called with the form as sender.
                Run(() => typeof(FormServer).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { Form, EventArgs.Empty }), answer);
            }

            private void Run(Action action, Func<Form, bool> answer)
            {
                // The 300 ms timer runs on the UI thread. While action blocks inside a modal
                // dialog, that dialog's message loop still delivers the ticks, and the using
                // disposes the timer once action returns.
                using (Timer timer = new Timer { Interval = 300 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // ToList copies the open forms because an answer may close one and change
                        // Application.OpenForms. The main form and docked windows are skipped, and
                        // a tick stops at the first form its callback answers.
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                            if (f != Form && !(f is DockContent) && answer(f))
                                return;
                    };
                    timer.Start();
                    action();
                }
            }

            public void Dispose()
            {
                Form.Close();
                Form.Dispose();
                QRoot.BaseQuasarenRoot = null;
                data.Dispose();
            }
        }

        /// <summary>
        /// Flattens a control tree depth first, parent before children, so buttons and boxes nested
        /// in panels are found.
        /// </summary>
        private static Control[] All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))).ToArray();

        private static bool Ok(Form f)
        {
            Button ok = All(f).OfType<Button>().FirstOrDefault(b => b.Text == "OK");
            ok?.PerformClick();
            // Returning false when there is no OK button leaves the form for the next tick or for
            // another callback.
            return ok != null;
        }

        /// <summary>Types a file name into a file dialog and accepts it.</summary>
        internal static Func<Form, bool> FileName(string path) => f =>
        {
            // The & of a mnemonic is removed before comparing, so "&Save" matches "Save".
            Button accept = All(f).OfType<Button>().FirstOrDefault(b => new[] { "Save", "Open" }.Contains(b.Text.Replace("&", "")));
            ComboBox name = All(f).OfType<ComboBox>().FirstOrDefault(b => b.DropDownStyle == ComboBoxStyle.DropDown);
            if (accept == null || name == null)
                return false;
            name.Text = path;
            // Mono's dialog accepts only from an existing folder, and opens on the desktop when its last folder is gone.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            accept.PerformClick();
            return true;
        };

        [Fact]
        public void ViewSaveLayoutToALayFileAndLoadItBackRestoresTheSameWindowsInTheSamePlaces()
        {
            using (var server = new RunningServer())
            {
                QRoot.Windows.ShowPTZ();
                QRoot.Windows.ShowLogs();
                QRoot.Windows.ShowPlayer();
                string[] saved = server.Places();
                Assert.Contains("Quasaren.Forms.FormPTZ@DockLeft", saved);
                string lay = Path.Combine(server.Folder, "mine.lay");

                server.Click("menuItemSaveLayout_Click", FileName(lay));
                Assert.True(File.Exists(lay));
                // Closing two windows must change the places, so the reload below has something to
                // restore.
                QRoot.Windows.PTZFrom.Close();
                QRoot.Windows.LogForm.Close();
                Assert.Null(QRoot.Windows.PTZFrom);
                Assert.NotEqual(saved, server.Places());

                server.Click("menuItemLoadLayout_Click", FileName(lay));
                // Loading the .lay file reopens the closed windows in their saved dock states, and
                // the PTZ window is created again.
                Assert.Equal(saved, server.Places());
                Assert.NotNull(QRoot.Windows.PTZFrom);
            }
        }

        [Fact]
        public void FileExportDevicesToXmlAndImportThemBackReportsTheCount()
        {
            using (var server = new RunningServer())
            {
                // Two devices are added, so the export writes two and the import reports two.
                QRoot.RootObj.Devices.Add(new Quasaren.Devices.DevFilePlayer.SFilePlayerDevice());
                QRoot.RootObj.Devices.Add(new Quasaren.Devices.DevFilePlayer.SFilePlayerDevice());
                string xml = Path.Combine(server.Folder, "devices.xml");
                server.Click("nToolStripMenuItemExportDevAsXML_Click", FileName(xml));
                Assert.True(File.Exists(xml));

                string report = null;
                // One callback answers both dialogs: the report form whose label holds text_added
                // is read and closed, and any other form is treated as the open file dialog.
                server.Click("nToolStripMenuItemImportDevFromXML_Click", f =>
                {
                    Label text = All(f).OfType<Label>().FirstOrDefault(l => l.Text.Contains(StaticTexts.text_added));
                    if (text != null)
                    {
                        report = text.Text;
                        f.Close();
                        return true;
                    }
                    return FileName(xml)(f);
                });
                Assert.EndsWith(StaticTexts.text_added + " 2", report);
                // Two originals plus two imported devices give four distinct ids, so the import
                // assigned new ids instead of reusing the exported ones.
                Assert.Equal(4, QRoot.RootObj.Devices.Devices.Select(d => d.QuasarenId).Distinct().Count());
            }
        }

        [Fact]
        public void FileChangePasswordStoresTheNewPasswordForTheNextLogin()
        {
            using (var server = new RunningServer())
            {
                server.Click("changePasswordMenuItem_Click", f =>
                {
                    if (!(f is Quasaren.Common.ChangePassword))
                        return false;
                    // The boxes are taken in control order as old password, new password and
                    // repeat.
                    TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                    boxes[0].Text = "pass";
                    boxes[1].Text = boxes[2].Text = "n3w";
                    ((Button)f.AcceptButton).PerformClick();
                    return true;
                });

                // Logging in again with the new password shows that the change was stored.
                Assert.True(FormLogin.TryLogin("root", N_MD5.EncodePassword("n3w"), false));
            }
        }

        [Fact]
        public void AGroupWithoutTheDevicesRightDoesNotGetTheDeviceListWindow()
        {
            Action operators = () =>
            {
                // DevicesActive is false, so this group lacks the right the device list window
                // needs, while LogsActive allows the log window.
                Group group = new Group { Name = "Operators", DevicesActive = false, LogsActive = true };
                SQuasarenRoot.USER_MANAGER.AddGroup(group);
                new User(group, "op").Password.SetPassword("op1", true);
            };
            using (var server = new RunningServer(operators, "op", "op1"))
            {
                QRoot.Windows.ShowDevices();
                QRoot.Windows.ShowLogs();

                Assert.Null(QRoot.Windows.DeviceListForm);
                Assert.NotNull(QRoot.Windows.LogForm);
            }
        }
    }
}
