/*
 * Concrete IVideoChannel that holds a channel's id and name plus flags for recordings, PTZ and
 * playback availability.
 */
using WebServer.Application.Abstractions;

namespace WebServer.Application.DTO;

public class VideoChannelDto : IVideoChannel
{
    public string? Name { get; set; }

    public long Id { get; set; }
    public bool HasRecordings { get; set; }
    public bool PtzAvailable { get; set; }
    public bool PlaybackAvailable { get; set; }
}
