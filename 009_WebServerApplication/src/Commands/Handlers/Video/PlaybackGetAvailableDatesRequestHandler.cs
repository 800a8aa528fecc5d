/*
 * Answers PlaybackGetAvailableDatesRequest with the days that have recordings for a stream,
 * fetched from the playback service and turned into strings for the response.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;
using WebServer.Application.DTO;

namespace WebServer.Application.Commands.Handlers.Video;

public class PlaybackGetAvailableDatesRequestHandler : IRequestHandler<PlaybackGetAvailableDatesRequest, List<string>>
{
    private readonly IVideoPlaybackService _videoPlaybackService;

    public PlaybackGetAvailableDatesRequestHandler(IVideoPlaybackService videoPlaybackService)
    {
        _videoPlaybackService = videoPlaybackService;
    }

    public async Task<List<string>> Handle(PlaybackGetAvailableDatesRequest request, CancellationToken cancellationToken)
    {
        var dates = await _videoPlaybackService.GetAvailableRecordingDates(request.StreamId, request.OperatorId);
        // Each DateTime becomes a year-month-day string with the time of day dropped; order and
        // any repeated days are kept as the service returned them.
        return dates.Select(d => d.ToString("yyyy-MM-dd")).ToList();
    }
}
