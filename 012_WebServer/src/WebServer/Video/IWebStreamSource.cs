using Quasaren.Common.Devices;
using Quasaren.Common.Interfaces.Devices;

namespace WebServer.Video
{
    /// <summary>
    /// A camera stream delivered to one browser (RTC or MSE): set up with Initialize (the SDP
    /// answer or the HTTP context), described by GetStreamConfig (SDP offer or MIME type), then
    /// played, stopped and closed.
    /// </summary>
    public interface IWebStreamSource
    {
        /// <summary>False once closed or when no frame has come for a while.</summary>
        bool IsAlive { get; }

        ICameraStream Camera { get; }

        bool Initialize(object param);

        byte[] GetStreamConfig();

        bool Play();

        bool Stop();

        void Close();
    }

    /// <summary>A live camera stream for a browser.</summary>
    public interface IWebLiveSource : IWebStreamSource
    {
    }

    /// <summary>A camera's recordings played for a browser.</summary>
    public interface IWebPlaybackSource : IWebStreamSource
    {
        IPlaybackStream PlaybackStream { get; }

        double Speed { get; set; }

        bool Pause();

        /// <summary>Goes to the time, keeping the playing direction.</summary>
        bool Initialize(DateTime time);
    }
}
