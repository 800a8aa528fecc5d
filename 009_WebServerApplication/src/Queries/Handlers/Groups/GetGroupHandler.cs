/*
 * MediatR handler for GetGroupRequest that forwards both ids to IGroupsService.GetGroup, with the
 * group id first and the asking user's id second, and returns the service task as is.
 */
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using MediatR;
using WebServer.Application.Queries.Requests.Groups;

namespace WebServer.Application.Queries.Handlers.Groups;

public class GetGroupHandler  : IRequestHandler<GetGroupRequest, GroupDto>
{
    private readonly IGroupsService _groupsService;
    
    public GetGroupHandler(IGroupsService groupsService)
    {
        _groupsService = groupsService;
    }
    
    public Task<GroupDto> Handle(GetGroupRequest request, CancellationToken cancellationToken)
    {
        return _groupsService.GetGroup(request.GroupId, request.UserId);
    }
}
