/*
 * Endpoints under api/PlaybackStream, hidden from the API explorer, follow the live controller's
 * open, play, info and close actions and add playback control: SetTime, Pause, Resume, SetSpeed,
 * available dates and timeline segments. Each action builds a Playback…Request from its query or
 * body values and the caller's id from User.Id(), sends it through the inherited mediator and
 * returns the result. Unlike the live controller, every IActionResult action here wraps the
 * handler's result in 200 OK, so a false or null outcome shows up in the body rather than as 400.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebServer.API.Extensions;
using WebServer.Application.Commands.Requests.Video;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.Logs;
using WebServer.Infrastructure;
using WebServer.Video;

namespace WebServer.API.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class PlaybackStreamController(IMediator mediator) : VideoStreamController(mediator)
    {
        [Authorize]
        [HttpPost("Open")]
        public async Task<VideoLiveDescDto> CreateLiveStream([FromQuery] WebVideoType transport, VideoStreamDto streamDto)
        {
            // Takes the same body and transport as the live Open but builds a playback request.
            var query = new PlaybackOpenStreamRequest(streamDto, User.Id(), transport);
            var result = await _mediator.Send(query);

            return result;
        }

        /// <summary>
        /// Start playback.
        /// </summary>
        /// <param name="streamId"></param>
        [Authorize]
        [HttpPost("Play")]
        public async Task<IActionResult> PlayLiveStream([FromQuery] Guid streamId, VideoLiveDescDto streamDto)
        {
            // Unlike the live Play, the stream id comes from the query; only the SDP is taken from
            // the body, decoded from base64.
            var result = await _mediator.Send(new PlaybackPlayStreamRequest(streamId, streamDto.SdpBase64.Base64ToString(), User.Id()));
            return Ok(result);
        }

        /// <summary>
        /// Play playback video MSE
        /// </summary>
        /// <param name="streamId"></param>
        [HttpGet("Play")]
        public async Task<IActionResult> PlayLiveStreamMSE([FromQuery] Guid streamId)
        {
            // Set before sending for the same reason as in the live MSE action: the handler gets
            // HttpContext, and headers are fixed once the body starts.
            Response.ContentType = "video/mp4";
            var result = await _mediator.Send(new PlaybackPlayStreamRequest(streamId, null, User.Id(), HttpContext));

            return Ok(result);
        }


        /// <summary>
        /// Retrieve stream parameters
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="isPreview">True for preview</param>
        [HttpGet("GetInfo")]
        public async Task<IActionResult> GetStreamParameters([FromQuery] int streamId, [FromQuery] bool isPreview)
        {
            // Takes an int stream id, as the live GetInfo does; isPreview is passed to the handler
            // unchanged.
            var result = await _mediator.Send(new PlaybackGetStreamInfoRequest(streamId, isPreview, User.Id()));
            return Ok(result);
        }


        /// <summary>
        /// Set time
        /// </summary>
        [Authorize]
        [HttpPost("SetTime")]
        public async Task<IActionResult> SetTime([FromQuery] Guid streamId, [FromQuery] DateTime time)
        {
            // The default model binder reads time from the query string, and no range or kind
            // check happens here.
            var result = await _mediator.Send(new PlaybackSetTimeRequest(streamId, time, User.Id()));
            return Ok(result);
        }

        /// <summary>
        /// Pause playback
        /// </summary>
        [Authorize]
        [HttpPost("Pause")]
        public async Task<IActionResult> Pause([FromQuery] Guid streamId)
        {
            // Pause and Resume send only the stream id and caller id; the stream's state lives
            // behind the handler.
            var result = await _mediator.Send(new PlaybackPauseStreamRequest(streamId, User.Id()));
            return Ok(result);
        }

        /// <summary>
        /// Set speed
        /// </summary>
        [Authorize]
        [HttpPost("SetSpeed")]
        public async Task<IActionResult> SetSpeed([FromQuery] Guid streamId, [FromQuery] double speed)
        {
            // speed goes to the handler as given; no bound is applied here.
            var result = await _mediator.Send(new PlaybackSetSpeedRequest(streamId, speed, User.Id()));
            return Ok(result);
        }

        /// <summary>
        /// Get available dates for datepicker
        /// </summary>
        /// <param name="streamId"></param>
        [Authorize]
        [HttpGet("GetAvailableDates")]
        public async Task<IActionResult> GetAvailableDates([FromQuery] Guid streamId)
        {
            // Dates are looked up per stream id, not per channel.
            var result = await _mediator.Send(new PlaybackGetAvailableDatesRequest(streamId, User.Id()));
            return Ok(result);
        }

        /// <summary>
        /// Resume streaming
        /// </summary>
        /// <returns>ok == true</returns>
        [Authorize]
        [HttpPost("Resume")]
        public async Task<IActionResult> Resume([FromQuery] Guid streamId)
        {
            var result = await _mediator.Send(new PlaybackResumeStreamRequest(streamId, User.Id()));
            return Ok(result);
        }

        /// <summary>
        /// Get records timeline segments
        /// </summary>
        /// <param name="streamId"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [Authorize]
        [HttpGet("TimelineSegments")]
        public async Task<IActionResult> GetTimelineSegments([FromQuery] Guid streamId, [FromQuery] DateTime startDate, [FromQuery] DateTime endDate)
        {
            // startDate and endDate are forwarded unchanged; their order is not checked here.
            var result = await _mediator.Send(new PlaybackGetTimelineSegmentsRequest(streamId, startDate, endDate, User.Id()));
            return Ok(result);
        }

        /// <summary>
        /// Close the stream.
        /// </summary>
        [Authorize]
        [HttpPost("Close")]
        public async Task<IActionResult> CloseStream([FromQuery] Guid streamId)
        {
            // Closing goes through the playback handler, not the live one, even for the same Guid
            // format.
            var result = await _mediator.Send(new PlaybackCloseStreamRequest(streamId, User.Id()));
            return Ok(result);
        }
    }
}
