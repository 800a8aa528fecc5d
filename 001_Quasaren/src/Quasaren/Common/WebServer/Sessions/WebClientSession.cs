using Quasaren.Common.WebServer.Abstractions.Sessions;

namespace Quasaren.Common.WebServer.Sessions;

public class WebClientSession : IWebClientSession
{
    public long Id { get; set; }
    public string Token { get; set; }
    public string UserName { get; set; }
    public string Ip { get; set; }
    public int Port { get; set; }
    public string OS { get; set; }
    public string UserAgent { get; set; }
    public DateTime LastActivity { get; set; }

    /// <summary>The operating system named in a browser's user agent (first part in brackets).</summary>
    public static string GetOS(string userAgent)
    {
        if (string.IsNullOrEmpty(userAgent))
            return "";
        int start = userAgent.IndexOf('(');
        int end = start < 0 ? -1 : userAgent.IndexOf(')', start);
        if (end < 0)
            return "";
        return userAgent.Substring(start + 1, end - start - 1).Split(';')[0].Trim();
    }
}
