/*
 * MediatR handler for GetServerInformationsRequest, which names MediatR.IRequestHandler in full
 * because the file has no MediatR using. It reads nothing from the request and returns the task
 * from IServerInformationsService.GetServerInformations as is.
 */
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.ServerInformations;

namespace WebServer.Application.Queries.Handlers.ServerInformations;

public class GetServerInformationsHandler
    : MediatR.IRequestHandler<GetServerInformationsRequest, ServerInformationsDto>
{
    private readonly IServerInformationsService _serverInformationsService;

    public GetServerInformationsHandler(IServerInformationsService serverInformationsService)
    {
        _serverInformationsService = serverInformationsService;
    }

    public Task<ServerInformationsDto> Handle(GetServerInformationsRequest request, CancellationToken cancellationToken)
    {
        return _serverInformationsService.GetServerInformations();
    }
}
