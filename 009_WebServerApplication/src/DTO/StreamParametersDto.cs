/*
 * A stream's media description: audio and video presence flags, codec names, video resolution and
 * optional audio format details.
 */
namespace WebServer.Application.DTO;

public class StreamParametersDto
{
	public bool IsAudio { get; set; }

	public bool IsVideo { get; set; }

	public string? VideoCodec { get; set; }

	public string? VideoResolution { get; set; }

	public string? AudioCodec { get; set; }

	public AudioParamsDto? AudioParams { get; set; }
}
