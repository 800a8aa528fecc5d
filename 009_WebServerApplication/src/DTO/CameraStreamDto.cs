/*
 * Id and optional name of one camera stream, listed in DeviceDto.Channels.
 */
namespace WebServer.Application.DTO;

public class CameraStreamDto
{
    public int Id { get; set; }

    public string? Name { get; set; }
}
