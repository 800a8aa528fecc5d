namespace WebServer.Application.Abstractions;

/// <summary>
/// Stream control for live view; everything it does is shared with playback in IVideoService.
/// </summary>
public interface IVideoLiveService : IVideoService
{
}
