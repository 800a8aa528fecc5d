/*
 * Abstract base for the live and playback stream controllers, holding the injected mediator in a
 * protected field both use.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace WebServer.API.Controllers
{
    public abstract class VideoStreamController : ControllerBase
    {
        protected readonly IMediator _mediator;

        public VideoStreamController(IMediator mediator)
        {
            _mediator = mediator;
        }
    }
}
