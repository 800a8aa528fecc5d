using MediatR;
using WebServer.Application.DTO;

namespace WebServer.Application.Queries.Requests.Users;

/// <summary>
/// Photo bytes for one user.
/// </summary>
public record GetUserPhotoRequest(long UserId) : IRequest<byte[]>;
