/*
 * GET api/ServerInformations sends a parameterless GetServerInformationsRequest through MediatR
 * and returns the handler's ServerInformationsDto. Neither the class nor the action carries
 * Authorize, and no user id is taken from the request.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.ServerInformations;

namespace WebServer.API.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    public class ServerInformationsController : ControllerBase
    {
        /// <summary>
        /// Injected mediator; its one request here has no per-user input.
        /// </summary>
        private readonly IMediator _mediator;

        public ServerInformationsController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Get server informations
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Success</response>
        /// <response code="403">Access denied</response>
        /// <response code="405">Method not alowed</response>
        /// <response code="500">Server error</response>
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status403Forbidden)]
        [ProducesResponseType(StatusCodes.Status405MethodNotAllowed)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<ServerInformationsDto> Get()
        {
            var result = await _mediator.Send(new GetServerInformationsRequest());
            // Set by hand because the DTO is returned directly rather than wrapped in an
            // IActionResult.
            Response.StatusCode = 200;
            return result;
        }
    }
}
