/*
 * Query for a user's devices, answered with a sequence of DeviceDto.
 */
using WebServer.Application.DTO;
using MediatR;

namespace WebServer.Application.Queries.Requests.Devices;

public record GetDevicesRequest(long UserId) : IRequest<IEnumerable<DeviceDto>>;
