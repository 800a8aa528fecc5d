using System.Xml.Serialization;
using Quasaren.Common.Base;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Devices.CommonBase
{
    /// <summary>
    /// Base of the devices: cameras created on demand (CreateDefaultCamera), connection state and
    /// the channel list. Devices are saved with XmlSerializer: public properties and a
    /// parameterless constructor; OnLoaded sets the links back to the device after loading.
    /// </summary>
    public abstract class DeviceBase : QuasarenObject, IDeviceVideo
    {
        private readonly List<ICamera> cameras = new List<ICamera>();

        protected DeviceBase()
        {
        }

        protected DeviceBase(QuasarenObject owner, int channels) : base(owner)
        {
            for (int i = 0; i < channels; i++)
                cameras.Add(CreateDefaultCamera());
        }

        [XmlIgnore]
        public abstract DeviceType Type { get; }

        public bool Visible { get; set; } = true;

        public DateTime ConfigStamp { get; set; } = DateTime.Now;

        [XmlIgnore]
        public bool IsConnected { get; protected set; }

        [XmlIgnore]
        public List<ICamera> Cameras => cameras;

        [XmlIgnore]
        public List<ICameraStream> Channels => cameras.Cast<ICameraStream>().ToList();

        /// <summary>The cameras as saved.</summary>
        [XmlArray("Cameras")]
        public CameraChannel[] CamerasForSave
        {
            get { return cameras.OfType<CameraChannel>().ToArray(); }
            set
            {
                cameras.Clear();
                if (value != null)
                    cameras.AddRange(value);
            }
        }

        /// <summary>A new camera for the next channel number.</summary>
        protected virtual ICamera CreateDefaultCamera()
        {
            return new CameraChannel(this, cameras.Count);
        }

        /// <summary>Called after the device is read back from a file.</summary>
        public virtual void OnLoaded()
        {
            ReserveId(QuasarenId);
            foreach (ICamera camera in cameras)
            {
                ReserveId(camera.QuasarenId);
                if (camera is CameraChannel channel)
                {
                    channel.Device = this;
                    channel.Owner = this;
                }
            }
        }

        public ReturnCode Connect()
        {
            ReturnCode rc = ConnectDevice();
            IsConnected = rc == ReturnCode.Ok;
            return rc;
        }

        public ReturnCode Disconnect()
        {
            StopAllCameras();
            DisconnectDevice();
            IsConnected = false;
            return ReturnCode.Ok;
        }

        /// <summary>Opens the link to the device.</summary>
        protected virtual ReturnCode ConnectDevice()
        {
            return ReturnCode.Ok;
        }

        protected virtual void DisconnectDevice()
        {
        }

        public virtual void RunAllCameras()
        {
            if (!IsConnected && Connect() != ReturnCode.Ok)
                return;
            foreach (ICamera camera in cameras)
                if (camera is CameraChannel channel && channel.Enable)
                    StartCamera(channel);
        }

        public virtual void StopAllCameras()
        {
            foreach (ICamera camera in cameras)
                if (camera is CameraChannel channel)
                    StopCamera(channel);
        }

        /// <summary>Starts the frames of one camera (devices with a frame source override it).</summary>
        protected virtual void StartCamera(CameraChannel camera)
        {
        }

        protected virtual void StopCamera(CameraChannel camera)
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
