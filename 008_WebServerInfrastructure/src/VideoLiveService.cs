/*
 * Live-video service with no members of its own: all open, play, close and parameter logic comes
 * from VideoService, driven by the injected live stream generator.
 */
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.Users;
using Quasaren.Common.WebServer.Abstractions;
using Quasaren.Devices;
using WebServer.Application.Abstractions;
using WebServer.Infrastructure.Abstractions;
using WebServer.Video;

namespace WebServer.Infrastructure
{
    public class VideoLiveService : VideoService, IVideoLiveService, IVideoService
    {
        public VideoLiveService(IVideoLiveStreamGenerator videoStreamer) : base(videoStreamer)
        {
            
        }

        
    }
}
