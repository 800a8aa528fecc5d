/*
 * MediatR handler for GetDevicesRequest that passes the request's UserId to
 * IDevicesService.GetDevices. It returns that task without changes, so device filtering and any
 * errors come from the service.
 */
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using MediatR;
using WebServer.Application.Queries.Requests.Devices;

namespace WebServer.Application.Queries.Handlers.Devices;

public class GetDevicesHandler : IRequestHandler<GetDevicesRequest, IEnumerable<DeviceDto>>
{
    private readonly IDevicesService _devicesService;
    
    public GetDevicesHandler(IDevicesService devicesService)
    {
        _devicesService = devicesService;
    }
    
    public Task<IEnumerable<DeviceDto>> Handle(GetDevicesRequest request, CancellationToken cancellationToken)
    {
        return _devicesService.GetDevices(request.UserId);
    }
}
