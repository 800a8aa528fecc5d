using Quasaren.Common.Base.Events.Device;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Devices.DeviceContainer
{
    /// <summary>
    /// The devices of a root object, with lookups by id over devices, cameras and their streams.
    /// </summary>
    public class DevicesContainer : IDevicesContainer
    {
        private readonly object sync = new object();

        public List<IDevice> Devices { get; } = new List<IDevice>();

        /// <summary>The device at the index; null when there is none there.</summary>
        public IDevice this[int index]
        {
            get { lock (sync) return index >= 0 && index < Devices.Count ? Devices[index] : null; }
        }

        public int Count
        {
            get { lock (sync) return Devices.Count; }
        }

        public event DeviceEventHandler DeviceAdded;

        /// <summary>Raised before a device is taken out.</summary>
        public event DeviceEventHandler DeviceRemoving;

        public event EventHandler DeviceRemoved;

        public bool Add(IDevice device)
        {
            return Add(device, -1, true);
        }

        /// <summary>Adds the device at the index (-1: at the end); notify raises DeviceAdded.
        /// False for null or a device already in.</summary>
        public bool Add(IDevice device, int index, bool notify)
        {
            if (device == null)
                return false;
            lock (sync)
            {
                if (Devices.Contains(device))
                    return false;
                if (index < 0 || index > Devices.Count)
                    Devices.Add(device);
                else
                    Devices.Insert(index, device);
            }
            device.ConfigStamp = DateTime.Now;
            if (notify)
                DeviceAdded?.Invoke(this, new DeviceEventArgs(device));
            return true;
        }

        /// <summary>Disconnects the device and takes it out; false when it was not in.</summary>
        public bool Remove(IDevice device)
        {
            if (device == null)
                return false;
            lock (sync)
                if (!Devices.Contains(device))
                    return false;
            DeviceRemoving?.Invoke(this, new DeviceEventArgs(device));
            try
            {
                device.Disconnect();
            }
            catch (Exception ex)
            {
                Quasaren.Common.Root.LogException(ex);
            }
            lock (sync)
                Devices.Remove(device);
            DeviceRemoved?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public void Clear()
        {
            foreach (IDevice d in Devices.ToList())
                Remove(d);
        }

        public IQuasarenObject GetById(int id)
        {
            lock (sync)
            {
                foreach (IDevice device in Devices)
                {
                    if (device.QuasarenId == id)
                        return device;
                    foreach (ICameraStream stream in device.Channels)
                    {
                        if (stream.QuasarenId == id)
                            return stream;
                        if (stream is ICamera camera && camera.StreamDivision != null && camera.StreamDivision.QuasarenId == id)
                            return camera.StreamDivision;
                    }
                }
            }
            return null;
        }

        public ICamera GetCameraById(int id)
        {
            return GetById(id) as ICamera;
        }

        public List<ICamera> GetCameraList()
        {
            lock (sync)
                return Devices.SelectMany(d => d.Channels.OfType<ICamera>()).ToList();
        }
    }
}
