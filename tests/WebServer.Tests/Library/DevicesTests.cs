using Xunit;
using Quasaren.Common.Base;
using Quasaren.Common.Base.Events.Device;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.Devices.Nve;
using Quasaren.Devices.StandIn;
using Quasaren.Root;
using QRoot = Quasaren.Common.Root;

namespace WebServer.Tests.Library
{
    [Collection("Library data")]
    public class DevicesTests
    {
        [Fact]
        public void DevicesSavedAndLoadedBackEqual()
        {
            using var data = new LibraryData();
            // The creator builds its device from this entry, so the name, type and two channels
            // checked after loading come from here.
            DeviceNetwork.Save(new List<StandInDevice> { new StandInDevice { Address = "10.0.0.5", Type = DeviceType.NveAmix5200, Name = "Gate", Channels = 2 } });
            var nve = (NveDevice)new NveCreator().CreateDevice(new AddressIP("10.0.0.5"));
            var files = new SFilePlayerDevice { Name = "Files" };
            files.AddFileChannel(files.CreateFileChannel("/tmp/a.h264"));
            QRoot.RootObj.Devices.Add(nve);
            QRoot.RootObj.Devices.Add(files);
            Assert.True(Quasaren.Save.Configuration.SaveDevices());

            // Loading goes into a new, empty root, so every device found afterwards must have come
            // from the saved configuration.
            QRoot.BaseQuasarenRoot = new SQuasarenRoot("AGAIN");
            Assert.True(Quasaren.Save.Configuration.LoadDevices(null));

            var loaded = QRoot.RootObj.Devices.Devices;
            Assert.Equal(2, loaded.Count);
            // Loading keeps the saved order: the NVE device first, then the file player.
            var nve2 = Assert.IsType<NveDevice>(loaded[0]);
            Assert.Equal(nve.QuasarenId, nve2.QuasarenId);
            Assert.Equal(("Gate", "10.0.0.5", DeviceType.NveAmix5200), (nve2.Name, nve2.Address.IP, nve2.Type));
            Assert.Equal(nve.Cameras.Select(c => c.QuasarenId), nve2.Cameras.Select(c => c.QuasarenId));
            // Loaded cameras point back to the loaded device instance, not to the one that was
            // saved.
            Assert.Same(nve2, nve2.Cameras[1].Device);
            var file2 = Assert.IsType<FilePlayerChannel>(((SFilePlayerDevice)loaded[1]).Cameras.Single());
            Assert.Equal("/tmp/a.h264", file2.FilePath);
            // Camera lookup by id reaches the loaded file channel itself.
            Assert.Same(file2, QRoot.RootObj.Devices.GetCameraById(file2.QuasarenId));
        }

        [Fact]
        public void ContainerRaisesAddedAndRemovedAndRefusesRepeats()
        {
            using var data = new LibraryData();
            var container = QRoot.RootObj.Devices;
            IDevice added = null;
            int removed = 0;
            container.DeviceAdded += (s, e) => added = e.Device;
            container.DeviceRemoved += (s, e) => removed++;
            var device = NveCreator.CreateDevice(new AddressIP("10.0.0.9"), DeviceType.DeviceIpNVE);

            Assert.True(container.Add(device));
            Assert.Same(device, added);
            // Adding the same instance again, or null, is refused. Removing twice raises
            // DeviceRemoved only once, so removed ends at 1.
            Assert.False(container.Add(device));
            Assert.False(container.Add(null));
            Assert.Single(container.GetCameraList());
            Assert.True(container.Remove(device));
            Assert.False(container.Remove(device));
            Assert.Equal(1, removed);
            Assert.Null(container.GetById(device.QuasarenId));
        }

        [Fact]
        public void FactoryAndConnectAnswerOnlyForDevicesOnTheNetwork()
        {
            using var data = new LibraryData();
            DeviceNetwork.Save(new List<StandInDevice> { new StandInDevice { Address = "10.0.0.5", Type = DeviceType.DeviceIpNVE, Channels = 3 } });
            Assert.Null(new NveCreator().CreateDevice(new AddressIP("10.0.0.6")));
            Assert.Equal(3, new NveCreator().CreateDevice(new AddressIP("10.0.0.5")).Cameras.Count);
            var manual = NveCreator.CreateDevice(new AddressIP("10.0.0.6"), DeviceType.FirA3);
            // A manually typed device at an unlisted address fails to connect with
            // DeviceNotResponding and stays disconnected.
            Assert.Equal(ReturnCode.DeviceNotResponding, manual.Connect());
            Assert.False(manual.IsConnected);
        }
    }
}
