/*
 * Registers every web server application service with its infrastructure implementation in the
 * dependency container, each as a singleton, so one instance serves all requests for the
 * container's lifetime.
 */
using Microsoft.Extensions.DependencyInjection;
using WebServer.Application.Abstractions;
using WebServer.Infrastructure.Devices;
using WebServer.Infrastructure.Groups;
using WebServer.Infrastructure.Logs;
using WebServer.Infrastructure.Users;

namespace WebServer.Infrastructure
{
    public static class Extensions
    {
        /// <summary>
        /// Returns the same collection to allow chaining; resolving AuthService, VideoLiveService
        /// and VideoPlaybackService also needs their constructor dependencies (session manager,
        /// configuration provider, live and playback stream generators) registered in the
        /// container.
        /// </summary>
        public static IServiceCollection AddWebServerInfrastructure(this IServiceCollection services)
        {
            services.AddSingleton<IUsersService, UsersService>();
            services.AddSingleton<ILogsService, LogsService>();
            services.AddSingleton<IAuthService, AuthService>();
            services.AddSingleton<IVideoChannelService, VideoChannelService>();
            services.AddSingleton<IVideoLiveService, VideoLiveService>();
            services.AddSingleton<IVideoPlaybackService, VideoPlaybackService>();
            services.AddSingleton<IVideoViewsService, VideoViewsService>();
            services.AddSingleton<ISnapshotsService, SnapshotsService>();
            services.AddSingleton<IServerInformationsService, ServerInformationsService>();
            services.AddSingleton<IGroupsService, GroupsService>();
            services.AddSingleton<IDevicesService,DevicesService>();
            return services;
        }
    }
}
