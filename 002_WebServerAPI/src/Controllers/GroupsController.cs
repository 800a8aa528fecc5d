/*
 * Serves GET api/Groups/{groupId} to authenticated callers, passing the group id and the caller's
 * user id from the JWT to MediatR, which returns the group's rights.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebServer.API.Extensions;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.Groups;

namespace WebServer.API.Controllers
{
    [ApiController]
    [Authorize]
    [Route("api/[controller]")]
    public class GroupsController : ControllerBase
    {
        private readonly IMediator _mediator;

        public GroupsController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Rights of a user group.
        /// </summary>
        [HttpGet("{groupId}")]
        public async Task<GroupDto> Get(long groupId)
        {
            // User.Id() is 0 when the token has no numeric NameIdentifier claim.
            return await _mediator.Send(new GetGroupRequest(groupId, User.Id()));
        }
    }
}
