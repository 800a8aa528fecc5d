/*
 * Three console scenarios each run inside a DataFolder scope, with a root object that the test
 * itself sets and resets to null in finally, so the next test in the collection starts without it.
 * The first removes the selected last row of the device list and clicks the row that is left. The
 * second loads a saved layout that lacks the recordings window and opens that window again. The
 * third saves a file-player device as XML, imports it back and waits for frames from its camera.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quasaren.Common.Base;
using Quasaren.Common.Crypt;
using Quasaren.Common.Enums;
using Quasaren.Common.Static;
using Quasaren.Config;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.Devices.Nve;
using Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid;
using Quasaren.Root;
using Quasaren.ServerUI;
using Quasaren.ServerUI.Controls;
using Quasaren.ServerUI.Login;
using Quasaren.Tests.DeviceList;
using Quasaren.Tests.Library;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace Quasaren.Tests.ServerUI
{
    /// <summary>
    /// The console's device list after a removal, its windows after a layout load, and devices
    /// imported from XML.
    /// </summary>
    [Collection("Library data folder")]
    public class RemoveLayoutImportTests
    {
        [Fact]
        public void The_row_left_after_removing_the_current_row_can_be_clicked()
        {
            using (new DataFolder())
            using (var form = new Form())
            using (var list = new CtrlDeviceListInServer())
            {
                try
                {
                    QRoot.BaseQuasarenRoot = new SQuasarenRoot("MAP");
                    QRoot.RootObj.Devices.Add(NveCreator.CreateDevice(new AddressIP("10.0.0.5"), DeviceType.DeviceIpNVE));
                    QRoot.RootObj.Devices.Add(NveCreator.CreateDevice(new AddressIP("10.0.0.6"), DeviceType.DeviceIpNVE));
                    form.Controls.Add(list);
                    form.Show();
                    list.Devices = QRoot.BaseQuasarenRoot.Devices;
                    TreeGridView grid = list.Controls.OfType<TreeGridView>().Single();
                    // The current cell and the selection both point at the last row, so the
                    // removal takes that row and leaves the first.
                    grid.CurrentCell = grid.Nodes.Last().Cells[0];
                    grid.Nodes.Last().Selected = true;

                    list.RemoveSelectedDevices();
                    // WaitFor polls until the grid is down to one row, so the check does not
                    // depend on the removal having finished when RemoveSelectedDevices returns.
                    Assert.True(DeviceListJobsTests.WaitFor(() => grid.Nodes.Count() == 1));
                    // The user clicks the row left.
                    var cell = grid.GetCellDisplayRectangle(0, grid.Nodes.Single().Index, false);
                    // OnMouseDown is not public, so it is invoked through reflection, with a point
                    // 5 pixels inside the remaining row's first cell, where a real click would
                    // land.
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0) });
                    Assert.Same(grid.Nodes.Single(), grid.CurrentRow);
                }
                finally
                {
                    QRoot.BaseQuasarenRoot = null;
                }
            }
        }

        [Fact]
        public void A_window_left_out_of_a_loaded_layout_opens_again_from_its_menu_item()
        {
            using (new DataFolder())
            {
                LoginTests.StartLikeTheLauncher();
                QRoot.CountersEngine = Quasaren.InputOutputCommon.Counters.ActionCountersEngine.Instance;
                ConfigFormLogin.Save(new ConfigFormLogin { IsRootKeepDefaultPassword = true });
                Assert.True(FormLogin.TryLogin("root", N_MD5.EncodePassword("pass"), false));
                var server = new FormServer();
                try
                {
                    // The user's saved layout (an empty one) is what the start and the load find.
                    Assert.True(server.SaveLayout());
                    server.Show();
                    // Opened before the load, so the window exists when a layout without it is
                    // loaded.
                    QRoot.Windows.ShowRecordingsInfo();
                    Assert.True(server.LoadLayout());

                    // The same show call, made after the load, must bring the window back to
                    // visible.
                    QRoot.Windows.ShowRecordingsInfo();
                    Assert.True(QRoot.Windows.RecordingsInfoForm.Visible);
                }
                finally
                {
                    server.Close();
                    server.Dispose();
                    QRoot.BaseQuasarenRoot = null;
                }
            }
        }

        [Fact]
        public void Imported_devices_are_connected_and_their_cameras_run()
        {
            using (var data = new DataFolder())
            {
                try
                {
                    QRoot.BaseQuasarenRoot = new SQuasarenRoot("MAP");
                    Directory.CreateDirectory(data.Path);
                    string video = Path.Combine(data.Path, "cam.h264"), xml = Path.Combine(data.Path, "devices.xml");
                    // Ten frames with a key frame every five, so the file holds key frames at 0
                    // and 5.
                    File.WriteAllBytes(video, H264Sample.Frames(10, 5));
                    var files = new SFilePlayerDevice();
                    files.AddFileChannel(files.CreateFileChannel(video));
                    QRoot.RootObj.Devices.Add(files);
                    Assert.True(Quasaren.Save.Configuration.SaveDevicesAsXML(xml));

                    // The import returns the number of devices it loaded; the original device
                    // stays in the list, so the imported one is taken as the last.
                    Assert.Equal(1, Quasaren.Save.Configuration.LoadDevicesFromXML(xml));
                    var imported = (SFilePlayerDevice)QRoot.RootObj.Devices.Devices.Last();
                    int frames = 0;
                    ((FilePlayerChannel)imported.Cameras.Single()).FrameReceived += (s, f) => frames++;
                    Assert.True(imported.IsConnected);
                    // The handler is subscribed after the import, so any counted frame comes from
                    // the imported camera; WaitFor polls until at least one arrives.
                    Assert.True(DeviceListJobsTests.WaitFor(() => frames > 0));
                    imported.Disconnect();
                }
                finally
                {
                    QRoot.BaseQuasarenRoot = null;
                }
            }
        }
    }
}
