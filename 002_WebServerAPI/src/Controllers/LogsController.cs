/*
 * Authorized GET api/Logs binds a LogsRequestDto from the query string and sends it, with the
 * caller's id, as a GetLogsRequest through MediatR. It returns the handler's LogsResponseDto as
 * the body.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebServer.API.Extensions;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.Logs;

namespace WebServer.API.Controllers
{
    [ApiController]
    [Authorize]
    [Route("api/[controller]")]
    public class LogsController : ControllerBase
    {
        /// <summary>
        /// Injected mediator through which the logs request is sent.
        /// </summary>
        private readonly IMediator _mediator;

        public LogsController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Get logs
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Success</response>
        /// <response code="500">Server error</response>
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status403Forbidden)]
        [ProducesResponseType(StatusCodes.Status405MethodNotAllowed)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<LogsResponseDto> Get([FromQuery] LogsRequestDto request)
        {            
            var result = await _mediator.Send(new GetLogsRequest(User.Id(), request));
            // Set by hand because the action returns the DTO itself rather than an IActionResult,
            // so MVC serializes it as the body.
            Response.StatusCode = 200;
            return result;
        }
    }
}
