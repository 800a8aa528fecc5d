/*
 * Runs an H.264 file through a file-player device whose channel recorder writes to the test
 * folder. It then stops both and reopens the recording from disk. The reopened recording is read
 * back through record details, available days and a playback channel. The recorder's root folder
 * must be set before Start, and the device is disconnected before the recorder stops.
 */
using Xunit;
using Quasaren.Common.Interfaces;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.Devices.PlayerDev;
using Quasaren.FileSystem.Recorder;

namespace WebServer.Tests.Library
{
    [Collection("Library data")]
    public class VideoSourceTests
    {
        [Fact]
        public void FileReaderGivesKeyFramesThatARecordingPlaysBack()
        {
            using var data = new LibraryData();
            string file = Path.Combine(data.Folder, "cam.h264");
            Directory.CreateDirectory(data.Folder);
            File.WriteAllBytes(file, Quasaren.Tests.H264Sample.Frames(20, 5));
            var device = new SFilePlayerDevice();
            var channel = (FilePlayerChannel)device.CreateFileChannel(file);
            // At 50 frames per second the 600 ms run gives about 30 frames; the test asks for at
            // least 10.
            channel.FrameRate = 50;
            device.AddFileChannel(channel);
            var recorder = (Recorder)channel.Record;
            recorder.RootFolder = Path.Combine(data.Folder, "rec");
            recorder.Start();

            device.RunAllCameras();
            var key = channel.LoadFreshVideoKeyFrame(3000);
            Thread.Sleep(600);
            // Disconnecting first stops frames arriving before the recorder is stopped.
            device.Disconnect();
            recorder.Stop();

            Assert.True(key.IsFullFrame && key.IsVideoFrame);
            // An Annex B start code followed by an SPS NAL header, so the key frame begins with
            // its parameter sets.
            Assert.Equal(new byte[] { 0, 0, 0, 1, 0x67 }, key.data.Take(5));
            Assert.True(channel.Stats.FramesCount >= 10);
            Assert.True(channel.HasRecords);
            Assert.True(Directory.Exists(Path.Combine(recorder.RootFolder, "index")));

            var reopened = new Recorder();
            Assert.True(reopened.Open(recorder.RootFolder));
            Assert.Equal(recorder.RecordFrom, reopened.RecordFrom);
            // The range is padded a minute on each side so the first recorded second falls inside
            // it.
            var range = reopened.GetRecordDetails(reopened.RecordFrom.AddMinutes(-1), reopened.RecordTo.AddMinutes(1));
            var second = reopened.RecordFrom;
            Assert.True(range.Hours.Single().Minute[second.Minute].Seconds[second.Second].GetRecordState().HasFlag(Quasaren.Common.Base.Time.RecordState.Recorded));
            Assert.Equal(new[] { second.Date }, reopened.GetAvailableDays());

            var playback = new PlayerChannel(new PlayerDevice(), 0) { Record = reopened };
            // A start 150 ms into the recording initializes paused on a key frame; a time an hour
            // past the end fails.
            Assert.True(playback.Player.Initialize(reopened.RecordFrom.AddMilliseconds(150)));
            Assert.Equal(PlayState.Paused, playback.Player.State);
            Assert.True(playback.GetLastVideoKeyFrame().IsFullFrame);
            Assert.False(playback.Player.Initialize(reopened.RecordTo.AddHours(1)));
        }
    }
}
