using Quasaren.Common.Devices;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices.PlayerDev;

namespace Quasaren.Common
{
    public partial class Root
    {
        /// <summary>The playback streams (virtual cameras) the video tiles show in global playback.</summary>
        public static PlaybackContainer PlaybackContainer { get; } = new PlaybackContainer();
    }

    /// <summary>
    /// Virtual cameras: one playback stream per camera shown in global playback, all driven
    /// together by the playback navigator. A camera that plays recordings itself is its own
    /// virtual camera; any other gets a PlayerChannel over its recordings.
    /// </summary>
    public class PlaybackContainer
    {
        private readonly Dictionary<ICamera, IPlaybackStream> cameras = new Dictionary<ICamera, IPlaybackStream>();

        /// <summary>Raised when a virtual camera is added (the navigator places it at its time).</summary>
        public event EventHandler<IPlaybackStream> VirtualCameraAdded;

        public List<IPlaybackStream> VirtualCameras
        {
            get { lock (cameras) return cameras.Values.ToList(); }
        }

        public IPlaybackStream GetVirtualCamera(ICamera camera)
        {
            IPlaybackStream stream;
            lock (cameras)
            {
                if (cameras.TryGetValue(camera, out stream))
                    return stream;
                stream = camera as IPlaybackStream ?? new PlayerChannel(camera);
                cameras[camera] = stream;
            }
            VirtualCameraAdded?.Invoke(this, stream);
            return stream;
        }

        /// <summary>Stops every virtual camera and forgets them.</summary>
        public void ReleaseAllVirtualCamera()
        {
            foreach (IPlaybackStream stream in VirtualCameras)
                stream.Release();
            lock (cameras)
                cameras.Clear();
        }
    }
}
