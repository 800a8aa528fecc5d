/*
 * Server details returned by GetServerInformationsHandler, holding just a version string.
 */
namespace WebServer.Application.DTO;

public class ServerInformationsDto
{
    public string? Version { get; set; }
}
