using Quasaren.Common.Base.Events.Device;

namespace Quasaren.Common.Interfaces.Devices
{
    /// <summary>
    /// The devices of a root object.
    /// </summary>
    public interface IDevicesContainer
    {
        List<IDevice> Devices { get; }

        IDevice this[int index] { get; }

        event DeviceEventHandler DeviceAdded;

        event EventHandler DeviceRemoved;

        bool Add(IDevice device);

        bool Remove(IDevice device);

        /// <summary>The device, camera or stream with the id, or null.</summary>
        IQuasarenObject GetById(int id);

        ICamera GetCameraById(int id);

        List<ICamera> GetCameraList();
    }
}
