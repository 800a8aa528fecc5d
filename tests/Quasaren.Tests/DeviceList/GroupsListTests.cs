/*
 * Checks that the groups list follows the device container it is given. One device is added before
 * the list receives the container. A second is added afterwards, and the first is then removed
 * from a pool thread. Messages are pumped until the tree settles, and the test expects one node
 * tagged with the later device.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.Forms.Controls;
using Quasaren.Tests.Library;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace Quasaren.Tests.DeviceList
{
    /// <summary>The server console's View > Groups list.</summary>
    [Collection("Library data folder")]
    public class GroupsListTests
    {
        [Fact]
        public void Groups_list_shows_the_devices_added_and_removed_after_it_was_given_the_container()
        {
            using (new DataFolder())
            using (var list = new CtrlStreamsGroupsList())
            {
                try
                {
                    QRoot.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot("MAP");
                    var devices = QRoot.BaseQuasarenRoot.Devices;
                    var gate = new SFilePlayerDevice { Name = "Gate" };
                    devices.Add(gate);
                    // Reading Handle creates the control's window before the container is
                    // assigned.
                    IntPtr handle = list.Handle;
                    list.Devices = devices;

                    var yard = new SFilePlayerDevice { Name = "Yard" };
                    devices.Add(yard);
                    // The device list removes devices on a pool thread.
                    Task.Run(() => devices.Remove(gate)).Wait();

                    TreeView tree = list.Controls.OfType<TreeView>().Single();
                    DateTime end = DateTime.Now.AddSeconds(10);
                    // Messages are pumped without sleeping until the tree holds exactly one node
                    // tagged with the later device, or ten seconds pass. The assertion after the
                    // loop reports what the tree actually holds.
                    while (!(tree.Nodes.Count == 1 && tree.Nodes[0].Tag == yard) && DateTime.Now < end)
                        Application.DoEvents();
                    Assert.Equal(new object[] { yard }, tree.Nodes.Cast<TreeNode>().Select(n => n.Tag));
                }
                finally
                {
                    QRoot.BaseQuasarenRoot = null;
                }
            }
        }
    }
}
