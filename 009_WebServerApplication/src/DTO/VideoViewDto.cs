/*
 * Concrete IVideoView: a named view with an id, a division id and an optional list of channels.
 */
using WebServer.Application.Abstractions;

namespace WebServer.Application.DTO;

public class VideoViewDto : IVideoView
{
    public string? Name { get; set; }

    public long Id { get; set; }

    public long DivisionID { get; set; }

    public List<VideoChannelDto>? Channels { get; set; }
}
