/*
 * A device with its id, name and camera streams, where Channels starts as an empty list, not null.
 */
namespace WebServer.Application.DTO;

public class DeviceDto
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public List<CameraStreamDto> Channels { get; set; } = new ();
}
