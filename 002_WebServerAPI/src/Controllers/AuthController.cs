using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebServer.API.Attributes;
using WebServer.Application.Commands.Requests.Auth;
using WebServer.Application.DTO;

namespace WebServer.API.Controllers
{
    /// <summary>
    /// Login gives the JWT the other actions need; logout ends the token's web session.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class AuthController : ControllerBase
    {
        private readonly IMediator _mediator;

        public AuthController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Login (user name and password); isWebClient marks the web application's own login.
        /// </summary>
        /// <response code="200">The JWT as a JSON string</response>
        /// <response code="401">Login or password are incorrect</response>
        [IsLogin]
        [AllowAnonymous]
        [HttpPost("Login")]
        public async Task<IActionResult> Login(AuthCredentialsDto credentials, [FromQuery] bool isWebClient = true)
        {
            var token = await _mediator.Send(new LoginRequest(credentials, isWebClient));
            return Content(token, "application/json");
        }

        /// <summary>
        /// Logout: the session of the caller's token is removed and the token no longer accepted.
        /// </summary>
        [IsLogout]
        [Authorize]
        [HttpPost("Logout")]
        public IActionResult Logout()
        {
            return Ok();
        }
    }
}
