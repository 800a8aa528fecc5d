/*
 * Builds a DeviceDto for one user from a device, copying the device's id and name. It adds a
 * CameraStreamDto only for channels that are cameras and that the user's owner group authorizes.
 * All other channels are left out, so a device can come back with no channels.
 */
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Interfaces.Devices;
using WebServer.Application.DTO;

namespace WebServer.Infrastructure.Devices.Converters;

internal class DeviceToDeviceDtoConverter
{
    public static DeviceDto Convert(IDevice device, User user)
    {
        var dto = new DeviceDto()
        {
            Id = device.QuasarenId,
            Name = device.Name
        };
        
        for (int k = 0; k < device.Channels.Count; k++)
        {
            if (device.Channels[k] is Quasaren.Common.Interfaces.Devices.ICamera && user.OwnerGroup.IsAuthorizedObject(device.Channels[k] as Quasaren.Common.Interfaces.IQuasarenObject))
            {
                var cameraStream = new CameraStreamDto()
                {
                    Id = device.Channels[k].QuasarenId,
                    Name = device.Channels[k].Name
                };
                dto.Channels.Add(cameraStream);
            }
        }
        
        return dto;
    }
}
