using System.Collections.Concurrent;
using Quasaren.Common.WebServer.Abstractions;
using Quasaren.Common.WebServer.Abstractions.Sessions;

namespace Quasaren.Common.WebServer.Sessions;

/// <summary>
/// Keeps the web sessions in memory; a timer removes the ones idle longer than
/// IWebServerSettings.SessionTimeout minutes.
/// </summary>
public class WebAppSessionManager : IWebAppSessionManager, IDisposable
{
    private readonly ConcurrentDictionary<string, WebClientSession> _sessions = new();
    private readonly ConcurrentDictionary<string, DateTime> _expired = new();
    private readonly IWebServerSettings _settings;
    private readonly Timer _timer;
    private long _lastId;

    public event EventHandler<IEnumerable<IWebClientSession>> SessionsRemoved;

    public WebAppSessionManager(IWebServerSettings settings)
    {
        _settings = settings;
        _timer = new Timer(_ => RemoveExpiredSessions(), null, TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1));
    }

    public int Count => _sessions.Count;

    public IEnumerable<IWebClientSession> GetSessions() => _sessions.Values.ToList();

    public IWebClientSession GetSession(string token)
    {
        return token != null && _sessions.TryGetValue(token, out var session) ? session : null;
    }

    public IWebClientSession CreateSession(string token, string userName, string ip, int port, string userAgent)
    {
        var session = new WebClientSession
        {
            Id = Interlocked.Increment(ref _lastId),
            Token = token,
            UserName = userName,
            Ip = ip,
            Port = port,
            UserAgent = userAgent,
            OS = WebClientSession.GetOS(userAgent),
            LastActivity = DateTime.Now
        };
        return _sessions.GetOrAdd(token, session);
    }

    public bool UpdateSession(string token)
    {
        if (token == null || !_sessions.TryGetValue(token, out var session))
            return false;
        session.LastActivity = DateTime.Now;
        return true;
    }

    public void RemoveSession(string token)
    {
        Remove(new[] { token });
    }

    public bool IsExpired(string token) => token != null && _expired.ContainsKey(token);

    public void RemoveExpiredSessions()
    {
        var limit = DateTime.Now.AddMinutes(-_settings.SessionTimeout);
        Remove(_sessions.Values.Where(s => s.LastActivity < limit).Select(s => s.Token).ToList());
    }

    private void Remove(IEnumerable<string> tokens)
    {
        var removed = new List<IWebClientSession>();
        foreach (var token in tokens)
        {
            if (token != null && _sessions.TryRemove(token, out var session))
            {
                _expired[token] = DateTime.Now;
                removed.Add(session);
            }
        }
        if (removed.Count > 0)
            SessionsRemoved?.Invoke(this, removed);
    }

    public void Dispose() => _timer.Dispose();
}
