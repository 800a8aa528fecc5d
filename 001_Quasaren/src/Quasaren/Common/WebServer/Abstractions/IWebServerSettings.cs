using Quasaren.Common.WebServer.Models;

namespace Quasaren.Common.WebServer.Abstractions;

/// <summary>
/// Settings the web server runs with.
/// </summary>
public interface IWebServerSettings
{
    int ApiPort { get; }
    bool UseHttps { get; }

    /// <summary>PFX certificate used when UseHttps is on, and its password.</summary>
    string CertificatePath { get; }
    string Password { get; }

    /// <summary>Minutes a web session may stay idle before it expires.</summary>
    int SessionTimeout { get; }

    /// <summary>STUN server offered to browsers and the address pinged to test the internet link.</summary>
    string StunServerUrl { get; }
    string PingAddress { get; }

    /// <summary>Raised with the new port and protocol when they change.</summary>
    event EventHandler<WebServerSettings> ServerSettingChanged;
}
