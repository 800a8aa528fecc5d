/*
 * Three nullable integers that describe an audio format: sample rate, channel count and bit depth.
 */
namespace WebServer.Application.DTO;

public class AudioParamsDto
{
    public int? SampleRate { get; set; }

    public int? Channels { get; set; }

    public int? Bits { get; set; }

}
