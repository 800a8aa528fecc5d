using System.Collections.Concurrent;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices.PlayerDev;
using TalraRo.Server;
using WebServer.Common.Infrastructure.Abstractions;

namespace Quasaren.Net.QuasarenServer.QuasarenServer_Engine
{
    /// <summary>
    /// The server's stream sources for remote clients (the web server's live and playback
    /// streams): a live source takes a camera's frames, a playback source plays the camera's
    /// recordings through a player channel of its own. Closing the module detaches every source
    /// and releases the players; a source idle too long leaves the list by itself.
    /// </summary>
    public class QuasarenServer : IInit, ILiveSourceProvider, IPlaybackSourceProvider
    {
        private readonly ConcurrentDictionary<StreamSource, byte> sources = new ConcurrentDictionary<StreamSource, byte>();

        public QuasarenServerInfo Info { get; } = new QuasarenServerInfo();

        public bool IsOpen { get; private set; }

        public void OpenInit(ICmd cmd)
        {
            IsOpen = true;
            cmd?.AddText("QUASAREN server ready", WarningsCode.OK, this);
        }

        public void CloseInit(ICmd cmd)
        {
            IsOpen = false;
            foreach (var source in sources.Keys)
            {
                source.Detach();
                (source.Stream as Quasaren.Common.Devices.IPlaybackStream)?.Release();
            }
            cmd?.AddText("QUASAREN server closed", WarningsCode.OK, this);
        }

        public ILiveSource CreateLiveSource(ILiveStream live, bool startWithKeyFrame)
        {
            return Add(new LiveSource(live, startWithKeyFrame));
        }

        /// <summary>A player channel over the recordings of the camera, named by the caller.</summary>
        public IPlaybackSource CreatePlaybackSource(ILiveStream live, string name)
        {
            if (!(live is ICamera camera))
                return null;
            var channel = new PlayerChannel(camera) { Name = camera.Name + " " + name };
            return Add(new PlaybackSource(channel));
        }

        private T Add<T>(T source) where T : StreamSource
        {
            sources[source] = 0;
            source.Detached += (s, e) => sources.TryRemove(source, out _);
            return source;
        }
    }

    public class QuasarenServerInfo
    {
        public DateTime StartupTime { get; set; }
    }
}
