using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.WebServer.Abstractions;

namespace Quasaren.Common.WebServer
{
    /// <summary>
    /// The web server as a start module: opening it runs the IWebServer registered in
    /// Root.ServiceLocator, closing it stops that server.
    /// </summary>
    public class WebServerModule : IInit
    {
        public IWebServer Server { get; private set; }

        public void OpenInit(ICmd cmd)
        {
            Server = Root.ServiceLocator?.GetService<IWebServer>();
            if (Server == null)
            {
                cmd?.AddText("The web server runs as its own program here (WebServer.Host)", WarningsCode.OK, this);
                return;
            }
            Server.Run();
            cmd?.AddText("Web server starting", WarningsCode.OK, this);
        }

        public void CloseInit(ICmd cmd)
        {
            Server?.Stop().Wait();
            cmd?.AddText("Web server stopped", WarningsCode.OK, this);
        }
    }
}
