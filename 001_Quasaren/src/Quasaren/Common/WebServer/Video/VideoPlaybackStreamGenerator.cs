/*
 * Builds recorded-video playback sources for the generic stream registry, wrapping a server
 * playback source in an RTC or MSE adapter, and sets each source's start time just before playback
 * begins.
 */
using Seldelor.Utilities.Logger;
using Quasaren.Common.Interfaces.Devices;
using WebServer.Infrastructure.Abstractions;
using WebServer.Video;

namespace Quasaren.Common.WebServer.Video;

internal class VideoPlaybackStreamGenerator(ILogger logger) : VideoStreamGenerator<IWebPlaybackSource>(logger), IVideoPlaybackStreamGenerator
{
    public IWebPlaybackSource GetPlaybackSource(Guid streamId)
    {
        return GetStreamSource(streamId) as IWebPlaybackSource;
    }


    public override bool Play(Guid streamId)
    {
        var src = GetPlaybackSource(streamId);
        if (src != null)
        {
            // Playback starts ten minutes before the current local time, so a Play at 14:30 begins
            // at 14:20; an unknown id skips this, and the base then returns false.
            src?.Initialize(DateTime.Now.AddMinutes(-10));
        }
        return base.Play(streamId);

    }


    protected override IWebPlaybackSource CreateStream(ILiveStream live, WebVideoType wvt)
    {
        if (live != null)
        {
            var guid = Guid.NewGuid();
            // This Guid only names the server playback source; the registry key is a separate Guid
            // assigned by the base CreateStream.
            var ps = Root.QuasarenServer.CreatePlaybackSource(live, guid.ToString());

            IWebPlaybackSource wpb = null;
            switch (wvt)
            {
                case WebVideoType.RTC:
                    wpb = new RTC_PlaybackStream(ps);
                    break;
                case WebVideoType.MSE:
                    wpb = new MSE_PlaybackStream(ps);
                    break;
            }

            return wpb;
        }
        return null;

    }


    public override void Destroy(Guid streamId)
    {
        base.Destroy(streamId);
    }
}
