using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Quasaren.Common.Devices;
using Quasaren.Devices.PlayerDev;
using Quasaren.FileSystem.Recorder;
using Quasaren.QuasarenPlayer;
using Quasaren.QuasarenPlayer.Exceptions;
using Quasaren.Tests.Library;
using Seldelor.Utilities.Serializers;
using Xunit;

namespace Quasaren.Tests.Player
{
    [Collection("Library data folder")]
    public class PakTests
    {
        private static readonly DateTime Start = new DateTime(2026, 3, 4, 10, 0, 0);

        [Fact]
        public void FileListFilesAndCameraListReadBack()
        {
            using var data = new DataFolder();
            Directory.CreateDirectory(data.Path);
            string pak = Path.Combine(data.Path, "export.PAK");
            var files = PlayerData.PakCamera("cam1", Start);
            files.Add(new KeyValuePair<string, byte[]>("cameraList.nconfig", Encoding.UTF8.GetBytes(@"{""Channels"":[{""Name"":""Entrance"",""Folder"":""C:\\rec\\cam1""}]}")));
            PlayerData.Pak(pak, files);

            using var stream = new PAKstream(pak, FileMode.Open, FileAccess.Read);
            stream.GetPAKDetails();
            Assert.Equal(files.Select(f => f.Key), stream.fileList.Select(e => e.path));
            stream.GetFile(stream.fileList[stream.fileList.Count - 1], out MemoryStream list);
            var cameras = CameraPAKList.LoadFrom(list, SerializationMethod.Json);
            Assert.Equal(("Entrance", @"C:\rec\cam1"), (cameras.Channels.Single().Name, cameras.Channels.Single().Folder));
            string target = Path.Combine(data.Path, "chunk.h264");
            stream.GetFile(stream.fileList[2], target);
            Assert.Equal(files[2].Value, File.ReadAllBytes(target));
        }

        [Theory]
        [InlineData("mark")]
        [InlineData("cut")]
        [InlineData("outside")]
        public void ABadHeaderIsRefused(string fault)
        {
            using var data = new DataFolder();
            Directory.CreateDirectory(data.Path);
            string pak = Path.Combine(data.Path, "bad.PAK");
            PlayerData.Pak(pak, PlayerData.PakCamera("cam1", Start), fault == "mark" ? "ZPAK" : "QPAK");
            byte[] bytes = File.ReadAllBytes(pak);
            if (fault == "cut")
                File.WriteAllBytes(pak, bytes.Take(20).ToArray());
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
            PlayerData.Pak(pak, PlayerData.PakCamera("cam1", Start).Concat(PlayerData.PakCamera("cam2", Start)).ToList());

            using var stream = new PAKstream(pak, FileMode.Open, FileAccess.Read);
            stream.GetPAKDetails();
            var cameras = stream.RestoreCameraListFromFiles().Channels;

            Assert.Equal(new[] { "cam1", "cam2" }, cameras.Select(c => c.Name));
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
            Assert.True(File.Exists(Path.Combine(tmp, "chunk.h264")));
        }
    }
}
