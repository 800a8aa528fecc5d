using Licensing.Core;
using Microsoft.Extensions.DependencyInjection;
using Quasaren.Common;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Licenses;
using Quasaren.Common.ServiceLocator;
using Quasaren.Common.WebServer;
using Quasaren.Common.WebServer.Abstractions;
using Quasaren.Net.ApplicationServers.Common;
using ILogger = Seldelor.Utilities.Logger.ILogger;

namespace WebServer.Host
{
    /// <summary>
    /// What the server console's QuasarenLauncher does for the web server: the log system, the
    /// root object with the devices of the configuration folder, the QUASAREN server and the web
    /// server modules, and the service collection of its web block.
    /// </summary>
    public static class WebServerHost
    {
        public static void Compose(ILogger logger, ICmd cmd)
        {
            Root.ModeRun = ApplicationMode.ModeStandalone;
            Root.InitList.Clear();

            Root.LogSystemObject = new Quasaren.LogSystem.LogSystem_Engine.LogSystemMain();
            Root.InitList.Add(Root.LogSystemObject);
            Root.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot();
            Quasaren.Save.Configuration.LoadRecorderSchedules();
            if (!Quasaren.Save.Configuration.LoadDevices(cmd) && Root.RootObj == null)
                Root.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot("QUASAREN");
            Root.InitList.Add(Root.RootObj);

            var quasarenServer = new Quasaren.Net.QuasarenServer.QuasarenServer_Engine.QuasarenServer();
            Root.QuasarenServer = quasarenServer;
            Root.InitList.Add(quasarenServer);
            var webServerModule = new WebServerModule();
            Root.WebServer = webServerModule;
            Root.InitList.Add(webServerModule);

            IServiceCollection collection = new ServiceCollection();
            collection.AddSingleton<ILicensingManager, LicensingManager>();
            collection.AddSingleton(provider => Root.LogSystemObject);
            collection.AddSingleton<AppSettingsManager>();
            collection.AddSingleton<IWebConfigurationProvider, IWebConfigurationProvider>(p => p.GetRequiredService<AppSettingsManager>().Configuration);
            collection.AddSingleton<ICertificateServerSettings, TemporaryCertificateServerSettings>();
            collection.AddSingleton<WebServer.Common.Infrastructure.Abstractions.IPlaybackSourceProvider, WebServer.Common.Infrastructure.Abstractions.IPlaybackSourceProvider>(p => Root.QuasarenServer as WebServer.Common.Infrastructure.Abstractions.IPlaybackSourceProvider);
            collection.AddSingleton<WebServer.Common.Infrastructure.Abstractions.ILiveSourceProvider, WebServer.Common.Infrastructure.Abstractions.ILiveSourceProvider>(p => Root.QuasarenServer as WebServer.Common.Infrastructure.Abstractions.ILiveSourceProvider);
            new WebServerConfigurator().Configure(collection);
            WebServer.Common.API.WebServiceCommon.AddCommmonVssServices(collection);
            WebServer.Infrastructure.Extensions.AddWebServerInfrastructure(collection);
            collection.AddSingleton<ICertificateProvider, SSLCertificateProvider>();
            collection.AddSingleton<IWebServerSettings, IWebServerSettings>(p => p.GetRequiredService<AppSettingsManager>().Configuration);
            collection.AddSingleton<ILogger>(logger);
            collection.AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<WebServer.Application.DTO.DeviceDto>());
            collection.AddSingleton<IWebServer, WebServer.API.WebServer>();

            Root.ServiceLocator = new QuasarenServiceLocator(collection);
            Root.ApplicationSettingsManager = Root.ServiceLocator.GetService<AppSettingsManager>();
            Root.LicenseManager = Root.ServiceLocator.GetService<ILicensingManager>();
        }

        /// <summary>Opens the modules in order; the web application is held while the licence is not accepted.</summary>
        public static void Open(ICmd cmd)
        {
            foreach (IInit module in Root.InitList)
                module.OpenInit(cmd);
            if (!Root.ApplicationSettingsManager.Configuration.LicenseAccepted)
                cmd.AddText($"Web application not started: the licence is not accepted (LicenseAccepted in {TalraRo.Configuration.Storage.GetPath("AppSettings")})", WarningsCode.Warning, null);
        }

        /// <summary>Closes the modules from last to first.</summary>
        public static void Close(ICmd cmd)
        {
            for (int i = Root.InitList.Count - 1; i >= 0; i--)
                Root.InitList[i].CloseInit(cmd);
        }
    }
}
