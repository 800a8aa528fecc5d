namespace Quasaren.Common.WebServer.Abstractions.Sessions;

/// <summary>
/// One client of the web server, known by the token it sends.
/// </summary>
public interface IWebClientSession
{
    long Id { get; }
    string Token { get; }
    string UserName { get; }
    string Ip { get; }
    int Port { get; }
    string OS { get; }
    string UserAgent { get; }
    DateTime LastActivity { get; }
}
