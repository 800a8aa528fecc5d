// Stand-in for SharpMp4's box classes: the base box and the sample entry boxes (ISO/IEC 14496-12 and -15,
// 14496-1 for esds) that describe a track's codec in the init segment.
using System.IO;
using static SharpMp4.IsoReaderWriter;

namespace SharpMp4
{
    /// <summary>
    /// An ISO BMFF box: size and four-character type, then a payload written by the type's BuildAsync.
    /// </summary>
    public class Mp4Box
    {
        public uint Size { get; set; }
        public string Type { get; }
        public Mp4Box Parent { get; set; }
        public List<Mp4Box> Children { get; } = new List<Mp4Box>();

        public Mp4Box(uint size, string type, Mp4Box parent)
        {
            Size = size;
            Type = type;
            Parent = parent;
        }

        /// <summary>
        /// Header (8 bytes) plus the children; boxes with fields add theirs.
        /// </summary>
        public virtual uint CalculateSize()
        {
            uint size = 8;
            foreach (var child in Children) size += child.CalculateSize();
            return size;
        }

        /// <summary>
        /// Only these seven box types can be written in this stub, and building any other type
        /// throws KeyNotFoundException from the lookup, whereas SharpMp4 writes the whole box tree
        /// of a file.
        /// </summary>
        private static readonly Dictionary<string, Func<Mp4Box, Stream, Task<uint>>> Builders = new()
        {
            [VisualSampleEntryBox.TYPE_AVC1] = VisualSampleEntryBox.BuildAsync,
            [VisualSampleEntryBox.TYPE_HVC1] = VisualSampleEntryBox.BuildAsync,
            [AudioSampleEntryBox.TYPE_MP4A] = AudioSampleEntryBox.BuildAsync,
            [AvcConfigurationBox.TYPE] = AvcConfigurationBox.BuildAsync,
            [HevcConfigurationBox.TYPE] = HevcConfigurationBox.BuildAsync,
            [EsdsBox.TYPE] = EsdsBox.BuildAsync,
            [OpusSpecificBox.TYPE] = OpusSpecificBox.BuildAsync,
        };

        /// <summary>
        /// Writes the whole box: header, then the payload of its type. Returns the bytes written.
        /// </summary>
        public static async Task<uint> BuildBoxAsync(Mp4Box box, Stream stream)
        {
            uint size = box.CalculateSize();
            WriteUInt32(stream, size);
            WriteFourCC(stream, box.Type);
            uint written = 8 + await Builders[box.Type](box, stream);
            if (written != size)
                throw new InvalidOperationException($"Box {box.Type}: wrote {written} bytes, size says {size}");
            box.Size = size;
            return written;
        }

        protected static async Task<uint> BuildChildrenAsync(Mp4Box box, Stream stream)
        {
            uint size = 0;
            foreach (var child in box.Children) size += await BuildBoxAsync(child, stream);
            return size;
        }
    }

    /// <summary>
    /// A video sample entry (avc1, hvc1) whose child is the decoder configuration box.
    /// </summary>
    public class VisualSampleEntryBox : Mp4Box
    {
        public const string TYPE_AVC1 = "avc1";
        public const string TYPE_HVC1 = "hvc1";
        public ushort Width { get; set; }
        public ushort Height { get; set; }

        public VisualSampleEntryBox(uint size, string type, Mp4Box parent, ushort width, ushort height) : base(size, type, parent)
        {
            Width = width;
            Height = height;
        }

        public override uint CalculateSize() => base.CalculateSize() + 78;

        public static async Task<uint> BuildAsync(Mp4Box box, Stream stream)
        {
            var entry = (VisualSampleEntryBox)box;
            uint size = WriteBytes(stream, new byte[6]); // reserved
            size += WriteUInt16(stream, 1); // data_reference_index
            size += WriteBytes(stream, new byte[16]); // pre_defined, reserved
            size += WriteUInt16(stream, entry.Width);
            size += WriteUInt16(stream, entry.Height);
            size += WriteUInt32(stream, 0x00480000); // 72 dpi
            size += WriteUInt32(stream, 0x00480000);
            size += WriteUInt32(stream, 0); // reserved
            size += WriteUInt16(stream, 1); // frame_count
            size += WriteBytes(stream, new byte[32]); // compressorname
            size += WriteUInt16(stream, 0x0018); // depth
            size += WriteInt16(stream, -1); // pre_defined
            return size + await BuildChildrenAsync(box, stream);
        }
    }

