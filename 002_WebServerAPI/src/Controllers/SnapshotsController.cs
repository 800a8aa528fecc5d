/*
 * Authorized GET api/Snapshots, hidden from the API explorer, returns one snapshot for a stream.
 * It reads a long streamId and an ImageSizeQuasarenAC size from the query and sends them, with the
 * caller's id, as a GetSnapshotsRequest through MediatR. When the request gives no size,
 * IMGSZ_100_75 is used.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Quasaren.VssCommon.Enums;
using WebServer.API.Extensions;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.Snapshots;

namespace WebServer.API.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class SnapshotsController : ControllerBase
    {
        private readonly IMediator _mediator;

        public SnapshotsController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Get snapshot from stream 
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Success</response>
        /// <response code="403">Access denied</response>
        /// <response code="405">Method not alowed</response>
        /// <response code="500">Server error</response>
        [Authorize]
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status403Forbidden)]
        [ProducesResponseType(StatusCodes.Status405MethodNotAllowed)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<SnapshotDto> Get([FromQuery] long streamId, ImageSizeQuasarenAC imageSize = ImageSizeQuasarenAC.IMGSZ_100_75)
        {
            // The stream id here is a long, unlike the int or Guid ids of the stream controllers;
            // status 200 is set after the handler returns.
            var result = await _mediator.Send(new GetSnapshotsRequest(User.Id(), streamId, imageSize));
            Response.StatusCode = 200;
            return result;
        }
    }
}
