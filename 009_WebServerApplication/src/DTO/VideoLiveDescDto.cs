/*
 * Live stream description that adds a video Guid to the fields of VideoStreamDto.
 */
using MessagePack;

namespace WebServer.Application.DTO;

[MessagePackObject(true)]
public class VideoLiveDescDto : VideoStreamDto
{
    public Guid VideoId { get; set; }
}
