/*
 * User endpoints under api/Users. The class-level Authorize covers Me, Me/Photo and
 * GetActiveSessions, and each of these sends the caller's id from User.Id() through MediatR.
 * GetLoggedWebUsers opts out with AllowAnonymous and IgnoreSessionsCountLimit and checks identity
 * itself. It reads Basic auth credentials from the request, verifies them through the mediator,
 * finds the account by user name and then sends the same GetLoggedWebUsersRequest that
 * GetActiveSessions uses, so both return the session list for a single user id.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebServer.API.Attributes;
using WebServer.API.Extensions;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;
using WebServer.Application.Queries.Requests.Auth;
using WebServer.Application.Queries.Requests.Users;

namespace WebServer.API.Controllers
{
    [ApiController]
    [Authorize]
    [Route("api/[controller]")]
    public class UsersController : ControllerBase
    {
        private readonly IMediator _mediator;

        public UsersController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Get current(logged in) user info
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Success</response>
        /// <response code="400">Error during read user data.</response>
        /// <response code="403">Access denied.</response>
        /// <response code="404">User not found.</response>
        /// <response code="500">Server error.</response>
        [HttpGet("Me")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status403Forbidden)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status405MethodNotAllowed)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<UserDto> GetCurrentUser()
        {
            // The user is chosen only by the authenticated caller's id, so no other account can be
            // requested here.
            var result = await _mediator.Send(new GetUserRequest(User.Id()));
            Response.StatusCode = 200;
            return result;
        }

        /// <summary>
        /// Get current(logged in) user photo
        /// </summary>
        /// <response code="200">Success</response>
        /// <response code="400">Error during read user data.</response>
        /// <response code="403">Access denied.</response>
        /// <response code="500">Server error.</response>
        [HttpGet("Me/Photo")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status403Forbidden)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status405MethodNotAllowed)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<byte[]> GetCurrentUserPhoto()
        {
            // The photo is returned as a raw byte array rather than as a file result.
            var result = await _mediator.Send(new GetUserPhotoRequest(User.Id()));
            Response.StatusCode = 200;
            return result;
        }


        /// <summary>
        /// Get logged web users by user id
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Success</response>
        /// <response code="500">Server error.</response>
        [HttpGet("GetActiveSessions")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status403Forbidden)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status405MethodNotAllowed)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<List<WebUserDto>> GetActiveSessions()
        {
            // Token-authenticated variant, which lists sessions for the caller's own id.
            var result = await _mediator.Send(new GetLoggedWebUsersRequest(User.Id()));
            Response.StatusCode = 200;
            return result;
        }

        /// <summary>
        /// Get logged web users by credentials
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Success</response>
        /// <response code="500">Server error.</response>
        [IgnoreSessionsCountLimit]
        [AllowAnonymous]
        [HttpGet("GetLoggedWebUsers")]
        [SwaggerOperation(Summary = "Get logged web users", Description = "Use BaseAuth with TALRARO credentials (login and password)")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status403Forbidden)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status405MethodNotAllowed)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<List<WebUserDto>> GetLoggedWebUsers()
        {
            // With AllowAnonymous lifting the Authorize requirement, the Basic auth header is the
            // only identity this action uses.
            var credentials = HttpContext.ExtractBasicAuthCredentials();
            var verifyResult = await _mediator.Send(new VerifyCredentailsRequest(credentials));

            // A failed check throws CredentialsException instead of returning a status, so the
            // response code is set wherever that exception is handled.
            if(!verifyResult.IsAuthorized)
            {
                throw new CredentialsException();
            }

            // The header is parsed again; its UserName selects the account whose sessions are
            // listed.
            var credentialsDto = HttpContext.ExtractBasicAuthCredentials();

            // The lookup goes through the global root's UserManager by name rather than through
            // the mediator.
            var user = Quasaren.Common.Root.BaseQuasarenRoot?.UserManager?.GetUserByName(credentialsDto.UserName);
            
            // Sends the same request as GetActiveSessions, keyed by the looked-up account's ID.
            var result = await _mediator.Send(new GetLoggedWebUsersRequest(user.ID));
            Response.StatusCode = 200;

            return result;
        }
    }
}
