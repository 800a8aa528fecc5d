using MediatR;
using WebServer.Application.DTO;

namespace WebServer.Application.Queries.Requests.Users;

/// <summary>
/// UserId is the caller, not the user to look up.
/// </summary>
public record GetLoggedWebUsersRequest(long UserId) : IRequest<List<WebUserDto>>;
