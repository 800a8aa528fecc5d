using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Quasaren.Common.Enums;
using Quasaren.FileSystem.Recorder;

namespace Quasaren.Tests.Player
{
    /// <summary>
    /// Recording folders and PAK archives for the player's tests, written by hand after the
    /// formats (index\*.nbase lines, chunk files; PAK header, file list, data).
    /// </summary>
    public static class PlayerData
    {
        public static RecordSegment Segment(DateTime start, string file)
        {
            return new RecordSegment { Start = start, End = start.AddSeconds(1), Frames = 10, Codec = VideoCodecType.H264, FileName = file };
        }

        /// <summary>A recording folder with one chunk per start time.</summary>
        public static string RecordingFolder(string folder, params DateTime[] starts)
        {
            Directory.CreateDirectory(Path.Combine(folder, "index"));
            var lines = new StringBuilder();
            foreach (DateTime start in starts)
            {
                RecordSegment s = Segment(start, start.ToString("yyyyMMdd_HHmmss") + ".h264");
                File.WriteAllBytes(Path.Combine(folder, s.FileName), H264Sample.Frames(10, 5));
                lines.AppendLine(s.ToLine());
            }
            File.WriteAllText(Path.Combine(folder, "index", "rec.nbase"), lines.ToString());
            return folder;
        }

        /// <summary>Writes a PAK archive of the files (path with '\' -> contents) in the given order.</summary>
        public static void Pak(string file, IList<KeyValuePair<string, byte[]>> files, string mark = "QPAK")
        {
            using (var writer = new BinaryWriter(File.Create(file), Encoding.UTF8))
            {
                writer.Write(Encoding.ASCII.GetBytes(mark));
                writer.Write(1);
                writer.Write(files.Count);
                long offset = 12;
                foreach (var f in files)
                    offset += 4 + Encoding.UTF8.GetByteCount(f.Key) + 16;
                foreach (var f in files)
                {
                    byte[] name = Encoding.UTF8.GetBytes(f.Key);
                    writer.Write(name.Length);
                    writer.Write(name);
                    writer.Write(offset);
                    writer.Write((long)f.Value.Length);
                    offset += f.Value.Length;
                }
                foreach (var f in files)
                    writer.Write(f.Value);
            }
        }

        /// <summary>The files of an exported camera folder ("C:\rec\name") with one chunk.</summary>
        public static List<KeyValuePair<string, byte[]>> PakCamera(string name, DateTime start)
        {
            string folder = @"C:\rec\" + name;
            RecordSegment s = Segment(start, "chunk.h264");
            return new List<KeyValuePair<string, byte[]>>
            {
                new KeyValuePair<string, byte[]>(folder + @"\index\rec.nbase", Encoding.UTF8.GetBytes(s.ToLine() + Environment.NewLine)),
                new KeyValuePair<string, byte[]>(folder + @"\rec3.fdb", new byte[0]),
                new KeyValuePair<string, byte[]>(folder + @"\chunk.h264", H264Sample.Frames(10, 5)),
            };
        }
    }
}
