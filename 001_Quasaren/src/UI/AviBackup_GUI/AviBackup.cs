using Quasaren.Common.Enums;
using Quasaren.Common.Static;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.FileSystem.Recorder;
using Quasaren.Forms.FileDialog;
using RecordBackup_GUI;

namespace AviBackup_GUI
{
    /// <summary>
    /// AVI export: the camera / from / to / Export choice of Records export; the H.264 frames of the
    /// chosen chunks, as recorded, go into one .avi file (AviWriter), at the chunks' frame time.
    /// </summary>
    public class AviBackup : RecordBackupForm
    {
        public AviBackup()
        {
            Name = "AviBackup";
            Text = StaticTexts.text_RecordExportAvi;
        }

        /// <summary>The .avi file the user chooses; null when he cancels.</summary>
        protected override string ChooseTarget()
        {
            // The console makes the export folder at its start, the player does not; the dialog opens there.
            Directory.CreateDirectory(Paths.DefaultExportPath);
            NSaveFileDialog dialog = new NSaveFileDialog { DefaultExt = "avi", Filter = "AVI|*.avi", InitialDirectory = Paths.DefaultExportPath, FileName = "Export_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"), Owner = this };
            return dialog.ShowDialog() ? dialog.FileName : null;
        }

        /// <summary>Writes the frames of the H.264 segments into the file; the count of frames written.</summary>
        protected override int Export(Recorder recorder, List<RecordSegment> segments, string file)
        {
            segments = segments.Where(s => s.Codec == VideoCodecType.H264).ToList();
            if (segments.Count == 0)
                return 0;
            using (AviWriter writer = new AviWriter(file, segments[0].FrameTime))
            {
                foreach (RecordSegment segment in segments)
                {
                    AnnexBReader reader = new AnnexBReader(File.ReadAllBytes(Path.Combine(recorder.RootFolder, segment.FileName)), segment.Codec);
                    for (var frame = reader.ReadAccessUnit(segment.Start); frame != null; frame = reader.ReadAccessUnit(segment.Start))
                        writer.WriteFrame(frame.data, frame.IsFullFrame);
                }
                return writer.Frames;
            }
        }
    }
}
