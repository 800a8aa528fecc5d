/*
 * MediatR request that carries a stream's Guid and an operator id and is answered with a bool.
 */
using MediatR;

namespace WebServer.Application.Commands.Requests.Video;

public record LiveCloseStreamRequest(Guid Uuid, long OperatorId) : IRequest<bool>;
