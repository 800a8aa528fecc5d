namespace Quasaren.Common.WebServer.Abstractions;

/// <summary>
/// Gives the web server its SSL certificate. The web server keeps it; HTTPS here uses
/// IWebServerSettings.CertificatePath, so nothing in this build reads a member of it.
/// </summary>
public interface ICertificateProvider
{
}
