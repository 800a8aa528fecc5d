/*
 * Records two one-second chunks through a file-player camera's recorder, then drives the AVI
 * export window, the recordings export window and the player's folder load as a user would. Answer
 * runs each user step with a timer that accepts dialogs and reads then closes message boxes, so
 * the modal windows the step opens don't block the test. The AVI tests check tags, counts and
 * index flags in the written file, and that an empty span writes nothing. The folder test checks
 * that the exported folder loads as two segments starting at Start.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AviBackup_GUI;
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Enums;
using Quasaren.Common.Static;
using Quasaren.Devices;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.FileSystem.Recorder;
using Quasaren.Forms.NBase_GUI.Controls;
using Quasaren.Tests.Library;
using Quasaren.Tests.Player;
using RecordBackup_GUI;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace Quasaren.Tests.Windows
{
    /// <summary>The export windows of the Tools menu, over two chunks the recorder itself wrote.</summary>
    [Collection("Library data folder")]
    public class ExportTests
    {
        /// <summary>
        /// Ten minutes in the past and fixed once for the class, so each test's recorded frames and
        /// the player's expected start share the same time.
        /// </summary>
        private static readonly DateTime Start = DateTime.Now.AddMinutes(-10);

        /// <summary>Two seconds of a file-reader camera recorded in chunks of a second: 50 frames, a key frame every 5.</summary>
        private static void RecordTwoChunks(string folder)
        {
            SFilePlayerDevice files = new SFilePlayerDevice { Name = "Files" };
            files.AddFileChannel(files.CreateFileChannel("gate.h264"));
            QRoot.RootObj.Devices.Add(files);
            CameraChannel camera = (CameraChannel)files.Cameras[0];
            Recorder recorder = (Recorder)camera.Record;
            recorder.RootFolder = folder;
            recorder.ChunkLength = TimeSpan.FromSeconds(1);
            recorder.Start();
            // 50 frames 40 ms apart span 0 to 1960 ms, so frames 0 to 24 fall in the first
            // one-second chunk and 25 to 49 in the second. Because 25 is a multiple of 5, each
            // chunk starts on a key frame.
            for (int i = 0; i < 50; i++)
            {
                byte[] frame = i % 5 == 0
                    ? new byte[] { 0, 0, 0, 1, 0x67, 0x42, 0xc0, 0x1f, 0xda, 0, 0, 0, 1, 0x68, 0xce, 0x3c, 0x80, 0, 0, 0, 1, 0x65, 0x88, 0x84, (byte)i, 0x21 }
                    : new byte[] { 0, 0, 0, 1, 0x41, 0x9a, 0x02, (byte)i, 0x11 };
                camera.PushFrame(DataFrame.Video(frame, VideoCodecType.H264, i % 5 == 0, Start.AddMilliseconds(40 * i)));
            }
            recorder.Stop();
        }

        /// <summary>Runs the user's action: a file or folder dialog it opens is accepted, a message read and closed (the last one given back).</summary>
        private static string Answer(Action userAction)
        {
            string message = null;
            var timer = new Timer { Interval = 300 };
            // The timer keeps running after a box is closed, so a later box overwrites message and
            // the last one read is returned. A form with an AcceptButton is taken for a dialog and
            // accepted without being read.
            timer.Tick += (s, e) =>
            {
                Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (open == null)
                    return;
                if (open.AcceptButton != null)
                {
                    open.AcceptButton.PerformClick();
                    return;
                }
                message = open.Controls.OfType<Label>().Single().Text;
                CtrlNPicture ok = open.Controls.OfType<CtrlNPicture>().Single(b => b.Text == "OK");
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ok, new object[] { EventArgs.Empty });
            };
            timer.Start();
            try
            {
                userAction();
            }
            finally
            {
                timer.Dispose();
            }
            return message;
        }

        /// <summary>Shows the window and clicks its Export button; the message it gives.</summary>
        private static string Export(Form form)
        {
            form.Show();
            // The Export button sits inside the form's first control, not on the form itself.
            return Answer(() => form.Controls[0].Controls.OfType<Button>().Single(b => b.Text == "Export...").PerformClick());
        }

        [Fact]
        public void AviExportWritesTheRecordedH264FramesWithKeyFramesIndexed()
        {
            using var data = new DataFolder();
            QRoot.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot("AVI");
            try
            {
                RecordTwoChunks(Path.Combine(data.Path, "rec"));
                Directory.CreateDirectory(Paths.DefaultExportPath);
                using (AviBackup form = new AviBackup())
                    Assert.Equal("Export recordings to AVI: 50", Export(form));

                byte[] avi = File.ReadAllBytes(Directory.GetFiles(Paths.DefaultExportPath, "*.avi").Single());
                // Fixed offsets of the written file: the RIFF tag at 0, the AVI form type at 8 and
                // the H264 tag at 112.
                Assert.Equal(("RIFF", "AVI ", "H264"), (Encoding.ASCII.GetString(avi, 0, 4), Encoding.ASCII.GetString(avi, 8, 4), Encoding.ASCII.GetString(avi, 112, 4)));
                Assert.Equal((50, 400000, 10000000), (BitConverter.ToInt32(avi, 48), BitConverter.ToInt32(avi, 128), BitConverter.ToInt32(avi, 132)));
                // The size at 216 belongs to the chunk whose data starts at 220, so adding it
                // skips to the idx1 chunk that follows; idx1 must hold 50 entries of 16 bytes, 800
                // in all.
                int idx1 = 220 + BitConverter.ToInt32(avi, 216);
                Assert.Equal(("idx1", 50 * 16), (Encoding.ASCII.GetString(avi, idx1, 4), BitConverter.ToInt32(avi, idx1 + 4)));
                // Entry i's flags sit 12 bytes past idx1's start plus 16 per entry; the key frames
                // i = 0, 5, ..., 45 must carry 0x10 and the others 0.
                Assert.Equal(Enumerable.Range(0, 50).Select(i => i % 5 == 0 ? 0x10 : 0), Enumerable.Range(0, 50).Select(i => BitConverter.ToInt32(avi, idx1 + 12 + 16 * i)));
            }
            finally
            {
                QRoot.BaseQuasarenRoot = null;
            }
        }

        [Fact]
        public void AviExportOfASpanWithoutRecordingsAlertsAndWritesNothing()
        {
            using var data = new DataFolder();
            QRoot.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot("AVI");
            try
            {
                RecordTwoChunks(Path.Combine(data.Path, "rec"));
                Directory.CreateDirectory(Paths.DefaultExportPath);
                using (AviBackup form = new AviBackup())
                {
                    // The first picker is set to one minute after Start, past the last frame at
                    // Start plus 1.96 s, so the span holds no recordings.
                    form.Controls[0].Controls.OfType<DateTimePicker>().First().Value = Start.AddMinutes(1);
                    Assert.Equal("Export recordings to AVI: 0", Export(form));
                }
                Assert.Empty(Directory.GetFiles(Paths.DefaultExportPath));
            }
            finally
            {
                QRoot.BaseQuasarenRoot = null;
            }
        }

        [Fact]
        public void RecordsExportFolderOpensInThePlayerAsARecording()
        {
            using var data = new DataFolder();
            using var player = new PlayerJobsTests.RunningPlayer();
            RecordTwoChunks(Path.Combine(data.Path, "rec"));
            Directory.CreateDirectory(Paths.DefaultExportPath);
            using (RecordBackupForm form = new RecordBackupForm())
                Assert.Equal("Export recordings: 2", Export(form));

            // Null means that loading the folder brought up no message box; any dialog it opens is
            // accepted.
            Assert.Null(Answer(() => player.Call("LoadFolder", Paths.DefaultExportPath)));

            // Two segments, one per recorded chunk.
            Assert.Equal(2, ((Recorder)player.Device.Cameras.Single().Record).Segments.Count);
            Assert.Equal(Start, player.NavigatorStart);
        }
    }
}