    /// <summary>
    /// An audio sample entry (mp4a) whose child is the elementary stream descriptor.
    /// </summary>
    public class AudioSampleEntryBox : Mp4Box
    {
        public const string TYPE_MP4A = "mp4a";
        public ushort ChannelCount { get; set; }
        public ushort SampleSize { get; set; }
        public uint SampleRate { get; set; }

        public AudioSampleEntryBox(uint size, string type, Mp4Box parent, ushort channelCount, ushort sampleSize, uint sampleRate) : base(size, type, parent)
        {
            ChannelCount = channelCount;
            SampleSize = sampleSize;
            SampleRate = sampleRate;
        }

        public override uint CalculateSize() => base.CalculateSize() + 28;

        public static async Task<uint> BuildAsync(Mp4Box box, Stream stream)
        {
            var entry = (AudioSampleEntryBox)box;
            uint size = WriteBytes(stream, new byte[6]);
            size += WriteUInt16(stream, 1); // data_reference_index
            size += WriteBytes(stream, new byte[8]);
            size += WriteUInt16(stream, entry.ChannelCount);
            size += WriteUInt16(stream, entry.SampleSize);
            size += WriteUInt32(stream, 0); // pre_defined, reserved
            size += WriteUInt32(stream, entry.SampleRate << 16); // 16.16 fixed point
            return size + await BuildChildrenAsync(box, stream);
        }
    }

    /// <summary>
    /// avcC: the H.264 decoder configuration record with the stream's SPS and PPS.
    /// </summary>
    public class AvcConfigurationBox : Mp4Box
    {
        public const string TYPE = "avcC";
        public List<H264SpsNalUnit> Sps { get; }
        public List<byte[]> Pps { get; }

        public AvcConfigurationBox(uint size, Mp4Box parent, IEnumerable<H264SpsNalUnit> sps, IEnumerable<byte[]> pps) : base(size, TYPE, parent)
        {
            Sps = sps.ToList();
            Pps = pps.ToList();
        }

        public override uint CalculateSize()
        {
            uint size = base.CalculateSize() + 7;
            foreach (var sps in Sps) size += 2 + (uint)sps.RawData.Length;
            foreach (var pps in Pps) size += 2 + (uint)pps.Length;
            return size + (Sps[0].HasChromaInfo ? 4u : 0u);
        }

        public static Task<uint> BuildAsync(Mp4Box box, Stream stream)
        {
            var avcC = (AvcConfigurationBox)box;
            var first = avcC.Sps[0];
            uint size = WriteByte(stream, 1); // configurationVersion
            size += WriteBytes(stream, first.RawData[1..4]); // profile, compatibility, level as in the SPS
            size += WriteByte(stream, 0xFC | 3); // lengthSizeMinusOne = 3
            size += WriteByte(stream, (byte)(0xE0 | avcC.Sps.Count));
            foreach (var sps in avcC.Sps)
            {
                size += WriteUInt16(stream, (ushort)sps.RawData.Length);
                size += WriteBytes(stream, sps.RawData);
            }
            size += WriteByte(stream, (byte)avcC.Pps.Count);
            foreach (var pps in avcC.Pps)
            {
                size += WriteUInt16(stream, (ushort)pps.Length);
                size += WriteBytes(stream, pps);
            }
            if (first.HasChromaInfo)
            {
                size += WriteByte(stream, (byte)(0xFC | first.ChromaFormatIdc));
                size += WriteByte(stream, (byte)(0xF8 | first.BitDepthLumaMinus8));
                size += WriteByte(stream, (byte)(0xF8 | first.BitDepthChromaMinus8));
                size += WriteByte(stream, 0); // numOfSequenceParameterSetExt
            }
            return Task.FromResult(size);
        }
    }

    /// <summary>
    /// hvcC: the H.265 decoder configuration record with the stream's VPS, SPS and PPS.
    /// </summary>
    public class HevcConfigurationBox : Mp4Box
    {
        public const string TYPE = "hvcC";
        internal H265SpsNalUnit SpsInfo { get; }
        /// <summary>
        /// Parameter set arrays by NAL unit type (32 VPS, 33 SPS, 34 PPS).
        /// </summary>
        public List<(byte NalType, List<byte[]> Nalus)> Arrays { get; }

        internal HevcConfigurationBox(uint size, Mp4Box parent, H265SpsNalUnit spsInfo, List<(byte, List<byte[]>)> arrays) : base(size, TYPE, parent)
        {
            SpsInfo = spsInfo;
            Arrays = arrays;
        }

        public override uint CalculateSize()
        {
            uint size = base.CalculateSize() + 23;
            foreach (var (_, nalus) in Arrays)
            {
                size += 3;
                foreach (var nal in nalus) size += 2 + (uint)nal.Length;
            }
            return size;
        }

