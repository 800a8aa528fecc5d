using Quasaren.Common.WebServer.Abstractions;

namespace Quasaren.Net.ApplicationServers.Common
{
    /// <summary>
    /// Certificate server settings registered until a certificate server is configured; it
    /// carries no settings.
    /// </summary>
    public class TemporaryCertificateServerSettings : ICertificateServerSettings
    {
    }
}
