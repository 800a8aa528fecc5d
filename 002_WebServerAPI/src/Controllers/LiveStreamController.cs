/*
 * Live video endpoints under api/LiveStream, hidden from the API explorer. Each action packs its
 * query and body values, plus the caller's id from User.Id(), into a Live…Request and sends it
 * through the mediator inherited from VideoStreamController. Open returns a VideoLiveDescDto. POST
 * Play sends SDP text decoded from such a DTO, while GET Play passes HttpContext and no SDP and
 * declares a video/mp4 response. Play and GetInfo turn a false or null result into 400 Bad
 * Request, and Close returns whatever the handler gives inside 200.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using WebServer.Application.Commands.Requests.Video;
using WebServer.Application.DTO;
using WebServer.API.Extensions;
using WebServer.Video;
using Swashbuckle.AspNetCore.Annotations;
using Microsoft.AspNetCore.Authorization;
using WebServer.Infrastructure;

namespace WebServer.API.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class LiveStreamController(IMediator mediator) : VideoStreamController(mediator)
    {
        [Authorize]
        [HttpPost("Open")]
        public async Task<VideoLiveDescDto> CreateLiveStream([FromQuery] WebVideoType transport, VideoStreamDto streamDto)
        {            
            var query = new LiveOpenStreamRequest(streamDto, User.Id(), transport);
            var result = await _mediator.Send(query);
            return result;
        }

        /// <summary>
        /// Start live stream
        /// </summary>
        /// <param name="streamId"></param>
        /// <returns>ok == true</returns>
        [Authorize]
        [HttpPost("Play")]
        public async Task<IActionResult> PlayLiveStream([FromQuery] Guid streamId, VideoLiveDescDto streamDto)
        {
            // The stream id comes from the body's VideoId and the SDP from its SdpBase64, which is
            // decoded from base64 before sending; no HttpContext is passed here.
            var result = await _mediator.Send(new LivePlayStreamRequest(streamDto.VideoId, streamDto.SdpBase64.Base64ToString(), User.Id()));

            if (result)
            {
                return Ok();
            }
            else
            {
                return BadRequest();
            }
        }

        /// <summary>
        /// Play video MSE
        /// </summary>
        /// <param name="streamId"></param>
        [HttpGet("Play")]
        public async Task<IActionResult> PlayLiveStreamMSE([FromQuery] Guid streamId)
        {
            // Set before the request is sent because the handler receives HttpContext, and
            // response headers can no longer change once the body has started.
            Response.ContentType = "video/mp4";
            var result = await _mediator.Send(new LivePlayStreamRequest(streamId, null, User.Id(), HttpContext));

            if (result)
            {
                return Ok();
            }
            else
            {
                return BadRequest();
            }
        }


        /// <summary>
        /// Retrieve stream parameters
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="isPreview">True if user has selected not current stream but preview</param>
        [HttpGet("GetInfo")]
        public async Task<IActionResult> GetStreamParameters([FromQuery] int streamId, [FromQuery] bool isPreview)
        {
            // Here the stream id is an int, whereas Play and Close take a Guid.
            var result = await _mediator.Send(new LiveGetStreamInfoRequest(streamId, isPreview, User.Id()));

            if (result != null)
            {
                return Ok(result);
            }
            else
            {
                return BadRequest();
            }
        }

        /// <summary>
        /// Close the stream.
        /// </summary>
        [Authorize]
        [HttpPost("Close")]
        public async Task<IActionResult> CloseStream([FromQuery] Guid streamId)
        {
            // The handler's result goes back inside 200 whatever its value.
            var result = await _mediator.Send(new LiveCloseStreamRequest(streamId, User.Id()));
            return Ok(result);
        }
    }
}
