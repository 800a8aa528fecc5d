using System.Text;

namespace AviBackup_GUI
{
    /// <summary>
    /// Writes a RIFF AVI file with one video stream of H.264 frames ('H264' handler): hdrl with
    /// avih, strh and strf, the frames as '00dc' chunks in the movi list, then the idx1 index
    /// (key frames flagged). Frame counts and sizes are filled in when the writer is disposed. The
    /// picture size is left 0: the recording does not keep it, and decoders read it from the SPS.
    /// </summary>
    public class AviWriter : IDisposable
    {
        private const int KeyFrameFlag = 0x10, HasIndexFlag = 0x10;

        private readonly BinaryWriter writer;
        private readonly List<(int Offset, int Size, bool Key)> index = new List<(int, int, bool)>();
        private readonly long moviStart;
        private int maxFrame;

        /// <summary>Starts the file; a frame lasts frameTime (the stream's rate is 10^7 / its ticks).</summary>
        public AviWriter(string file, TimeSpan frameTime)
        {
            writer = new BinaryWriter(File.Create(file));
            int scale = (int)Math.Max(1, frameTime.Ticks);
            Chunk("RIFF", 0); Four("AVI ");
            Chunk("LIST", 4 + 8 + 56 + 8 + 4 + 8 + 56 + 8 + 40); Four("hdrl");
            Chunk("avih", 56);
            writer.Write(scale / 10);                            // microseconds a frame
            writer.Write(0); writer.Write(0); writer.Write(HasIndexFlag);  // bytes a second, padding, flags
            writer.Write(0);                                     // total frames (at the end)
            writer.Write(0); writer.Write(1);                    // initial frames, streams
            writer.Write(0);                                     // suggested buffer (at the end)
            writer.Write(new byte[8 + 16]);                      // width, height, reserved
            Chunk("LIST", 4 + 8 + 56 + 8 + 40); Four("strl");
            Chunk("strh", 56);
            Four("vids"); Four("H264");
            writer.Write(0); writer.Write(0); writer.Write(0);   // flags, priority and language, initial frames
            writer.Write(scale); writer.Write(10000000);         // rate / scale = frames a second
            writer.Write(0); writer.Write(0);                    // start, length (at the end)
            writer.Write(0); writer.Write(-1); writer.Write(0);  // suggested buffer (at the end), quality, sample size
            writer.Write(new byte[8]);                           // frame rectangle
            Chunk("strf", 40);
            writer.Write(40); writer.Write(0); writer.Write(0);  // header size, width, height
            writer.Write((short)1); writer.Write((short)24); Four("H264");
            writer.Write(new byte[20]);                          // image size, resolution, colours
            Chunk("LIST", 0);
            moviStart = writer.BaseStream.Position;
            Four("movi");
        }

        /// <summary>Frames written so far.</summary>
        public int Frames => index.Count;

        /// <summary>Appends one frame (an access unit with its start codes).</summary>
        public void WriteFrame(byte[] frame, bool key)
        {
            index.Add(((int)(writer.BaseStream.Position - moviStart), frame.Length, key));
            maxFrame = Math.Max(maxFrame, frame.Length);
            Chunk("00dc", frame.Length);
            writer.Write(frame);
            if (frame.Length % 2 == 1)
                writer.Write((byte)0);
        }

        /// <summary>Writes idx1 and the sizes and counts left open, then closes the file.</summary>
        public void Dispose()
        {
            long moviEnd = writer.BaseStream.Position;
            Chunk("idx1", index.Count * 16);
            foreach (var entry in index)
            {
                Four("00dc"); writer.Write(entry.Key ? KeyFrameFlag : 0); writer.Write(entry.Offset); writer.Write(entry.Size);
            }
            Patch(4, (int)writer.BaseStream.Position - 8);                       // RIFF size
            Patch(moviStart - 4, (int)(moviEnd - moviStart));                   // movi list size
            Patch(32 + 16, index.Count); Patch(32 + 28, maxFrame);              // avih total frames, suggested buffer
            Patch(108 + 32, index.Count); Patch(108 + 36, maxFrame);            // strh length, suggested buffer
            writer.Dispose();
        }

        private void Chunk(string id, int size)
        {
            Four(id);
            writer.Write(size);
        }

        private void Four(string code)
        {
            writer.Write(Encoding.ASCII.GetBytes(code));
        }

        private void Patch(long position, int value)
        {
            writer.Seek((int)position, SeekOrigin.Begin);
            writer.Write(value);
            writer.Seek(0, SeekOrigin.End);
        }
    }
}
