/*
 * Exposes a single read-only secret string to web server components.
 */
namespace Quasaren.Common.WebServer.Abstractions;

public interface IWebConfigurationProvider
{
    string Secret { get; }
}
