using System.Xml.Serialization;
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices.CommonBase;

namespace Quasaren.Devices.DevFilePlayer
{
    /// <summary>
    /// A camera whose frames come from a video file.
    /// </summary>
    public interface IFilePlayerChannel : ICamera
    {
        string FilePath { get; set; }
    }

    /// <summary>
    /// The file-reader device: each channel plays a raw H.264/H.265 Annex-B file in a loop at
    /// its frame rate, as a live camera.
    /// </summary>
    public class FilePlayerDevice : DeviceBase
    {
        public FilePlayerDevice()
        {
            Name = "File reader";
        }

        public override DeviceType Type => DeviceType.FileReader;

        /// <summary>A new channel for the file (not yet added).</summary>
        public IFilePlayerChannel CreateFileChannel(string path)
        {
            return new FilePlayerChannel(this, Cameras.Count) { FilePath = path, Name = Path.GetFileNameWithoutExtension(path) };
        }

#if NETFRAMEWORK
        /// <summary>Asks the operator for video files; one new channel per file, or null when cancelled.</summary>
        public List<IFilePlayerChannel> OpenNewChannels()
        {
            using (var dialog = new System.Windows.Forms.OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Filter = "H.264 / H.265|*.h264;*.264;*.h265;*.265;*.hevc|All files|*.*";
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return null;
                return dialog.FileNames.Select(CreateFileChannel).ToList();
            }
        }
#endif

        public void AddFileChannel(IFilePlayerChannel channel)
        {
            if (channel is FilePlayerChannel fc)
            {
                fc.Device = this;
                fc.Owner = this;
                fc.ChannelNumber = Cameras.Count;
            }
            Cameras.Add(channel);
            ConfigStamp = DateTime.Now;
        }

        protected override ReturnCode ConnectDevice()
        {
            return Cameras.OfType<IFilePlayerChannel>().All(c => File.Exists(c.FilePath)) ? ReturnCode.Ok : ReturnCode.DeviceNotResponding;
        }

        protected override void StartCamera(CameraChannel camera)
        {
            (camera as FilePlayerChannel)?.StartReading();
        }

        protected override void StopCamera(CameraChannel camera)
        {
            (camera as FilePlayerChannel)?.StopReading();
        }
    }

    /// <summary>
    /// The file-reader device of the server console.
    /// </summary>
    public class SFilePlayerDevice : FilePlayerDevice
    {
    }

    /// <summary>
    /// A channel reading an Annex-B file in a loop and pushing its access units as live frames.
    /// </summary>
    public class FilePlayerChannel : CameraChannel, IFilePlayerChannel
    {
        private Thread thread;
        private volatile bool running;

        public FilePlayerChannel()
        {
        }

        public FilePlayerChannel(IDeviceVideo device, int id) : base(device, id)
        {
        }

        public string FilePath { get; set; }

        /// <summary>A file has one stream; it serves as the preview stream too.</summary>
        [XmlIgnore]
        public override ICameraStream StreamDivision => Division ?? (ICameraStream)this;

        public int FrameRate { get; set; } = 25;

        [XmlIgnore]
        public bool IsReading => running;

        public void StartReading()
        {
            if (running)
                return;
            running = true;
            thread = new Thread(ReadLoop) { IsBackground = true, Name = "FilePlayer " + Name };
            thread.Start();
        }

        public void StopReading()
        {
            running = false;
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join(2000);
            thread = null;
        }

        private void ReadLoop()
        {
            try
            {
                AnnexBReader reader = AnnexBReader.Open(FilePath);
                int delay = 1000 / Math.Max(1, FrameRate);
                while (running)
                {
                    DataFrame frame = reader.ReadAccessUnit(DateTime.Now);
                    if (frame == null)
                    {
                        if (reader.NalCount == 0)
                            break;
                        reader.Rewind();
                        continue;
                    }
                    PushFrame(frame);
                    Thread.Sleep(delay);
                }
            }
            catch (Exception ex)
            {
                Quasaren.Common.Root.LogException("FilePlayerChannel " + FilePath + ": " + ex.Message);
            }
            running = false;
        }
    }
}
