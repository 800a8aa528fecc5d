/*
 * Checks that the timeline-segments request, sent through MediatR, turns per-second record states
 * into minute-wide segments. The playback service is replaced by a stub that returns a fixed
 * recording range. Send builds a new service collection on every call. It registers the stub and
 * the handlers found in the request's assembly, then sends the request for one fixed day. Mark
 * sets the state of a single second in an hour.
 */
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Quasaren.Common.Base.Recorder;
using Quasaren.Common.Base.Time;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;
using WebServer.Application.DTO;
using WebServer.Video;
using Xunit;

namespace WebServer.Tests.Application;

public class TimelineSegmentsTests
{
    /// <summary>
    /// Any arguments return the given range. Every other member throws NotSupportedException, so
    /// the handler under test can only use GetRecRange without failing.
    /// </summary>
    private class FixedRangePlayback(RecRange range) : IVideoPlaybackService
    {
        public Task<RecRange> GetRecRange(Guid streamId, DateTime startDate, DateTime endDate, long operatorId) => Task.FromResult(range);
        public Task<bool> SetTime(Guid streamId, DateTime time, long operatorId) => throw new NotSupportedException();
        public Task<bool> PauseStream(Guid streamId, long operatorId) => throw new NotSupportedException();
        public Task<bool> SetSpeed(Guid streamId, double speed, long operatorId) => throw new NotSupportedException();
        public Task<List<DateTime>> GetAvailableRecordingDates(Guid streamId, long operatorId) => throw new NotSupportedException();
        public Task<bool> ResumeStream(Guid streamId, long operatorId) => throw new NotSupportedException();
        public Task<VideoLiveDescDto> OpenStream(VideoStreamDto streamDto, WebVideoType streamType, long operatorId, object param) => throw new NotSupportedException();
        public Task<bool> CloseStream(Guid videoId) => throw new NotSupportedException();
        public Task<bool> PlayStream(Guid videoId, object param) => throw new NotSupportedException();
        public Task<StreamParametersDto> GetStreamParameters(long channelId, bool isPreview, long operatorId) => throw new NotSupportedException();
    }

    private static Task<List<TimelineSegmentDto>> Send(RecRange range)
    {
        var services = new ServiceCollection();
        services.AddSingleton<IVideoPlaybackService>(new FixedRangePlayback(range));
        // Scanning the request's assembly registers its handler; without it MediatR finds no
        // handler for the request and Send fails.
        services.AddMediatR(c => c.RegisterServicesFromAssembly(typeof(PlaybackGetTimelineSegmentsRequest).Assembly));
        var mediator = services.BuildServiceProvider().GetRequiredService<IMediator>();
        var day = new DateTime(2026, 1, 5);
        // The stream id, dates and operator id only reach the stub, which ignores them and returns
        // the range.
        return mediator.Send(new PlaybackGetTimelineSegmentsRequest(Guid.NewGuid(), day, day.AddDays(1), 1));
    }

    private static void Mark(RecHour hour, int minute, int second, RecordState state) => hour.Minute[minute].Seconds[second].State = state;

    [Fact]
    public async Task Recorded_minutes_merge_across_hours_and_split_on_gaps_and_state_changes()
    {
        // The hour is built from 10:37:12, but the expected start of 10:58:00 shows minute indices
        // count from the top of the hour.
        var h10 = new RecHour(new DateTime(2026, 1, 5, 10, 37, 12));
        var h11 = new RecHour(new DateTime(2026, 1, 5, 11, 0, 0));
        Mark(h10, 58, 30, RecordState.Recorded);
        Mark(h10, 59, 0, RecordState.Recorded);
        Mark(h11, 0, 59, RecordState.Recorded);
        // minute 11:01 unrecorded: gap; 11:02 recorded with motion: new segment
        Mark(h11, 2, 1, RecordState.Recorded | RecordState.Motion);
        // a second with flags but no recording bit does not count
        Mark(h11, 5, 0, RecordState.Motion);

        // The hours are given newest first, so the expected segment order shows the handler sorts
        // them by time before merging.
        var segments = await Send(new RecRange { Hours = { h11, h10 } });

        // Minutes 10:58, 10:59 and 11:00 each have a recorded second, so they merge across the
        // hour into one segment. The unrecorded 11:01 ends it, and 11:05, which has Motion without
        // Recorded, adds nothing.
        Assert.Equal(2, segments.Count);
        Assert.Equal(new DateTime(2026, 1, 5, 10, 58, 0), segments[0].Start);
        // A segment ends at the last second of its last minute, so 11:00 gives 11:00:59 and not
        // the marked second.
        Assert.Equal(new DateTime(2026, 1, 5, 11, 0, 59), segments[0].End);
        Assert.Equal(1, segments[0].States);
        Assert.Equal(new DateTime(2026, 1, 5, 11, 2, 0), segments[1].Start);
        Assert.Equal(new DateTime(2026, 1, 5, 11, 2, 59), segments[1].End);
        // The second segment carries the combined flags of its seconds, so its States differs from
        // the first segment's 1.
        Assert.Equal(3, segments[1].States);
    }

    [Fact]
    public async Task Empty_range_gives_no_segments()
    {
        // A range with no hours gives an empty list, not null.
        Assert.Empty(await Send(new RecRange()));
    }
}
