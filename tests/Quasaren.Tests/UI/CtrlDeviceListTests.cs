/*
 * Fills a device list control from a container that holds an RTSP device and a file-player device.
 * It checks that there is one top-level node per device, in container order, and that the RTSP
 * node shows the device's name, address and cameras. It then changes the container and checks the
 * nodes again only after UpdateNodes.
 */
using System.Linq;
using Quasaren.Common.Base;
using Quasaren.Devices.CommonBase;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.Devices.DeviceContainer;
using Quasaren.Forms.Controls;
using Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid;
using Quasaren.Tests.Library;
using Xunit;

namespace Quasaren.Tests.UI
{
    [Collection("Library data folder")]
    public class CtrlDeviceListTests
    {
        [Fact]
        public void Device_list_shows_the_devices_of_its_container_and_follows_their_changes()
        {
            using (new DataFolder())
            using (var list = new CtrlDeviceList())
            {
                var devices = new DevicesContainer();
                var rtsp = new SRtspDev { Name = "Gate", Address = new AddressIP("10.0.0.9", 554) };
                var files = new SFilePlayerDevice { Name = "Files" };
                devices.Add(rtsp);
                devices.Add(files);
                list.Devices = devices;

                var nodes = list.Controls.OfType<TreeGridView>().Single().Nodes.Cast<TreeGridNodeDev>().ToList();
                Assert.Equal(new object[] { rtsp, files }, nodes.Select(n => n.Device));
                // The RTSP device gets an IP node, with its address text in ColAddress and one
                // camera child per camera, in the device's camera order.
                var gate = Assert.IsType<TreeGridNodeDeviceIP>(nodes[0]);
                Assert.Equal("Gate", gate.Cells["ColName"].Value);
                Assert.Equal(rtsp.Address.ToString(), gate.Cells["ColAddress"].Value);
                Assert.Equal(rtsp.Cameras, gate.Nodes.Cast<TreeGridNodeCamera>().Select(n => n.Camera));

                // A device added or removed elsewhere shows up or goes at the next refresh.
                var added = new SFilePlayerDevice { Name = "More files" };
                devices.Add(added);
                devices.Remove(rtsp);
                // Container changes reach the grid only through UpdateNodes, which is why the
                // nodes are read from the grid afresh after it.
                list.UpdateNodes();
                nodes = list.Controls.OfType<TreeGridView>().Single().Nodes.Cast<TreeGridNodeDev>().ToList();
                // The remaining device keeps its place and the added one follows it.
                Assert.Equal(new object[] { files, added }, nodes.Select(n => n.Device));
            }
        }
    }
}
