using Microsoft.Extensions.DependencyInjection;
using Quasaren.Common.WebServer.Video;
using WebServer.Infrastructure.Abstractions;

namespace Quasaren.Common.WebServer
{
    /// <summary>
    /// Registers the web video stream generators (live and playback) of this assembly.
    /// </summary>
    public class WebServerConfigurator
    {
        public IServiceCollection Configure(IServiceCollection services)
        {
            services.AddSingleton<IVideoLiveStreamGenerator, VideoLiveStreamGenerator>();
            services.AddSingleton<IVideoPlaybackStreamGenerator, VideoPlaybackStreamGenerator>();
            return services;
        }
    }
}
