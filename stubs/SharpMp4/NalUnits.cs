// Stand-in for SharpMp4's NAL unit parsing: H.264 and H.265 sequence parameter sets (ITU-T H.264 7.3.2.1,
// H.265 7.3.2.2), read as far as the MP4 sample entry needs them.
namespace SharpMp4
{
    /// <summary>
    /// Reads bits and Exp-Golomb codes from a NAL unit's payload, with emulation prevention bytes removed.
    /// </summary>
    internal class NalBitReader
    {
        private readonly List<byte> _rbsp = new List<byte>();
        private int _bit;

        public NalBitReader(byte[] nal, int headerLength)
        {
            int zeros = 0;
            for (int i = headerLength; i < nal.Length; i++)
            {
                // 00 00 03 carries an escaped 00 00: the 03 is dropped.
                if (zeros >= 2 && nal[i] == 3) { zeros = 0; continue; }
                zeros = nal[i] == 0 ? zeros + 1 : 0;
                _rbsp.Add(nal[i]);
            }
        }

        public uint ReadBits(int count)
        {
            uint value = 0;
            for (int i = 0; i < count; i++, _bit++)
            {
                if (_bit / 8 >= _rbsp.Count) throw new EndOfStreamException("NAL unit ended inside a field");
                value = (value << 1) | (uint)((_rbsp[_bit / 8] >> (7 - _bit % 8)) & 1);
            }
            return value;
        }

        public bool ReadFlag() => ReadBits(1) == 1;

        public uint ReadUE()
        {
            int leadingZeros = 0;
            while (ReadBits(1) == 0) leadingZeros++;
            return (uint)((1L << leadingZeros) - 1 + ReadBits(leadingZeros));
        }

        public int ReadSE()
        {
            uint k = ReadUE();
            return (k & 1) == 1 ? (int)((k + 1) / 2) : -(int)(k / 2);
        }
    }

    /// <summary>
    /// An H.264 sequence parameter set: profile, constraint flags and level, and the picture size.
    /// </summary>
    public class H264SpsNalUnit
    {
        public byte ProfileIdc { get; private set; }
        public bool ConstraintSet0Flag { get; private set; }
        public bool ConstraintSet1Flag { get; private set; }
        public bool ConstraintSet2Flag { get; private set; }
        public bool ConstraintSet3Flag { get; private set; }
        public bool ConstraintSet4Flag { get; private set; }
        public bool ConstraintSet5Flag { get; private set; }
        public byte ReservedZero2Bits { get; private set; }
        public byte LevelIdc { get; private set; }
        internal uint SeqParameterSetId { get; private set; }
        internal uint ChromaFormatIdc { get; private set; } = 1;
        internal uint BitDepthLumaMinus8 { get; private set; }
        internal uint BitDepthChromaMinus8 { get; private set; }
        internal int Width { get; private set; }
        internal int Height { get; private set; }
        internal byte[] RawData { get; private set; }

        /// <summary>
        /// Profiles whose SPS carries chroma format and bit depths (and whose avcC has the extension fields).
        /// </summary>
        internal bool HasChromaInfo => ProfileIdc is 100 or 110 or 122 or 244 or 44 or 83 or 86 or 118 or 128 or 138 or 139 or 134 or 135;

        /// <summary>
        /// Parses the NAL unit (with its one-byte header, without a start code).
        /// </summary>
        public static H264SpsNalUnit Parse(byte[] nal)
        {
            var r = new NalBitReader(nal, 1);
            var sps = new H264SpsNalUnit { RawData = nal };
            sps.ProfileIdc = (byte)r.ReadBits(8);
            sps.ConstraintSet0Flag = r.ReadFlag();
            sps.ConstraintSet1Flag = r.ReadFlag();
            sps.ConstraintSet2Flag = r.ReadFlag();
            sps.ConstraintSet3Flag = r.ReadFlag();
            sps.ConstraintSet4Flag = r.ReadFlag();
            sps.ConstraintSet5Flag = r.ReadFlag();
            sps.ReservedZero2Bits = (byte)r.ReadBits(2);
            sps.LevelIdc = (byte)r.ReadBits(8);
            sps.SeqParameterSetId = r.ReadUE();
            bool separateColourPlane = false;
            if (sps.HasChromaInfo)
            {
                sps.ChromaFormatIdc = r.ReadUE();
                if (sps.ChromaFormatIdc == 3) separateColourPlane = r.ReadFlag();
                sps.BitDepthLumaMinus8 = r.ReadUE();
                sps.BitDepthChromaMinus8 = r.ReadUE();
                r.ReadFlag(); // qpprime_y_zero_transform_bypass_flag
                if (r.ReadFlag()) // seq_scaling_matrix_present_flag
                {
                    for (int i = 0; i < (sps.ChromaFormatIdc != 3 ? 8 : 12); i++)
                    {
                        if (!r.ReadFlag()) continue;
                        int last = 8, next = 8;
                        for (int j = 0; j < (i < 6 ? 16 : 64); j++)
                        {
                            if (next != 0) next = (last + r.ReadSE() + 256) % 256;
                            last = next == 0 ? last : next;
                        }
                    }
                }
            }
            r.ReadUE(); // log2_max_frame_num_minus4
            uint pocType = r.ReadUE();
            if (pocType == 0)
                r.ReadUE();
            else if (pocType == 1)
            {
                r.ReadFlag();
                r.ReadSE();
                r.ReadSE();
                uint cycle = r.ReadUE();
                for (int i = 0; i < cycle; i++) r.ReadSE();
            }
            r.ReadUE(); // max_num_ref_frames
            r.ReadFlag(); // gaps_in_frame_num_value_allowed_flag
            uint widthInMbs = r.ReadUE() + 1;
            uint heightInMapUnits = r.ReadUE() + 1;
            bool frameMbsOnly = r.ReadFlag();
            if (!frameMbsOnly) r.ReadFlag(); // mb_adaptive_frame_field_flag
            r.ReadFlag(); // direct_8x8_inference_flag
            uint cropLeft = 0, cropRight = 0, cropTop = 0, cropBottom = 0;
            if (r.ReadFlag())
            {
                cropLeft = r.ReadUE();
                cropRight = r.ReadUE();
                cropTop = r.ReadUE();
                cropBottom = r.ReadUE();
            }
            // Crop units: chroma subsampling (4:2:0 halves both, 4:2:2 the width), doubled in height for field coding.
            uint chroma = separateColourPlane ? 0 : sps.ChromaFormatIdc;
            uint cropUnitX = chroma is 1 or 2 ? 2u : 1u;
            uint cropUnitY = (chroma == 1 ? 2u : 1u) * (frameMbsOnly ? 1u : 2u);
            sps.Width = (int)(widthInMbs * 16 - (cropLeft + cropRight) * cropUnitX);
            sps.Height = (int)((frameMbsOnly ? 1 : 2) * heightInMapUnits * 16 - (cropTop + cropBottom) * cropUnitY);
            return sps;
        }
    }

