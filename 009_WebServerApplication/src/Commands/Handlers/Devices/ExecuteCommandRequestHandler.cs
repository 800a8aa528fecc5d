/*
 * Handles ExecuteCommandRequest by forwarding the user id, the object id, the command name taken
 * from OrderName and the parameter dictionary to the devices service, then returns its bool.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Devices;

namespace WebServer.Application.Commands.Handlers.Devices;

public record ExecuteCommandRequestHandler : IRequestHandler<ExecuteCommandRequest, bool>
{
    private readonly IDevicesService _service;

    public ExecuteCommandRequestHandler(IDevicesService service)
    {
        _service = service;
    }

    public Task<bool> Handle(ExecuteCommandRequest request, CancellationToken cancellationToken)
    {
        return _service.ExectuteCommand(request.userId, request.id, request.OrderName, request.commandParams);
    }
}
