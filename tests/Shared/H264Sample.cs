using System.IO;

namespace Quasaren.Tests
{
    /// <summary>Raw H.264 samples for both test projects (each compiles this file).</summary>
    public static class H264Sample
    {
        /// <summary>
        /// A raw H.264 stream, a key frame (SPS, PPS, IDR) every gop frames; the SPS is a whole one
        /// (Baseline, level 3.0, 64x64) as an MP4 writer reads it.
        /// </summary>
        public static byte[] Frames(int frames, int gop)
        {
            var ms = new MemoryStream();
            byte[] start = { 0, 0, 0, 1 };
            for (int i = 0; i < frames; i++)
            {
                byte[][] units = i % gop == 0
                    ? new[] { new byte[] { 0x67, 0x42, 0xc0, 0x1e, 0xda, 0x10, 0x99 }, new byte[] { 0x68, 0xce, 0x3c, 0x80 }, new byte[] { 0x65, 0x88, 0x84, (byte)i, 0x21 } }
                    : new[] { new byte[] { 0x41, 0x9a, 0x02, (byte)i, 0x11 } };
                foreach (byte[] unit in units)
                {
                    ms.Write(start, 0, start.Length);
                    ms.Write(unit, 0, unit.Length);
                }
            }
            return ms.ToArray();
        }
    }
}
