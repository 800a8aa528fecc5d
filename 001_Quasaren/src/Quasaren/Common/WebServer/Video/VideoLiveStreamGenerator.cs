/*
 * Builds live web video sources for the generic stream registry: the base class resolves and
 * authorizes the camera stream, then calls CreateStream here, which wraps a server-created live
 * source in an RTC or MSE adapter chosen by video type.
 */
using Seldelor.Utilities.Logger;
using Quasaren.Common.Interfaces.Devices;
using WebServer.Infrastructure.Abstractions;
using WebServer.Video;

namespace Quasaren.Common.WebServer.Video;

internal class VideoLiveStreamGenerator(ILogger logger) : VideoStreamGenerator<IWebLiveSource>(logger), IVideoLiveStreamGenerator
{

    public IWebLiveSource GetLiveSource(Guid streamId)
    {
        return GetStreamSource(streamId) as IWebLiveSource;
    }

    protected override IWebLiveSource CreateStream(ILiveStream live, WebVideoType wvt)
    {
        if (live != null)
        {
            var ls = Root.QuasarenServer.CreateLiveSource(live, true);
            
            var guid = Guid.NewGuid();
            IWebLiveSource wlv = null;
            // Any video type other than RTC or MSE falls through and yields null.
            switch (wvt)
            {
                case WebVideoType.RTC:
                    wlv = new RTC_LiveStream(ls);
                    break;
                case WebVideoType.MSE:
                    wlv = new MSE_LiveStream(ls);
                    break;
            }

            return wlv;

        }
        return null;
    }
}
