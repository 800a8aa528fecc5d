using Quasaren.Common.Base.LogSystem;

namespace Quasaren.Common.WebServer.Abstractions;

/// <summary>
/// Per-group settings the web server applies to a user's session.
/// </summary>
public interface IGroupConfigurationProvider
{
    /// <summary>
    /// The current-log filter of the user's group (which entries its "logs" channel shows), or
    /// null when the group has none (or the user is unknown).
    /// </summary>
    LogFilter GetGroupCurrentLogFilter(string userName);
}
