/*
 * Drives the server console's device list, device search and configuration export controls as a
 * user would. Private handlers are invoked by name through Call, and private fields are read
 * through Field. Work that finishes on pool threads or inside modal dialogs is awaited by WaitFor,
 * which pumps window messages. Each test works inside a DataFolder and sets the global
 * QRoot.BaseQuasarenRoot. A finally block sets that root back to null, so a failed assertion does
 * not leave it for the next test in the serialized collection.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NvrRsSdk;
using Quasaren.Common.Base;
using Quasaren.Common.CtrlsProperty;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices.IP;
using Quasaren.Forms.NBase_GUI.Forms;
using Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid;
using Quasaren.ServerUI.Controls;
using Quasaren.Tests.Library;
using Quasaren.Tests.Menus;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace Quasaren.Tests.DeviceList
{
    /// <summary>The server console's device list, device search and configuration export jobs.</summary>
    [Collection("Library data folder")]
    public class DeviceListJobsTests
    {
        /// <summary>
        /// Looks the method up by name among instance methods of the runtime type, public or not.
        /// GetMethod throws AmbiguousMatchException for an overloaded name and returns null for a
        /// missing one, which fails at Invoke. An exception thrown inside the target arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Only non-public instance fields declared on the runtime type are found with these flags.
        /// A private field of a base class is not found, and a T that does not match the field's
        /// type fails the cast.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>Pumps the window messages until the condition holds (or 10 s pass).</summary>
        internal static bool WaitFor(Func<bool> condition)
        {
            // The deadline is fixed once, ten seconds ahead. The condition is re-checked after
            // each DoEvents pass and a 20 ms sleep, so callbacks queued for the UI thread can run
            // between checks.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // The condition is evaluated once more, so a condition that became true just as the
            // time ran out still counts as success.
            return condition();
        }

        /// <summary>
        /// Single requires exactly one TreeGridView among the list's direct child controls. Only
        /// top-level nodes of type TreeGridNodeDev are returned.
        /// </summary>
        private static TreeGridNodeDev[] Nodes(Control list)
        {
            return list.Controls.OfType<TreeGridView>().Single().Nodes.OfType<TreeGridNodeDev>().ToArray();
        }

        [Fact]
        public void IP_device_added_in_the_dialog_is_in_the_root_the_tree_and_the_saved_configuration_and_removal_takes_it_out()
        {
            using (var data = new DataFolder())
            using (var list = new CtrlDeviceListInServer())
            {
                try
                {
                    QRoot.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot("MAP");
                    list.Devices = QRoot.BaseQuasarenRoot.Devices;
                    var info = new DeviceInfoForFactory { Address = new AddressIP("10.0.0.5"), IsManual = true, TypeOfDevice = DeviceType.DeviceIpNVE };
                    // The args array is given explicitly, so AddDevice receives one argument: an
                    // object[] holding the DeviceInfoForFactory. Passing the inner array alone
                    // would have been spread out as the params array itself.
                    Call(list, "AddDevice", new object[] { new object[] { info } });

                    var device = (IDeviceIP)Assert.Single(QRoot.RootObj.Devices.Devices);
                    Assert.Equal(DeviceType.DeviceIpNVE, device.Type);
                    // The address text may carry a suffix after a colon, so only the part before
                    // the first colon is compared.
                    Assert.Equal("10.0.0.5", device.Address.ToString().Split(':')[0]);
                    // The tree is refreshed by hand before its nodes are read.
                    list.UpdateNodes();
                    Assert.Same(device, Assert.Single(Nodes(list)).Device);
                    Assert.True(Quasaren.Save.Configuration.SaveDevices());
                    // The saved file is looked for under the DataFolder's Configuration folder, so
                    // the save must have used the temporary data path.
                    Assert.Contains("10.0.0.5", File.ReadAllText(Path.Combine(data.Path, "Configuration", "Devices.nconfig")));

                    // RemoveSelectedDevices acts on the selection, so the only node is selected
                    // first.
                    Nodes(list)[0].Selected = true;
                    list.RemoveSelectedDevices();
                    // The removal runs on a pool thread; the list is disposed only after that thread is done.
                    Assert.True(WaitFor(() => Field<int>(list, "removedCnt") == 1));
                    // Both the root's collection and the tree are checked only after the removal
                    // counter reached one.
                    Assert.True(QRoot.RootObj.Devices.Devices.Count == 0 && Nodes(list).Length == 0);
                }
                finally
                {
                    QRoot.BaseQuasarenRoot = null;
                }
            }
        }

        [Fact]
        public void Column_widths_are_saved_and_loaded_back_from_the_layout_file()
        {
            using (var data = new DataFolder())
            {
                // The Configuration folder is created beforehand so the layout file has a folder
                // to be written into.
                Directory.CreateDirectory(Path.Combine(data.Path, "Configuration"));
                using (var list = new CtrlDeviceListInServer())
                {
                    // The first control is disposed before the second is created. A width of 217
                    // read by the fresh control can only have come from the saved layout.
                    list.Controls.OfType<TreeGridView>().Single().Columns["ColType"].Width = 217;
                    list.SaveTreeGridView();
                }
                using (var list = new CtrlDeviceListInServer())
                    Assert.Equal(217, list.Controls.OfType<TreeGridView>().Single().Columns["ColType"].Width);
            }
        }

        [Fact]
        public void Search_lists_the_devices_the_SDK_finds_and_adds_the_selected_one_to_the_root()
        {
            // The previous value of the variable is kept so the finally block can restore it for
            // later tests.
            string listFile = Path.GetTempFileName();
            string previous = Environment.GetEnvironmentVariable("NVRRS_DEVICE_LIST");
            using (new DataFolder())
            {
                try
                {
                    // Two devices are written, one per line, with fields separated by semicolons.
                    // The sixth and seventh fields are expected back as the grid's name and camera
                    // count, and the second as its address.
                    File.WriteAllText(listFile, "00:11:22:33:44:55;192.168.1.10;255.255.255.0;192.168.1.1;80;NVR 8ch;8\n00:11:22:33:44:66;192.168.1.11;255.255.255.0;192.168.1.1;80;IPC 2MP;1\n");
                    // The variable is set before the wrapper's libraries are initialised and
                    // before the search control exists.
                    Environment.SetEnvironmentVariable("NVRRS_DEVICE_LIST", listFile);
                    NvrRsWrapper.InitializeExternalLibraries();
                    QRoot.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot("MAP");
                    using (var form = new Form())
                    using (var search = new CtrlSearchDevices())
                    {
                        form.Controls.Add(search);
                        // The control is hosted in a shown form. WaitFor then pumps messages until
                        // both rows have reached the private table.
                        form.Show();
                        DataTable found = Field<DataTable>(search, "dtFounded");
                        Assert.True(WaitFor(() => found.Rows.Count == 2));
                        var grid = Field<DataGridView>(search, "nDataGridView1");
                        // The row is picked by name, so the test does not rely on the order in
                        // which rows arrive.
                        DataGridViewRow nvr = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["clName"].Value as string == "NVR 8ch");
                        Assert.Equal(8, Convert.ToInt32(nvr.Cells["clCameraCount"].Value));
                        Assert.Equal("192.168.1.10", nvr.Cells["clAddress"].Value.ToString());

                        // The selection is cleared first so that only this row is added, then the
                        // click handler is called with the control as sender.
                        grid.ClearSelection();
                        nvr.Selected = true;
                        Call(search, "nButtonAddSelected_Click", search, EventArgs.Empty);
                        // The device reaches the root asynchronously, so the count is polled.
                        Assert.True(WaitFor(() => QRoot.RootObj.Devices.Devices.Count == 1));
                        var device = (IDeviceIP)QRoot.RootObj.Devices.Devices[0];
                        Assert.Equal("192.168.1.10", device.Address.ToString().Split(':')[0]);

                        // Adding it again finds the device already there.
                        Call(search, "nButtonAddSelected_Click", search, EventArgs.Empty);
                        // There is no state change to wait for on a duplicate add, so WaitFor is
                        // used only to pump messages for about a second. Its result is ignored.
                        DateTime until = DateTime.Now.AddSeconds(1);
                        WaitFor(() => DateTime.Now > until);
                        // After the second add the root must still hold exactly one device.
                        Assert.Single(QRoot.RootObj.Devices.Devices);
                        search.Deinit();
                    }
                }
                finally
                {
                    // Restored even on failure: the root, the variable's previous value (null
                    // removes it) and the temporary list file.
                    QRoot.BaseQuasarenRoot = null;
                    Environment.SetEnvironmentVariable("NVRRS_DEVICE_LIST", previous);
                    File.Delete(listFile);
                }
            }
        }

        [Fact]
        public void Export_packs_only_the_ticked_parts_of_the_configuration_into_the_chosen_file()
        {
            using (var data = new DataFolder())
            using (var save = new ConfigurationSave())
            {
                string config = Path.Combine(data.Path, "Configuration");
                Directory.CreateDirectory(config);
                // Two configuration parts with known contents are written, so the archive can show
                // which of them was packed.
                File.WriteAllText(Path.Combine(config, "Users.nconfig"), "users");
                File.WriteAllText(Path.Combine(config, "Devices.nconfig"), "devices");
                // The package is placed inside the data folder, so it is deleted with that folder.
                string package = Path.Combine(data.Path, "conf.nPAK");
                string report = null;

                Call(save, "ctrlNPicture2_Click", save, EventArgs.Empty);
                // The expected archive holds Users.nconfig but not Devices.nconfig once this box
                // is cleared.
                Field<CheckBox>(save, "checkBox_root").Checked = false;
                // The user names the file in the save dialog, then reads the report and closes it.
                using (var timer = new Timer { Interval = 300 })
                {
                    // This is a Windows Forms timer, so Tick runs on the UI thread, but only while
                    // messages are pumped, that is, inside the export's modal dialogs. The open
                    // forms are copied with ToList because closing one changes
                    // Application.OpenForms during the loop.
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                            if (open is NMessageBox)
                            {
                                // The message box is expected to hold exactly one Label. Its text
                                // is kept as the report before the box is closed. Any other open
                                // form is given the package path through the file-name helper.
                                report = open.Controls.OfType<Label>().Single().Text;
                                open.Close();
                            }
                            else
                                MainWindowMenuTests.FileName(package)(open);
                    };
                    timer.Start();
                    // This call returns only after its dialogs are closed, which the timer does
                    // while the call is in progress.
                    Call(save, "ctrlNPicture_export_Click", save, EventArgs.Empty);
                }

                Assert.Equal("save", report);
                // The entry names must match in this exact order: the one ticked part, then
                // readme.txt.
                using (var zip = new ZipArchive(File.OpenRead(package)))
                    Assert.Equal(new[] { "Users.nconfig", "readme.txt" }, zip.Entries.Select(z => z.FullName));
            }
        }
    }
}
