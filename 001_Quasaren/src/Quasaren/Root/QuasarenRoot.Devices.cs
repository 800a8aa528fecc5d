/*
 * Holds the root's device container and drives it. SetDevices swaps in a new container built from
 * loaded devices. UpdateDeviceList sets visibility by the current user's group. OpenDevices and
 * CloseDevices connect and disconnect every device when the root opens and closes.
 */
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.Devices.Containers;
using Quasaren.Devices.DeviceContainer;

namespace Quasaren.Root
{
    public partial class QuasarenRoot : IDevicesOwner
    {
        public DevicesContainer Devices { get; private set; } = new DevicesContainer();

        IDevicesContainer IDevicesOwner.Devices => Devices;

        /// <summary>Takes the devices of a loaded configuration in place of the current ones.</summary>
        public void SetDevices(IEnumerable<IDevice> devices)
        {
            // Built separately and assigned at the end, so Devices never points at a half-filled
            // container.
            DevicesContainer container = new DevicesContainer();
            foreach (IDevice device in devices)
                container.Add(device, -1, false);
            Devices = container;
        }

        /// <summary>
        /// Shows the devices and cameras the current user's group may see and hides the others.
        /// </summary>
        public void UpdateDeviceList()
        {
            var group = CurrentLogin?.User?.OwnerGroup;
            // ToList takes a snapshot, so the loop walks a fixed list of devices.
            foreach (IDevice device in Devices.Devices.ToList())
            {
                bool anyCamera = false;
                foreach (ICameraStream stream in device.Channels)
                {
                    stream.Visible = group == null || group.IsAuthorizedObject(stream);
                    anyCamera |= stream.Visible;
                }
                // A device stays visible when the group may see any of its cameras, even if the
                // device itself isn't authorized; with no group everything is shown.
                device.Visible = group == null || group.IsAuthorizedObject(device) || anyCamera;
            }
            ConfigStamp = DateTime.Now;
        }

        /// <summary>Connects every device and starts its cameras.</summary>
        partial void OpenDevices(ICmd cmd)
        {
            foreach (IDevice device in Devices.Devices.ToList())
            {
                try
                {
                    // Connect runs once here. A video device whose connection fails is not
                    // connected again by the else branch, and its cameras don't start.
                    if (device is IDeviceVideo video && device.Connect() == ReturnCode.Ok)
                        video.RunAllCameras();
                    else if (!(device is IDeviceVideo))
                        device.Connect();
                }
                catch (Exception ex)
                {
                    // A failing device is logged and the loop goes on with the next, so one device
                    // cannot stop the others from opening.
                    Quasaren.Common.Root.LogException("Device " + device.Name + ": " + ex.Message);
                }
            }
        }

        partial void CloseDevices(ICmd cmd)
        {
            foreach (IDevice device in Devices.Devices.ToList())
            {
                try
                {
                    device.Disconnect();
                }
                catch (Exception ex)
                {
                    // Each disconnect is caught separately, so every device still gets its
                    // Disconnect call.
                    Quasaren.Common.Root.LogException("Device " + device.Name + ": " + ex.Message);
                }
            }
        }
    }
}
