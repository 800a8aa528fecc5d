/*
 * Describes a video channel by name and id, with flags for recordings and PTZ availability.
 */
namespace WebServer.Application.Abstractions;

public interface IVideoChannel
{
    public string Name { get; set; }
    public long Id { get; set; }
    public bool HasRecordings { get; set; }
    public bool PtzAvailable { get; set; }
}
