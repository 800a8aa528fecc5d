using WebServer.Application.DTO;
using MediatR;

namespace WebServer.Application.Queries.Requests.Users;

/// <summary>
/// Single user lookup by id.
/// </summary>
public record GetUserRequest(long UserId) : IRequest<UserDto>;
