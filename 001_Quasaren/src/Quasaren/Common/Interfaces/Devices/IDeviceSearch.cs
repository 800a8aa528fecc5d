using Quasaren.Common.Base.Devices;

namespace Quasaren.Common.Interfaces.Devices
{
    /// <summary>
    /// A search for devices on the network: DeviceFound for each answer, DeviceUpdateInfo once
    /// its details are read.
    /// </summary>
    public interface IDeviceSearch
    {
        event DeviceSearchEventHandler DeviceFound;

        event DeviceSearchEventHandler DeviceUpdateInfo;

        event EventHandler SearchStarted;

        event EventHandler SearchCompleted;

        void Start();

        void Stop();
    }
}
