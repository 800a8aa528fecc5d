/*
 * Authorized GET api/VideoChannels, hidden from the API explorer and named GetVideoChannels for
 * link generation. It sends the caller's id as a GetVideoChannelsRequest and returns the handler's
 * list, whose type allows null.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebServer.API.Extensions;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.VideoChannels;

namespace WebServer.API.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class VideoChannelsController : ControllerBase
    {
        /// <summary>
        /// Injected mediator, used once per request to fetch the channel list.
        /// </summary>
        private readonly IMediator _mediator;

        public VideoChannelsController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Get video channels
        /// </summary>
        [Authorize]
        [HttpGet(Name = "GetVideoChannels")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status403Forbidden)]
        [ProducesResponseType(StatusCodes.Status405MethodNotAllowed)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<List<VideoChannelDto>?> Get()
        {
            var result = await _mediator.Send(new GetVideoChannelsRequest(User.Id()));
            // Set by hand because the list is returned directly rather than through an
            // IActionResult.
            Response.StatusCode = 200;
            return result;
        }
    }
}
