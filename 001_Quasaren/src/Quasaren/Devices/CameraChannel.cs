using System.Xml.Serialization;
using Quasaren.Common.Base;
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Enums;
using Quasaren.Common.Enums.PTZ;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.PTZ;
using Quasaren.Devices.Camera;
using Quasaren.Net.NvRTP.Rtp;

namespace Quasaren.Devices
{
    /// <summary>
    /// A camera channel of a device: its live stream (frames pushed by the device), its PTZ and
    /// its recordings. It is its own main stream; a division (preview) stream is optional.
    /// </summary>
    public class CameraChannel : QuasarenObject, ICamera, ICameraPTZ, ILiveStream, IRtpMediaSource
    {
        private readonly object frameSync = new object();
        private readonly StreamStats stats = new StreamStats();
        private DataFrame lastKeyFrame;
        private IRecorder record;

        public CameraChannel()
        {
            Name = "Camera";
        }

        public CameraChannel(IDeviceVideo device, int id) : base(device as QuasarenObject)
        {
            Device = device;
            ChannelNumber = id;
            Name = "Camera " + (id + 1);
        }

        /// <summary>The device of the camera (set again by the device after loading).</summary>
        [XmlIgnore]
        public IDeviceVideo Device { get; set; }

        /// <summary>Number of the channel in its device, from 0.</summary>
        public int ChannelNumber { get; set; }

        public bool Visible { get; set; } = true;

        public bool Enable { get; set; } = true;

        public bool RTSPAudioStreamEnable { get; set; }

        public bool EnabledPtz { get; set; }

        public bool IsFisheye { get; set; }

        /// <summary>A fixed fisheye camera: the same flag as IsFisheye, which the PTZ windows read.</summary>
        [XmlIgnore]
        public bool IsFisheyeFixed { get => IsFisheye; set => IsFisheye = value; }

        public bool IsFisheyeConfigurationEnabled { get; set; }

        public bool IsDivisionStream { get; set; }

        [XmlIgnore]
        public StreamDescribe StreamInfo { get; } = new StreamDescribe();

        [XmlIgnore]
        public IStreamStats Stats => stats;

        [XmlIgnore]
        public virtual ICameraStream StreamMain => this;

        [XmlIgnore]
        public CameraChannel Division { get; set; }

        [XmlIgnore]
        public virtual ICameraStream StreamDivision => Division;

        /// <summary>Recordings of the camera; created on first use.</summary>
        [XmlIgnore]
        public IRecorder Record
        {
            get { return record ?? (record = CreateRecorder()); }
            set { record = value; }
        }

        /// <summary>Folder of the camera's recordings, as saved; setting it reads the recordings already there.</summary>
        public string RecordFolder
        {
            get { return record?.RootFolder; }
            set { if (!string.IsNullOrEmpty(value)) Record.Open(value); }
        }

        [XmlIgnore]
        public bool HasRecords => record != null && record.HasRecords;

        [XmlIgnore]
        public List<System.Drawing.Rectangle> MaskRectangles { get; set; }

        /// <summary>The last PTZ command sent, as "command user" text.</summary>
        [XmlIgnore]
        public string LastPtzCommand { get; private set; }

        public event EventHandler<DataFrame> FrameReceived;

        protected virtual IRecorder CreateRecorder()
        {
            return new Quasaren.FileSystem.Recorder.Recorder(this);
        }

        /// <summary>Takes a frame from the device: statistics, stream description, key frame, listeners.</summary>
        public virtual void PushFrame(DataFrame frame)
        {
            if (frame == null)
                return;
            if (frame.IsVideoFrame)
            {
                stats.AddVideoFrame(frame.IsFullFrame);
                StreamInfo.VideoCodec = frame.VideoHeader.Codec;
                if (frame.VideoHeader.Width > 0)
                {
                    StreamInfo.VideoWidth = frame.VideoHeader.Width;
                    StreamInfo.VideoHeight = frame.VideoHeader.Height;
                }
                if (frame.IsFullFrame)
                {
                    lock (frameSync)
                    {
                        lastKeyFrame = frame;
                        Monitor.PulseAll(frameSync);
                    }
                }
            }
            else if (frame.IsAudioFrame)
            {
                StreamInfo.AudioCodec = frame.AudioHeader.Codec;
                StreamInfo.AudioSampling = frame.AudioHeader.SamplingFrequency;
                StreamInfo.AudioBits = frame.AudioHeader.Bits;
            }
            FrameReceived?.Invoke(this, frame);
        }

        /// <summary>The last key frame received, or null.</summary>
        [XmlIgnore]
        public DataFrame LastVideoKeyFrame
        {
            get { lock (frameSync) return lastKeyFrame; }
        }

        public DataFrame LoadFreshVideoKeyFrame(int timeoutMs = 5000)
        {
            lock (frameSync)
            {
                DataFrame before = lastKeyFrame;
                DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
                while (lastKeyFrame == before)
                {
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0 || !Monitor.Wait(frameSync, left))
                        break;
                }
                return lastKeyFrame;
            }
        }

        public byte[] GetImageBytes(ImageSize size)
        {
            return LastVideoKeyFrame?.data;
        }

        public bool PtzMove(int x, int y, int z, string userName)
        {
            return SendPtz(string.Format("move {0} {1} {2}", x, y, z), userName);
        }

        public bool PtzStop(string userName)
        {
            return SendPtz("stop", userName);
        }

        public bool PtzFunction(PTZcameraFunction function, int value, string userName)
        {
            return SendPtz(string.Format("{0} {1}", function, value), userName);
        }

        /// <summary>Sends a PTZ command to the device; refused when PTZ is off or the device is not connected.</summary>
        protected virtual bool SendPtz(string command, string userName)
        {
            if (!EnabledPtz || Device == null || !Device.IsConnected)
                return false;
            LastPtzCommand = command + " " + userName;
            return true;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
