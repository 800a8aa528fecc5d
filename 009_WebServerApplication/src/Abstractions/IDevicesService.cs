/*
 * Lists a user's devices and runs a named, parameterised command on an object for that user,
 * returning a bool.
 */
using WebServer.Application.DTO;

namespace WebServer.Application.Abstractions;

public interface IDevicesService
{
    Task<IEnumerable<DeviceDto>> GetDevices(long userId);
    Task<bool> ExectuteCommand(long userId, long appObjectId, string commandName, Dictionary<string, object> commandParams);
}
