/*
 * Serves device listing and PTZ commands for a user given by id, resolving that user through the
 * global root's user manager on every call. Both public methods first require the user's owner
 * group to have devices enabled. ExectuteCommand then adds PTZ checks, looks up the camera and
 * dispatches on the command name to the camera channel. A denied permission raises
 * NoAuthorizationException, while a missing camera, an unrecognised command or any exception
 * during dispatch yields false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Quasaren.Common;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.Users;
using Quasaren.Devices;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;
using WebServer.Infrastructure.Devices.Converters;
using static Quasaren.Common.Root;

namespace WebServer.Infrastructure.Devices;

internal class DevicesService: IDevicesService
{
    public Task<bool> ExectuteCommand(long userId, long appObjectId, string commandName,
        Dictionary<string, object> commandParams)
    {
        // A passing CheckPermissions also means the user and its owner group exist, which the
        // dereferences below depend on.
        if (!this.CheckPermissions(userId))
        {
            throw new NoAuthorizationException();
        }

        var user = BaseQuasarenRoot?.UserManager?.GetUser((int)userId);
        bool result = user.OwnerGroup.PtzActive;

        if (!result)
        {
            throw new NoAuthorizationException();
        }
        
        // A missing camera returns false rather than throwing, so the result looks the same as a
        // failed command.
        var camera = BaseQuasarenRoot?.Devices?.GetCameraList()?.Where((d) => d.QuasarenId == appObjectId).FirstOrDefault();

        if (camera == null)
        {
            return Task.FromResult(false);
        }

        // The camera must pass both the per-camera full PTZ permission and the general object
        // authorization; either one alone is not enough.
        if (!user.OwnerGroup.PTZ_FullAccessPermision(camera.QuasarenId))
        {
            throw new NoAuthorizationException();
        }

        if (!user.OwnerGroup.IsAuthorizedObject(camera))
        {
            throw new NoAuthorizationException();
        }

        try
        {
            if (camera is CameraChannel cameraChannel)
            {
                if (commandName == "ptzmove")
                {
                    // Each axis is read from a JsonElement. An absent key, a value that is not a
                    // JsonElement, or a number outside Int32 such as 1.5 gives 0. A non-numeric
                    // element makes TryGetInt32 throw, and the catch turns that into false.
                    return Task.FromResult(cameraChannel.PtzMove(
                        (commandParams.TryGetValue("X", out var x) && x is JsonElement xElem && xElem.TryGetInt32(out var xVal)) ? xVal : 0,
                        (commandParams.TryGetValue("Y", out var y) && y is JsonElement yElem && yElem.TryGetInt32(out var yVal)) ? yVal : 0,
                        (commandParams.TryGetValue("Z", out var z) && z is JsonElement zElem && zElem.TryGetInt32(out var zVal)) ? zVal : 0,
                        user?.Name));
                }
                else if (commandName == "ptzstop")
                {
                    return Task.FromResult(cameraChannel.PtzStop(user?.Name));
                }
                else if (commandName == "ptzfunction")
                {
                    // Function is parsed case-insensitively into PTZcameraFunction. When it is
                    // absent or not a JSON string, the empty string reaches Enum.Parse, which
                    // throws, so the call returns false.
                    return Task.FromResult(cameraChannel.PtzFunction(
                        (Quasaren.Common.Enums.PTZ.PTZcameraFunction)Enum.Parse(
                            typeof(Quasaren.Common.Enums.PTZ.PTZcameraFunction),
                            commandParams.TryGetValue("Function", out var function) &&
                            function is JsonElement functionElem &&
                            functionElem.ValueKind == JsonValueKind.String
                                ? functionElem.GetString()
                                : "",
                            true),
                        (commandParams.TryGetValue("Value", out var value) && value is JsonElement valueElem &&
                         valueElem.TryGetInt32(out var valueVal))
                            ? valueVal
                            : 0, user?.Name));
                }
            }
        }
        catch (Exception)
        {
            return Task.FromResult(false);
        }

        // Reached when the camera is not a CameraChannel or the command name matches none of the
        // three.
        return Task.FromResult(false);
    }
    public Task<IEnumerable<DeviceDto>> GetDevices(long userId)
    {
        if (!CheckPermissions(userId)) throw new NoAuthorizationException();

        var devices = new List<DeviceDto>();
        var user = BaseQuasarenRoot?.UserManager?.GetUser((int)userId);
        // Only devices the user's group authorizes are listed, and the converter then filters
        // their channels again camera by camera.
        foreach (var device in BaseQuasarenRoot.Devices.Devices.Where(d => user.OwnerGroup.IsAuthorizedObject(d)))
        {
            devices.Add(DeviceToDeviceDtoConverter.Convert(device, user));
        }

        return Task.FromResult(devices.AsEnumerable());
    }

    private bool CheckPermissions(long userId)
    {
        var user = BaseQuasarenRoot?.UserManager?.GetUser((int)userId);
        var group = user?.OwnerGroup;
        return group is { DevicesActive: true };
    }
}
