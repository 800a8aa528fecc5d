namespace Quasaren.Common.WebServer.Models;

/// <summary>
/// The web server's listening settings, passed with IWebServerSettings.ServerSettingChanged.
/// </summary>
public class WebServerSettings
{
    public int ApiPort { get; set; }
    public bool UseHttps { get; set; }
}
