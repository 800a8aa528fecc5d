/*
 * Extends the base stream contract with playback controls for a stream keyed by Guid: seeking,
 * pausing, resuming, speed, available recording dates and the recording range between two dates,
 * each taking the operator id.
 */
using Quasaren.Common.Base.Recorder;

namespace WebServer.Application.Abstractions;

public interface IVideoPlaybackService : IVideoService
{
    Task<bool> SetTime(Guid streamId, DateTime time, long operatorId);
    Task<bool> PauseStream(Guid streamId, long operatorId);
    Task<bool> SetSpeed(Guid streamId, double speed, long operatorId);
    Task<List<DateTime>> GetAvailableRecordingDates(Guid streamId, long operatorId);
    Task<bool> ResumeStream(Guid streamId, long operatorId);
    Task<RecRange> GetRecRange(Guid streamId, DateTime startDate, DateTime endDate, long operatorId);
}