        public static Task<uint> BuildAsync(Mp4Box box, Stream stream)
        {
            var hvcC = (HevcConfigurationBox)box;
            var sps = hvcC.SpsInfo;
            uint size = WriteByte(stream, 1); // configurationVersion
            size += WriteByte(stream, (byte)((sps.GeneralProfileSpace << 6) | (sps.GeneralTierFlag ? 0x20 : 0) | sps.GeneralProfileIdc));
            size += WriteUInt32(stream, sps.GeneralProfileCompatibilityFlags);
            size += WriteUInt16(stream, (ushort)(sps.GeneralConstraintIndicatorFlags >> 32));
            size += WriteUInt32(stream, (uint)sps.GeneralConstraintIndicatorFlags);
            size += WriteByte(stream, sps.GeneralLevelIdc);
            size += WriteUInt16(stream, 0xF000); // min_spatial_segmentation_idc = 0
            size += WriteByte(stream, 0xFC); // parallelismType = 0
            size += WriteByte(stream, (byte)(0xFC | sps.ChromaFormatIdc));
            size += WriteByte(stream, (byte)(0xF8 | sps.BitDepthLumaMinus8));
            size += WriteByte(stream, (byte)(0xF8 | sps.BitDepthChromaMinus8));
            size += WriteUInt16(stream, 0); // avgFrameRate unknown
            // constantFrameRate 0, numTemporalLayers, temporalIdNested, lengthSizeMinusOne 3
            size += WriteByte(stream, (byte)(((sps.MaxSubLayersMinus1 + 1) << 3) | (sps.TemporalIdNesting ? 4u : 0u) | 3));
            size += WriteByte(stream, (byte)hvcC.Arrays.Count);
            foreach (var (nalType, nalus) in hvcC.Arrays)
            {
                size += WriteByte(stream, (byte)(0x80 | nalType)); // array_completeness = 1
                size += WriteUInt16(stream, (ushort)nalus.Count);
                foreach (var nal in nalus)
                {
                    size += WriteUInt16(stream, (ushort)nal.Length);
                    size += WriteBytes(stream, nal);
                }
            }
            return Task.FromResult(size);
        }
    }

    /// <summary>
    /// esds: the MPEG-4 elementary stream descriptor of an AAC track, carrying its AudioSpecificConfig.
    /// </summary>
    public class EsdsBox : Mp4Box
    {
        public const string TYPE = "esds";
        public byte[] AudioSpecificConfig { get; }
        public uint AvgBitrate { get; }

        public EsdsBox(uint size, Mp4Box parent, byte[] audioSpecificConfig, uint avgBitrate) : base(size, TYPE, parent)
        {
            AudioSpecificConfig = audioSpecificConfig;
            AvgBitrate = avgBitrate;
        }

        // version/flags, ES_Descriptor (5 + DecoderConfigDescriptor 15 + DecoderSpecificInfo 2 + SLConfig 3)
        public override uint CalculateSize() => base.CalculateSize() + 4 + 5 + 15 + 2 + (uint)AudioSpecificConfig.Length + 3;

        public static Task<uint> BuildAsync(Mp4Box box, Stream stream)
        {
            var esds = (EsdsBox)box;
            int asc = esds.AudioSpecificConfig.Length;
            uint size = WriteUInt32(stream, 0); // version, flags
            size += WriteBytes(stream, new byte[] { 0x03, (byte)(3 + 15 + 2 + asc + 3) }); // ES_DescrTag
            size += WriteUInt16(stream, 0); // ES_ID
            size += WriteByte(stream, 0); // no dependency, URL or OCR stream
            size += WriteBytes(stream, new byte[] { 0x04, (byte)(13 + 2 + asc) }); // DecoderConfigDescrTag
            size += WriteByte(stream, 0x40); // objectTypeIndication: MPEG-4 audio
            size += WriteByte(stream, 0x15); // streamType audio, upStream 0, reserved 1
            size += WriteUInt24(stream, 0); // bufferSizeDB
            size += WriteUInt32(stream, esds.AvgBitrate); // maxBitrate
            size += WriteUInt32(stream, esds.AvgBitrate); // avgBitrate
            size += WriteBytes(stream, new byte[] { 0x05, (byte)asc }); // DecSpecificInfoTag
            size += WriteBytes(stream, esds.AudioSpecificConfig);
            size += WriteBytes(stream, new byte[] { 0x06, 1, 0x02 }); // SLConfigDescriptor, predefined MP4
            return Task.FromResult(size);
        }
    }
}
