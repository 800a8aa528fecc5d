using System.Xml.Serialization;
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Base.Recorder;
using Quasaren.Common.Devices;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices.CommonBase;
using Quasaren.FileSystem.Player;

namespace Quasaren.Devices.PlayerDev
{
    /// <summary>
    /// The player's device: its cameras are recordings opened from folders or archives.
    /// </summary>
    public class PlayerDevice : DeviceBase
    {
        public PlayerDevice()
        {
            Name = "Playback";
        }

        public override DeviceType Type => DeviceType.PlayerDevice;

        /// <summary>The recordings were opened from a folder (not from an archive).</summary>
        public bool IsFromFolder { get; set; }

        /// <summary>Releases the cameras of the previous recordings; the device is then empty.</summary>
        public void InitDevice()
        {
            foreach (ICamera camera in Cameras)
            {
                (camera as IPlaybackStream)?.Release();
                camera.Record?.Disconnect();
            }
            Cameras.Clear();
            ConfigStamp = DateTime.Now;
        }
    }

    /// <summary>
    /// A camera that plays its recordings (Record) through its Player.
    /// </summary>
    public class PlayerChannel : CameraChannel, IPlaybackStream
    {
        private RecordPlayer player;

        public PlayerChannel()
        {
        }

        public PlayerChannel(IDeviceVideo device, int id) : base(device, id)
        {
        }

        /// <summary>A player over the recordings of a camera.</summary>
        public PlayerChannel(ICamera source) : base(source.Device, (source as CameraChannel)?.ChannelNumber ?? 0)
        {
            Name = source.Name;
            Record = source.Record;
        }

        [XmlIgnore]
        public IPlayer Player => player ?? (player = new RecordPlayer(() => Record as Quasaren.FileSystem.Recorder.Recorder, PushFrame));

        public DataFrame GetLastVideoKeyFrame()
        {
            return LastVideoKeyFrame;
        }

        [XmlIgnore]
        public IRecordReader Reader => Record as IRecordReader;

        public void Release()
        {
            player?.Stop();
        }
    }
}
