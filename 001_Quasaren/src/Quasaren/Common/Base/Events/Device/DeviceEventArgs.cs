using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Common.Base.Events.Device
{
    public delegate void DeviceEventHandler(object sender, DeviceEventArgs e);

    /// <summary>
    /// A device added to or removed from a container.
    /// </summary>
    public class DeviceEventArgs : EventArgs
    {
        public DeviceEventArgs(IDevice device)
        {
            Device = device;
        }

        public IDevice Device { get; }
    }
}
