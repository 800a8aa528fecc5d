/*
 * MediatR handler for GetUserRequest that forwards UserId to IUsersService.GetUser and returns the
 * service task as is. A missing user is handled by the service, not here.
 */
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using MediatR;
using WebServer.Application.Queries.Requests.Users;

namespace WebServer.Application.Queries.Handlers.Users;

public class GetUserHandler : IRequestHandler<GetUserRequest, UserDto>
{
    private readonly IUsersService _usersService;
    
    public GetUserHandler(IUsersService usersService)
    {
        _usersService = usersService;
    }

    public Task<UserDto> Handle(GetUserRequest request, CancellationToken cancellationToken)
    {
        return _usersService.GetUser(request.UserId);
    }
}
