/*
 * Returns server information as a single DTO and takes no arguments.
 */
using WebServer.Application.DTO;

namespace WebServer.Application.Abstractions;

public interface IServerInformationsService
{
    Task<ServerInformationsDto> GetServerInformations();
}
