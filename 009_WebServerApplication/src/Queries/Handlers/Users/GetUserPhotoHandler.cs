/*
 * MediatR handler for GetUserPhotoRequest that passes UserId to IUsersService.GetUserPhoto and
 * returns the image bytes without checking or changing them.
 */
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using MediatR;
using WebServer.Application.Queries.Requests.Users;

namespace WebServer.Application.Queries.Handlers.Users;

public class GetUserPhotoHandler : IRequestHandler<GetUserPhotoRequest, byte[]>
{
    private readonly IUsersService _usersService;

    public GetUserPhotoHandler(IUsersService usersService)
    {
        _usersService = usersService;
    }

    public Task<byte[]> Handle(GetUserPhotoRequest request, CancellationToken cancellationToken)
    {
        return _usersService.GetUserPhoto(request.UserId);
    }
}
