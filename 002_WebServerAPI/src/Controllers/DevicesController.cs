using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebServer.API.Extensions;
using WebServer.Application.Commands.Requests.Devices;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.Devices;

namespace WebServer.API.Controllers
{
    [ApiController]
    [Authorize]
    [Route("api/[controller]")]
    public class DevicesController : ControllerBase
    {
        private readonly IMediator _mediator;

        public DevicesController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Devices the user may see, with their camera channels.
        /// </summary>
        [HttpGet]
        public async Task<IEnumerable<DeviceDto>> Get()
        {
            return await _mediator.Send(new GetDevicesRequest(User.Id()));
        }

        /// <summary>
        /// Command to a camera: ptzmove (X, Y, Z), ptzstop, ptzfunction (Function, Value).
        /// </summary>
        [HttpPost("{id}/Command/{commandName}")]
        public async Task<bool> ExecuteCommand(long id, string commandName, [FromBody] Dictionary<string, object> commandParams)
        {
            return await _mediator.Send(new ExecuteCommandRequest(User.Id(), id, commandName, commandParams ?? new()));
        }
    }
}
