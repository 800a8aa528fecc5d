using Quasaren.Common.WebServer.Abstractions;

namespace Quasaren.Net.ApplicationServers.Common
{
    /// <summary>
    /// The web server's certificate provider; HTTPS takes the certificate file named in the web
    /// server settings.
    /// </summary>
    public class SSLCertificateProvider : ICertificateProvider
    {
    }
}
