namespace Quasaren.Common.WebServer.Abstractions;

/// <summary>
/// Settings of the server that issues the web server's certificates. The web server keeps it;
/// nothing in this build reads a member of it.
/// </summary>
public interface ICertificateServerSettings
{
}
