/*
 * Authorized GET api/VideoViews, hidden from the API explorer and named GetVideoviews. It sends
 * the caller's id and the includeDefaultView flag as a GetVideoViewsRequest and returns the
 * handler's list, whose type allows null.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebServer.API.Extensions;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.VideoViews;

namespace WebServer.API.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class VideoViewsController : ControllerBase
    {
        private readonly IMediator _mediator;

        public VideoViewsController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Get video view
        /// </summary>
        [Authorize]
        [HttpGet(Name = "GetVideoviews")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status403Forbidden)]
        [ProducesResponseType(StatusCodes.Status405MethodNotAllowed)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<List<VideoViewDto>?> Get([FromQuery] bool includeDefaultView = false)
        {
            // When the query omits includeDefaultView, false is sent, so the request asks without
            // the default view.
            var result = await _mediator.Send(new GetVideoViewsRequest(User.Id(), includeDefaultView));
            Response.StatusCode = 200;
            return result;
        }
    }
}
