/*
 * Opens recording folders written by PlayerData with Recorder and checks which chunks the index
 * subfolder yields.
 */
using System;
using System.IO;
using Quasaren.FileSystem.Recorder;
using Quasaren.Tests.Library;
using Xunit;

namespace Quasaren.Tests.Player
{
    [Collection("Library data folder")]
    public class RecordingFolderTests
    {
        [Fact]
        public void TheIndexSubfolderGivesTheChunksWhoseFilesAreThere()
        {
            using var data = new DataFolder();
            var early = new DateTime(2026, 3, 4, 8, 0, 0);
            var late = new DateTime(2026, 3, 4, 9, 0, 0);
            // Chunks are written Late first, yet RecordFrom must be the earliest start and
            // RecordTo the end of the one-second Late chunk.
            string folder = PlayerData.RecordingFolder(Path.Combine(data.Path, "cam"), late, early);
            var recorder = new Recorder();

            Assert.True(recorder.Open(folder));
            Assert.Equal(early, recorder.RecordFrom);
            Assert.Equal(late.AddSeconds(1), recorder.RecordTo);

            // The early chunk's index line stays but its file is gone, so a fresh Recorder starts
            // at Late.
            File.Delete(Path.Combine(folder, early.ToString("yyyyMMdd_HHmmss") + ".h264"));
            var again = new Recorder();
            again.Open(folder);
            Assert.Equal(late, again.RecordFrom);
        }

        [Fact]
        public void AFolderWithoutIndexSubfolderHasNoRecordings()
        {
            using var data = new DataFolder();
            string folder = Path.Combine(data.Path, "cam");
            Directory.CreateDirectory(folder);
            // A plain file named index stands where the subfolder should be.
            File.WriteAllText(Path.Combine(folder, "index"), "");
            var recorder = new Recorder();

            Assert.False(recorder.Open(folder));
            Assert.False(recorder.HasRecords);
        }
    }
}
