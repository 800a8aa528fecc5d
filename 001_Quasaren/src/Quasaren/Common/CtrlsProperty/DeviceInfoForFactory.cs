using Quasaren.Common.Base;
using Quasaren.Common.Enums;

namespace Quasaren.Common.CtrlsProperty
{
    /// <summary>
    /// What the add-device dialog asks a factory for: the address, and for a manual add the
    /// device kind; IsRunChannels starts the cameras once the device is connected.
    /// </summary>
    public class DeviceInfoForFactory
    {
        public AddressIP Address { get; set; } = new AddressIP();

        public bool IsManual { get; set; }

        public DeviceType TypeOfDevice { get; set; }

        public bool IsRunChannels { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }
    }

    public delegate void DeviceInfoForFactoryEventHandler(object sender, DeviceInfoForFactoryEventArgs e);

    public class DeviceInfoForFactoryEventArgs : EventArgs
    {
        public DeviceInfoForFactoryEventArgs(DeviceInfoForFactory diff)
        {
            Diff = diff;
        }

        public DeviceInfoForFactory Diff { get; }
    }
}
