/*
 * MediatR handler for GetLoggedWebUsersRequest that passes the request's UserId to
 * IUsersService.GetLoggedWebUsers. It returns that service's list of web sessions directly,
 * without awaiting or filtering it.
 */
using WebServer.Application.Abstractions;
using MediatR;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.Users;

namespace WebServer.Application.Queries.Handlers.Users;

public class GetLoggedWebUsersRequestHandler : IRequestHandler<GetLoggedWebUsersRequest, List<WebUserDto>>
{
    private readonly IUsersService _usersService;

    public GetLoggedWebUsersRequestHandler(IUsersService usersService)
    {
        _usersService = usersService;
    }

    public Task<List<WebUserDto>> Handle(GetLoggedWebUsersRequest request, CancellationToken cancellationToken)
    {
        return _usersService.GetLoggedWebUsers(request.UserId);
    }
}
