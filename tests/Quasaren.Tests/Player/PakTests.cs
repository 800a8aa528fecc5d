/*
 * Checks PAKstream against archives built by PlayerData.Pak: damaged headers, camera discovery
 * when the archive has no camera list, and an archive channel that reads its index from an
 * unpacked folder and its chunk from the archive. Each test works in its own DataFolder, in the
 * collection shared with the other tests that use the library data folder.
 */
using System;
using System.IO;
using System.Linq;
using Quasaren.Common.Devices;
using Quasaren.Devices.PlayerDev;
using Quasaren.FileSystem.Recorder;
using Quasaren.QuasarenPlayer;
using Quasaren.QuasarenPlayer.Exceptions;
using Quasaren.Tests.Library;
using Xunit;

namespace Quasaren.Tests.Player
{
    [Collection("Library data folder")]
    public class PakTests
    {
        private static readonly DateTime Start = new DateTime(2026, 3, 4, 10, 0, 0);

        [Theory]
        [InlineData("cut")]
        [InlineData("outside")]
        public void ABadHeaderIsRefused(string fault)
        {
            using var data = new DataFolder();
            Directory.CreateDirectory(data.Path);
            string pak = Path.Combine(data.Path, "bad.PAK");
            PlayerData.Pak(pak, PlayerData.PakCamera("cam1", Start));
            byte[] bytes = File.ReadAllBytes(pak);
            // The header takes 12 bytes (mark, version, count) and each entry starts with a 4-byte
            // name length, so keeping 20 bytes cuts the first entry inside its name.
            if (fault == "cut")
                File.WriteAllBytes(pak, bytes.Take(20).ToArray());
            // Dropping the last byte leaves the list intact, but the last file's offset plus
            // length now reaches one byte past the end.
            if (fault == "outside")
                File.WriteAllBytes(pak, bytes.Take(bytes.Length - 1).ToArray());

            using var stream = new PAKstream(pak, FileMode.Open, FileAccess.Read);
            Assert.Throws<PAKFileHeaderException>(() => stream.GetPAKDetails());
        }

        [Fact]
        public void WithoutACameraListEachFolderWithIndexFilesIsACamera()
        {
            using var data = new DataFolder();
            Directory.CreateDirectory(data.Path);
            string pak = Path.Combine(data.Path, "export.PAK");
            // Two cameras and no cameraList.nconfig, so the camera list must come from the
            // folders.
            PlayerData.Pak(pak, PlayerData.PakCamera("cam1", Start).Concat(PlayerData.PakCamera("cam2", Start)).ToList());

            using var stream = new PAKstream(pak, FileMode.Open, FileAccess.Read);
            stream.GetPAKDetails();
            var cameras = stream.RestoreCameraListFromFiles().Channels;

            Assert.Equal(new[] { "cam1", "cam2" }, cameras.Select(c => c.Name));
            // Names and folders come from the archived paths, in archive order.
            Assert.Equal(new[] { @"C:\rec\cam1", @"C:\rec\cam2" }, cameras.Select(c => c.Folder));
        }

        [Fact]
        public void AnArchiveChannelStartsAtItsIndexAndPlaysItsChunkFromTheArchive()
        {
            using var data = new DataFolder();
            string tmp = Path.Combine(data.Path, "TMP", "C_#rec#cam1");
            Directory.CreateDirectory(Path.Combine(tmp, "index"));
            string pak = Path.Combine(data.Path, "export.PAK");
            PlayerData.Pak(pak, PlayerData.PakCamera("cam1", Start));
            using (var stream = new PAKstream(pak, FileMode.Open, FileAccess.Read))
            {
                stream.GetPAKDetails();
                // fileList[0] is the index file, the first entry PakCamera writes; only this file
                // is unpacked here.
                stream.GetFile(stream.fileList[0], Path.Combine(tmp, "index", "rec.nbase"));
            }

            var channel = new PlayerChannelPAK(new PlayerDevice(), 666, pak, @"C:\rec\cam1");
            var recorder = (Recorder)channel.Record;
            recorder.Dbm.RootFolder = tmp;
            recorder.Dbm.Open();
            recorder.Open(@"C:\rec\cam1");

            Assert.Equal(Start, recorder.Dbm.GetDateOfRecordingBegin(tmp, recorder.RecordFrom, recorder.RecordTo));
            Assert.True(((IPlaybackStream)channel).Player.Initialize(Start.AddMilliseconds(500)));
            Assert.True(channel.GetLastVideoKeyFrame().IsFullFrame);
            // The test never unpacked the chunk, so this file shows the channel extracted it from
            // the archive while playing.
            Assert.True(File.Exists(Path.Combine(tmp, "chunk.h264")));
        }
    }
}
