/*
 * MessagePack-serializable stream info, keyed by property name, with the channel, a preview flag
 * and SDP in Base64.
 */
using MessagePack;

namespace WebServer.Application.DTO;

[MessagePackObject(true)]
public class VideoStreamDto
{
    public long ChannelId { get; set; }
    public bool IsPreview { get; set; }
    public string? SdpBase64 { get; set; }
}
