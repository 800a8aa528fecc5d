namespace Quasaren.Common.WebServer.Abstractions.Sessions;

/// <summary>
/// Web client sessions by token: created on a client's first request, updated by each request,
/// removed at logout or when idle longer than the session timeout. A removed token stays
/// expired.
/// </summary>
public interface IWebAppSessionManager
{
    /// <summary>Raised with the sessions removed by logout or expiry.</summary>
    event EventHandler<IEnumerable<IWebClientSession>> SessionsRemoved;

    IEnumerable<IWebClientSession> GetSessions();

    /// <summary>The live session of the token, or null.</summary>
    IWebClientSession GetSession(string token);

    int Count { get; }

    IWebClientSession CreateSession(string token, string userName, string ip, int port, string userAgent);

    /// <summary>Marks the session active now; false when the token has no live session.</summary>
    bool UpdateSession(string token);

    void RemoveSession(string token);

    /// <summary>True for a token whose session was removed (logout or expiry).</summary>
    bool IsExpired(string token);

    /// <summary>Removes the sessions idle longer than the timeout.</summary>
    void RemoveExpiredSessions();
}
