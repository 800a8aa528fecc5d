/*
 * Splits a whole Annex-B stream held in memory into NAL units once, at construction, and then
 * hands it out one access unit at a time. FindNalUnits records every start-code offset in
 * nalStarts. ReadAccessUnit walks forward from nextNal and groups parameter sets and SEI with the
 * picture slices after them, stopping where a new picture begins. It copies that byte range and
 * marks it as key when any of its slices is IDR/IRAP. Rewind sends the reader back to the first
 * unit so that a caller can loop.
 */
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Enums;

namespace Quasaren.Devices.DevFilePlayer
{
    /// <summary>
    /// Reads a raw H.264 or H.265 Annex-B stream (NAL units after 00 00 01 / 00 00 00 01 start
    /// codes) and gives it access unit by access unit: a picture with the parameter sets and SEI
    /// before it. An access unit holding an IDR/IRAP picture is a key frame.
    /// </summary>
    public class AnnexBReader
    {
        /// <summary>
        /// The whole stream; each access unit is copied out of it with its start codes kept.
        /// </summary>
        private readonly byte[] data;
        /// <summary>
        /// Ascending offsets of the start codes; for a four-byte code the offset points at its
        /// leading zero.
        /// </summary>
        private readonly List<int> nalStarts = new List<int>();
        /// <summary>
        /// Index into nalStarts of the unit that the next ReadAccessUnit call starts from.
        /// </summary>
        private int nextNal;

        public AnnexBReader(byte[] data, VideoCodecType codec)
        {
            this.data = data;
            Codec = codec;
            FindNalUnits();
        }

        public VideoCodecType Codec { get; }

        /// <summary>H.265 for .h265/.hevc/.265 files, H.264 otherwise.</summary>
        public static VideoCodecType CodecOfFile(string path)
        {
            string ext = Path.GetExtension(path ?? "").ToLowerInvariant();
            return ext == ".h265" || ext == ".hevc" || ext == ".265" ? VideoCodecType.H265 : VideoCodecType.H264;
        }

        public static AnnexBReader Open(string path)
        {
            // Reads the whole file into memory; the codec comes from the extension alone.
            return new AnnexBReader(File.ReadAllBytes(path), CodecOfFile(path));
        }

        public int NalCount => nalStarts.Count;

        public void Rewind()
        {
            nextNal = 0;
        }

        /// <summary>The next access unit with start codes, or null at the end of the stream.</summary>
        public DataFrame ReadAccessUnit(DateTime time)
        {
            if (nextNal >= nalStarts.Count)
                return null;
            int first = nextNal;
            bool sawPicture = false;
            bool key = false;
            while (nextNal < nalStarts.Count)
            {
                int payload = PayloadStart(nalStarts[nextNal]);
                bool vcl = IsVcl(payload, out bool irap, out bool firstSlice);
                // After a slice, a non-VCL unit or a slice flagged as first in its picture begins
                // the next access unit, so it is left for the next call. For SPS, PPS, IDR(first),
                // IDR, P(first): the first call returns four units as key, the next starts at P.
                if (sawPicture && (!vcl || firstSlice))
                    break;
                if (vcl)
                {
                    sawPicture = true;
                    key |= irap;
                }
                nextNal++;
            }
            int start = nalStarts[first];
            // The last access unit runs to the end of the data.
            int end = nextNal < nalStarts.Count ? nalStarts[nextNal] : data.Length;
            byte[] au = new byte[end - start];
            Buffer.BlockCopy(data, start, au, 0, au.Length);
            return DataFrame.Video(au, Codec, key, time);
        }

        private void FindNalUnits()
        {
            for (int i = 0; i + 2 < data.Length; i++)
            {
                if (data[i] == 0 && data[i + 1] == 0 && data[i + 2] == 1)
                {
                    // A zero just before 00 00 01 is counted as part of a four-byte code, and
                    // PayloadStart depends on this.
                    nalStarts.Add(i > 0 && data[i - 1] == 0 ? i - 1 : i);
                    i += 2;
                }
            }
        }

        private int PayloadStart(int start)
        {
            return data[start + 2] == 1 ? start + 3 : start + 4;
        }

        private bool IsVcl(int p, out bool irap, out bool firstSlice)
        {
            irap = false;
            firstSlice = false;
            if (p >= data.Length)
                return false;
            if (Codec == VideoCodecType.H265)
            {
                // In H.265 the type is bits 1-6 of the first header byte; types 32 and up are not
                // slices, and 16-23 are IRAP.
                int type = (data[p] >> 1) & 0x3f;
                if (type >= 32)
                    return false;
                irap = type >= 16 && type <= 23;
                // first_slice_segment_in_pic_flag is the top bit of the byte after the two-byte
                // header.
                firstSlice = p + 2 < data.Length && (data[p + 2] & 0x80) != 0;
                return true;
            }
            // In H.264 the type is the low five bits; only types 1 and 5 count as slices. A set
            // top bit in the next byte means first_mb_in_slice is 0, the start of a picture.
            int t = data[p] & 0x1f;
            if (t != 1 && t != 5)
                return false;
            irap = t == 5;
            firstSlice = p + 1 < data.Length && (data[p + 1] & 0x80) != 0;
            return true;
        }
    }
}
