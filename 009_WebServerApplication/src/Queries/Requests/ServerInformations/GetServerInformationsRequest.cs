/*
 * MediatR query with no parameters that returns a ServerInformationsDto.
 */
using WebServer.Application.DTO;
using MediatR;

namespace WebServer.Application.Queries.Requests.ServerInformations;

public record GetServerInformationsRequest() : IRequest<ServerInformationsDto>;
