using Microsoft.Extensions.DependencyInjection;
using Quasaren.Common.WebServer;
using Quasaren.Common.WebServer.Abstractions;
using Quasaren.Common.WebServer.Abstractions.Sessions;
using Quasaren.Common.WebServer.Sessions;

namespace WebServer.Common.API
{
    public static class WebServiceCommon
    {
        /// <summary>
        /// Registers the services every web server of the product shares: the web session manager
        /// and the group configuration.
        /// </summary>
        public static IServiceCollection AddCommmonVssServices(IServiceCollection services)
        {
            services.AddSingleton<IWebAppSessionManager, WebAppSessionManager>();
            services.AddSingleton<IGroupConfigurationProvider, GroupConfigurationProvider>();
            return services;
        }
    }
}
