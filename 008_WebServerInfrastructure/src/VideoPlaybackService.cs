/*
 * Controls recorded-video playback streams on top of the shared VideoService lifecycle. Each
 * operation looks up the playback source by the stream GUID that OpenStream returned, and each
 * runs on the thread pool through Task.Run. When no source matches the GUID, the operation returns
 * false, an empty list or a default RecRange instead of throwing.
 */
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Base.Recorder;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.Users;
using Quasaren.Common.WebServer.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using WebServer.Infrastructure.Abstractions;
using WebServer.Video;

namespace WebServer.Infrastructure
{
    public class VideoPlaybackService : VideoService, IVideoPlaybackService, IVideoService
    {
        public VideoPlaybackService(IVideoPlaybackStreamGenerator videoStreamer) : base(videoStreamer)
        {
            
        }

        /// <summary>
        /// The constructor accepts only an IVideoPlaybackStreamGenerator, so this cast of the base
        /// generator returns that same injected object.
        /// </summary>
        protected IVideoPlaybackStreamGenerator PlaybackStreamGenerator
        {
            get
            {
                return StreamGenerator as IVideoPlaybackStreamGenerator;
            }
        }

        public Task<bool> PauseStream(Guid streamId, long operatorId)
        {
            return Task.Run(() =>
            {
                return PlaybackStreamGenerator.GetPlaybackSource(streamId)?.Pause() ?? false;
            });
        }

        /// <summary>
        /// The speed is assigned as given; true only confirms that the source was found.
        /// </summary>
        public Task<bool> SetSpeed(Guid streamId, double speed, long operatorId)
        {
            return Task.Run(() =>
            {
                var playbackSource = PlaybackStreamGenerator.GetPlaybackSource(streamId);
                if (playbackSource != null)
                {
                    playbackSource.Speed = speed;
                    return true;
                }
                return false;
            });
        }

        /// <summary>
        /// Passes the requested time to the source's Initialize and returns its result, or false
        /// for an unknown stream.
        /// </summary>
        public Task<bool> SetTime(Guid streamId, DateTime time, long operatorId)
        {
            return Task.Run(() =>
            {
                var playbackSource = PlaybackStreamGenerator.GetPlaybackSource(streamId);
                return playbackSource?.Initialize(time) ?? false;
            });
        }

        public Task<List<DateTime>> GetAvailableRecordingDates(Guid streamId, long operatorId)
        {
            return Task.Run(() =>
            {
                var playbackSource = PlaybackStreamGenerator.GetPlaybackSource(streamId);

                if (playbackSource != null)
                {
                    return playbackSource.PlaybackStream.Reader.GetAvailableDays();
                }
                return new List<DateTime>();
            });
        }

        /// <summary>
        /// Resuming goes through the player's PlayForward, not through the source itself, and
        /// returns that call's result.
        /// </summary>
        public Task<bool> ResumeStream(Guid streamId, long operatorId)
        {
            return Task.Run(() =>
            {
                var playbackSource = PlaybackStreamGenerator.GetPlaybackSource(streamId);

                if (playbackSource != null)
                {
                    return playbackSource.PlaybackStream.Player.PlayForward();
                }
                return false;
            });
        }

        /// <summary>
        /// The date window is passed straight to the recording reader, which also supplies the
        /// available days above.
        /// </summary>
        public Task<RecRange> GetRecRange(Guid streamId, DateTime startDate, DateTime endDate, long operatorId)
        {
            return Task.Run(() =>
            {
                var playbackSource = PlaybackStreamGenerator.GetPlaybackSource(streamId);
                if (playbackSource != null)
                {
                    return playbackSource.PlaybackStream.Reader.GetRecordDetails(startDate, endDate);
                }
                return new RecRange();
            });
        }
    }
}
