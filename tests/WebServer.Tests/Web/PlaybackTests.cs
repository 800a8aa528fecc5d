/*
 * Exercises the playback controller against a WebStack, with recordings written as H.264 segment
 * files plus an index. Each test opens an MSE stream on the camera and checks the stream's
 * available dates and its timeline. The first test then plays the stream into a second
 * controller's in-memory response body and waits for fragmented MP4 boxes. While it plays, it
 * drives seek, pause, a refused seek, a speed change and closing through the first controller. The
 * second test shows that recordings in the camera's record folder are found after the device
 * configuration is saved and loaded again.
 */
using System.Text;
using Microsoft.AspNetCore.Mvc;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.FileSystem.Recorder;
using WebServer.API.Controllers;
using WebServer.Application.DTO;
using WebServer.Infrastructure.Abstractions;
using WebServer.Video;
using Xunit;

namespace WebServer.Tests.Web
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which matters because they share global
    /// root services and library data.
    /// </summary>
    [Collection("Library data")]
    public class PlaybackTests
    {
        [Fact]
        public async Task MsePlaybackOfARecordingWithDatesTimelineSeekPauseAndResume()
        {
            using var stack = new WebStack();
            var now = DateTime.Now;
            // The two starts are nine minutes apart, so the timeline check below sees two
            // different minutes.
            var early = Record(stack, now.AddMinutes(-10).AddSeconds(-1));
            var late = Record(stack, now.AddMinutes(-1).AddSeconds(-1));
            stack.Device.RunAllCameras();
            var open = stack.Controller<PlaybackStreamController>();

            // The description carries a base64 MIME string here, asserted to begin with video/mp4
            // and an avc1 codec.
            var desc = await open.CreateLiveStream(WebVideoType.MSE, new VideoStreamDto { ChannelId = stack.Camera.QuasarenId });
            Assert.StartsWith("video/mp4; codecs=\"avc1.42C01E", Encoding.UTF8.GetString(Convert.FromBase64String(desc.SdpBase64)));
            // The source is read directly so the test can check the player state and speed without
            // going through the controller.
            var source = stack.Service<IVideoPlaybackStreamGenerator>().GetPlaybackSource(desc.VideoId);

            var dates = (List<string>)((OkObjectResult)await open.GetAvailableDates(desc.VideoId)).Value;
            // Distinct yields one date when both starts fall on the same day, and two when the ten
            // minutes cross midnight.
            Assert.Equal(new[] { early.Start, late.Start }.Select(d => d.ToString("yyyy-MM-dd")).Distinct(), dates);
            // The window from fifteen minutes back to now covers both segments.
            var timeline = (List<TimelineSegmentDto>)((OkObjectResult)await open.GetTimelineSegments(desc.VideoId, now.AddMinutes(-15), now)).Value;
            // Starts are compared after truncation, so a segment starting at 12:49:58.3 matches
            // 12:49:00.
            Assert.Equal(new[] { Minute(early.Start), Minute(late.Start) }, timeline.Select(t => Minute(t.Start)));

            // Playback goes through a separate controller so its own context and MemoryStream
            // collect the output, while the commands go through the first one.
            var play = stack.Controller<PlaybackStreamController>();
            using var aborted = new CancellationTokenSource();
            // Cancelling this token further down is what ends the unawaited playing task.
            play.HttpContext.RequestAborted = aborted.Token;
            var body = (MemoryStream)play.Response.Body;
            var playing = play.PlayLiveStreamMSE(desc.VideoId);
            // The pause gives the play call time to start before Resume is sent.
            await Task.Delay(300);
            Assert.True(Ok(await open.Resume(desc.VideoId)));
            // Polls up to 100 times, 50 ms apart (about five seconds), until the body holds at
            // least two moof fragments.
            for (int i = 0; i < 100 && LiveStreamTests.Mp4Boxes(body).Count(b => b == "moof") < 2; i++)
                await Task.Delay(50);
            Assert.Equal(PlayState.Playing, source.PlaybackStream.Player.State);

            // Half a second into the later segment lies inside a recording, so the seek is
            // accepted and playback keeps running.
            Assert.True(Ok(await open.SetTime(desc.VideoId, late.Start.AddMilliseconds(500))));
            Assert.Equal(PlayState.Playing, source.PlaybackStream.Player.State);
            Assert.True(Ok(await open.Pause(desc.VideoId)));
            Assert.Equal(PlayState.Paused, source.PlaybackStream.Player.State);
            // An hour ahead lies past every recording, so the seek returns false.
            Assert.False(Ok(await open.SetTime(desc.VideoId, now.AddHours(1))));
            // The speed is accepted while paused and is stored on the source.
            Assert.True(Ok(await open.SetSpeed(desc.VideoId, 2)));
            Assert.Equal(2, source.Speed);
            aborted.Cancel();

            // Awaiting the play task ensures nothing is still writing before the body is parsed.
            await playing;
            // The stream must open with the init boxes ftyp and moov, followed by the first
            // fragment's moof and mdat.
            Assert.Equal(new[] { "ftyp", "moov", "moof", "mdat" }, LiveStreamTests.Mp4Boxes(body).Take(4));
            Assert.True(Ok(await open.CloseStream(desc.VideoId)));
            Assert.Null(stack.Service<IVideoPlaybackStreamGenerator>().GetPlaybackSource(desc.VideoId));
        }

        [Fact]
        public async Task CameraLoadedWithItsRecordFolderKnowsTheRecordingsThere()
        {
            using var stack = new WebStack();
            var now = DateTime.Now;
            var folder = Path.Combine(stack.Folder, "saved");
            // One chunk at 10:00 yesterday and one at the whole minute two minutes back, so there
            // are two dates and the starts compare exactly without truncation.
            var chunks = new[] { DateTime.Today.AddDays(-1).AddHours(10), Minute(now.AddMinutes(-2)) }
                .Select(t => new RecordSegment { Start = t, End = t.AddSeconds(2), Frames = 50, Codec = VideoCodecType.H264, FileName = t.Ticks + ".h264" }).ToList();
            Directory.CreateDirectory(folder);
            chunks.ForEach(c => File.WriteAllBytes(Path.Combine(folder, c.FileName), Quasaren.Tests.H264Sample.Frames(50, 5)));
            // The files and index go to a separate folder, not the recorder root used by the first
            // test.
            Recorder.WriteIndex(folder, chunks);
            stack.Camera.RecordFolder = folder;
            // Saving and reloading the devices round-trips the RecordFolder setting, so the chunks
            // are then found through it.
            Assert.True(Quasaren.Save.Configuration.SaveDevices());
            Assert.True(Quasaren.Save.Configuration.LoadDevices(null));
            var open = stack.Controller<PlaybackStreamController>();

            var desc = await open.CreateLiveStream(WebVideoType.MSE, new VideoStreamDto { ChannelId = stack.Camera.QuasarenId });
            var dates = (List<string>)((OkObjectResult)await open.GetAvailableDates(desc.VideoId)).Value;
            Assert.Equal(chunks.Select(c => c.Start.ToString("yyyy-MM-dd")).Distinct(), dates);
            // The window starts at midnight yesterday, so both chunks lie inside it.
            var timeline = (List<TimelineSegmentDto>)((OkObjectResult)await open.GetTimelineSegments(desc.VideoId, chunks[0].Start.Date, now)).Value;
            Assert.Equal(chunks.Select(c => c.Start), timeline.Select(t => t.Start));
        }

        /// <summary>
        /// Commands answer with an OkObjectResult holding a bool, and the casts throw on any other
        /// result, failing the test.
        /// </summary>
        private static bool Ok(IActionResult result) => (bool)((OkObjectResult)result).Value;

        /// <summary>
        /// Seconds and sub-seconds are dropped, e.g. 12:49:58.3 becomes 12:49:00.
        /// </summary>
        private static DateTime Minute(DateTime t) => new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);

        /// <summary>Two seconds of the camera's recording from the time: 50 frames, a key frame every 5.</summary>
        private static RecordSegment Record(WebStack stack, DateTime start)
        {
            var recorder = (Recorder)stack.Camera.Record;
            // The root is set only when empty, so repeated calls on the same stack share one
            // folder.
            recorder.RootFolder ??= Path.Combine(stack.Folder, "rec");
            Directory.CreateDirectory(recorder.RootFolder);
            var segment = new RecordSegment { Start = start, End = start.AddSeconds(2), Frames = 50, Codec = VideoCodecType.H264, FileName = start.Ticks + ".h264" };
            File.WriteAllBytes(Path.Combine(recorder.RootFolder, segment.FileName), Quasaren.Tests.H264Sample.Frames(50, 5));
            // The index is rewritten with the recorder's known segments plus the new one, so an
            // earlier segment is kept.
            Recorder.WriteIndex(recorder.RootFolder, recorder.Segments.Append(segment));
            // The folder is reopened with the updated index.
            recorder.Open(recorder.RootFolder);
            return segment;
        }
    }
}
