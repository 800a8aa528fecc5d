/*
 * Minimal shape of a video view: a name and a numeric id.
 */
namespace WebServer.Application.Abstractions;

public interface IVideoView
{
    public string Name { get; set; }
    public long Id { get; set; }
}
