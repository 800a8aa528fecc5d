using MediatR;
using WebServer.Application.DTO;

namespace WebServer.Application.Queries.Requests.ServerInformations;

/// <summary>
/// Takes no parameters; one instance is as good as another.
/// </summary>
public record GetServerInformationsRequest() : IRequest<ServerInformationsDto>;