    /// <summary>
    /// An H.265 sequence parameter set: profile_tier_level and the fields hvcC and the track header need.
    /// </summary>
    internal class H265SpsNalUnit
    {
        public uint MaxSubLayersMinus1;
        public bool TemporalIdNesting;
        public byte GeneralProfileSpace;
        public bool GeneralTierFlag;
        public byte GeneralProfileIdc;
        public uint GeneralProfileCompatibilityFlags;
        public ulong GeneralConstraintIndicatorFlags; // 48 bits
        public byte GeneralLevelIdc;
        public uint ChromaFormatIdc;
        public uint BitDepthLumaMinus8;
        public uint BitDepthChromaMinus8;
        public int Width;
        public int Height;

        /// <summary>
        /// Parses the NAL unit (with its two-byte header, without a start code).
        /// </summary>
        public static H265SpsNalUnit Parse(byte[] nal)
        {
            var r = new NalBitReader(nal, 2);
            var sps = new H265SpsNalUnit();
            r.ReadBits(4); // sps_video_parameter_set_id
            sps.MaxSubLayersMinus1 = r.ReadBits(3);
            sps.TemporalIdNesting = r.ReadFlag();
            sps.GeneralProfileSpace = (byte)r.ReadBits(2);
            sps.GeneralTierFlag = r.ReadFlag();
            sps.GeneralProfileIdc = (byte)r.ReadBits(5);
            sps.GeneralProfileCompatibilityFlags = r.ReadBits(32);
            sps.GeneralConstraintIndicatorFlags = ((ulong)r.ReadBits(16) << 32) | r.ReadBits(32);
            sps.GeneralLevelIdc = (byte)r.ReadBits(8);
            var profilePresent = new bool[sps.MaxSubLayersMinus1];
            var levelPresent = new bool[sps.MaxSubLayersMinus1];
            for (int i = 0; i < sps.MaxSubLayersMinus1; i++)
            {
                profilePresent[i] = r.ReadFlag();
                levelPresent[i] = r.ReadFlag();
            }
            if (sps.MaxSubLayersMinus1 > 0)
                for (uint i = sps.MaxSubLayersMinus1; i < 8; i++) r.ReadBits(2);
            for (int i = 0; i < sps.MaxSubLayersMinus1; i++)
            {
                if (profilePresent[i]) { r.ReadBits(32); r.ReadBits(32); r.ReadBits(24); }
                if (levelPresent[i]) r.ReadBits(8);
            }
            r.ReadUE(); // sps_seq_parameter_set_id
            sps.ChromaFormatIdc = r.ReadUE();
            if (sps.ChromaFormatIdc == 3) r.ReadFlag(); // separate_colour_plane_flag
            uint width = r.ReadUE();
            uint height = r.ReadUE();
            if (r.ReadFlag()) // conformance_window_flag, offsets in chroma sample units
            {
                uint subWidth = sps.ChromaFormatIdc is 1 or 2 ? 2u : 1u;
                uint subHeight = sps.ChromaFormatIdc == 1 ? 2u : 1u;
                width -= (r.ReadUE() + r.ReadUE()) * subWidth;
                height -= (r.ReadUE() + r.ReadUE()) * subHeight;
            }
            sps.Width = (int)width;
            sps.Height = (int)height;
            sps.BitDepthLumaMinus8 = r.ReadUE();
            sps.BitDepthChromaMinus8 = r.ReadUE();
            return sps;
        }
    }
}
