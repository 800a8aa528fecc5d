// Stand-in for SharpMp4's tracks: H.264 and H.265 video (Annex-B NAL units in, length-prefixed access
// units out) and AAC audio, each handing its samples to the FragmentedMp4Builder it was added to.
using System.IO;

namespace SharpMp4
{
    public abstract class TrackBase
    {
        public uint TrackID { get; internal set; }
        /// <summary>
        /// Ticks per second of the track's media time.
        /// </summary>
        public uint Timescale { get; set; }
        /// <summary>
        /// Duration in Timescale ticks given to each sample as it is handed to the builder.
        /// </summary>
        public uint SampleDuration { get; set; }
        internal FragmentedMp4Builder Builder { get; set; }
        internal abstract string HandlerType { get; }
        internal virtual int Width => 0;
        internal virtual int Height => 0;

        public abstract Task ProcessSampleAsync(byte[] sample);

        /// <summary>
        /// The sample entry for stsd, or null while the codec configuration is not known yet.
        /// </summary>
        public abstract Mp4Box CreateSampleEntryBox(Mp4Box parent);

        /// <summary>
        /// A track not yet added to a builder keeps only what it learns (parameter sets) and drops the sample.
        /// </summary>
        protected Task OnSampleAsync(byte[] sample, bool isSync)
        {
            return Builder?.ProcessSampleAsync(this, sample, isSync) ?? Task.CompletedTask;
        }
    }

    /// <summary>
    /// Collects NAL units into access units: one sample of 4-byte length-prefixed NAL units, parameter sets
    /// kept aside for the sample entry. A sample is handed on when the next access unit starts.
    /// </summary>
    public abstract class VideoTrackBase : TrackBase
    {
        private readonly List<byte[]> _accessUnit = new List<byte[]>();
        private bool _hasPicture;
        private bool _isSync;

        internal override string HandlerType => "vide";

        protected VideoTrackBase()
        {
            Timescale = 90_000;
            SampleDuration = 3_000;
        }

        protected async Task AddNalAsync(byte[] nal, bool isPicture, bool isFirstSliceOfPicture, bool isSync)
        {
            if (_hasPicture && (!isPicture || isFirstSliceOfPicture))
                await EndAccessUnitAsync();
            _accessUnit.Add(nal);
            _hasPicture |= isPicture;
            _isSync |= isSync;
        }

        /// <summary>
        /// Parameter sets, access unit delimiters and end-of-stream units close the access unit before them.
        /// </summary>
        protected async Task EndAccessUnitAsync()
        {
            if (_hasPicture)
            {
                using var ms = new MemoryStream();
                foreach (var nal in _accessUnit)
                {
                    IsoReaderWriter.WriteUInt32(ms, (uint)nal.Length);
                    IsoReaderWriter.WriteBytes(ms, nal);
                }
                await OnSampleAsync(ms.ToArray(), _isSync);
            }
            _accessUnit.Clear();
            _hasPicture = false;
            _isSync = false;
        }
    }

    public class H264Track : VideoTrackBase
    {
        /// <summary>
        /// Sequence parameter sets by id, as last seen in the stream.
        /// </summary>
        public Dictionary<uint, H264SpsNalUnit> Sps { get; } = new Dictionary<uint, H264SpsNalUnit>();
        private readonly Dictionary<uint, byte[]> _pps = new Dictionary<uint, byte[]>();

        internal override int Width => Sps.Values.FirstOrDefault()?.Width ?? 0;
        internal override int Height => Sps.Values.FirstOrDefault()?.Height ?? 0;

        /// <summary>
        /// Takes one NAL unit without its start code.
        /// </summary>
        public override async Task ProcessSampleAsync(byte[] nal)
        {
            if (nal == null || nal.Length < 2) return;
            int type = nal[0] & 0x1F;
            switch (type)
            {
                case 1: // coded slice
                case 5: // coded slice of an IDR picture
                    // first_mb_in_slice is ue(v): a leading 1 bit means 0, the picture's first slice
                    await AddNalAsync(nal, true, (nal[1] & 0x80) != 0, type == 5);
                    break;
                case 6: // SEI belongs to the next picture
                    await AddNalAsync(nal, false, false, false);
                    break;
                case 7:
                    await EndAccessUnitAsync();
                    var sps = H264SpsNalUnit.Parse(nal);
                    Sps[sps.SeqParameterSetId] = sps;
                    break;
                case 8:
                    await EndAccessUnitAsync();
                    _pps[new NalBitReader(nal, 1).ReadUE()] = nal;
                    break;
                case 9: // access unit delimiter
                case 10: // end of sequence
                case 11: // end of stream
                    await EndAccessUnitAsync();
                    break;
            }
        }

        public override Mp4Box CreateSampleEntryBox(Mp4Box parent)
        {
            if (Sps.Count == 0 || _pps.Count == 0) return null;
            var entry = new VisualSampleEntryBox(0, VisualSampleEntryBox.TYPE_AVC1, parent, (ushort)Width, (ushort)Height);
            entry.Children.Add(new AvcConfigurationBox(0, entry, Sps.Values, _pps.Values));
            return entry;
        }
    }

    public class H265Track : VideoTrackBase
    {
        private readonly Dictionary<byte, Dictionary<uint, byte[]>> _parameterSets = new()
        {
            [32] = new Dictionary<uint, byte[]>(), // VPS
            [33] = new Dictionary<uint, byte[]>(), // SPS
            [34] = new Dictionary<uint, byte[]>(), // PPS
        };
        private H265SpsNalUnit _sps;

        internal override int Width => _sps?.Width ?? 0;
        internal override int Height => _sps?.Height ?? 0;

        /// <summary>
        /// Takes one NAL unit without its start code.
        /// </summary>
        public override async Task ProcessSampleAsync(byte[] nal)
        {
            if (nal == null || nal.Length < 3) return;
            byte type = (byte)((nal[0] >> 1) & 0x3F);
            if (type < 32)
                // first_slice_segment_in_pic_flag follows the two-byte header; 16..23 are random access points
                await AddNalAsync(nal, true, (nal[2] & 0x80) != 0, type >= 16 && type <= 23);
            else if (type >= 32 && type <= 34)
            {
                await EndAccessUnitAsync();
                var r = new NalBitReader(nal, 2);
                // VPS id is the first 4 bits, PPS id the first ue(v); the SPS is kept as the stream's one SPS (id 0)
                uint id = type == 32 ? r.ReadBits(4) : type == 34 ? r.ReadUE() : 0;
                if (type == 33) _sps = H265SpsNalUnit.Parse(nal);
                _parameterSets[type][id] = nal;
            }
            else if (type == 39) // prefix SEI
                await AddNalAsync(nal, false, false, false);
            else if (type == 40) // suffix SEI stays with its picture
                await AddNalAsync(nal, true, false, false);
            else if (type >= 35 && type <= 37) // AUD, end of sequence, end of bitstream
                await EndAccessUnitAsync();
        }

        public override Mp4Box CreateSampleEntryBox(Mp4Box parent)
        {
            if (_sps == null || _parameterSets.Values.Any(x => x.Count == 0)) return null;
            var entry = new VisualSampleEntryBox(0, VisualSampleEntryBox.TYPE_HVC1, parent, (ushort)Width, (ushort)Height);
            var arrays = _parameterSets.Select(x => (x.Key, x.Value.Values.ToList())).ToList();
            entry.Children.Add(new HevcConfigurationBox(0, entry, _sps, arrays));
            return entry;
        }
    }

    /// <summary>
    /// AAC-LC audio: each sample is one raw AAC frame (an ADTS header, if present, is removed).
    /// </summary>
    public class AACTrack : TrackBase
    {
        private static readonly int[] SamplingFrequencies = { 96000, 88200, 64000, 48000, 44100, 32000, 24000, 22050, 16000, 12000, 11025, 8000, 7350 };
        public byte ChannelCount { get; }
        public int SamplingRate { get; }
        public ushort SampleSize { get; }
        internal override string HandlerType => "soun";

        public AACTrack(byte channelCount, int samplingRate, ushort sampleSize)
        {
            ChannelCount = channelCount;
            SamplingRate = samplingRate;
            SampleSize = sampleSize;
            Timescale = (uint)samplingRate;
            SampleDuration = 1024;
        }

        public override Task ProcessSampleAsync(byte[] sample)
        {
            if (sample == null || sample.Length == 0) return Task.CompletedTask;
            if (sample.Length > 7 && sample[0] == 0xFF && (sample[1] & 0xF6) == 0xF0)
                sample = sample[((sample[1] & 1) == 1 ? 7 : 9)..]; // protection_absent: 7-byte header, else 9 with CRC
            return OnSampleAsync(sample, true);
        }

        public override Mp4Box CreateSampleEntryBox(Mp4Box parent)
        {
            var entry = new AudioSampleEntryBox(0, AudioSampleEntryBox.TYPE_MP4A, parent, ChannelCount, SampleSize, (uint)SamplingRate);
            entry.Children.Add(new EsdsBox(0, entry, CreateAudioSpecificConfig(), 0));
            return entry;
        }

        /// <summary>
        /// AudioSpecificConfig (ISO/IEC 14496-3 1.6.2.1): object type 2 (AAC LC), frequency index, channels.
        /// </summary>
        private byte[] CreateAudioSpecificConfig()
        {
            int index = Array.IndexOf(SamplingFrequencies, SamplingRate);
            if (index >= 0)
                return new byte[] { (byte)((2 << 3) | (index >> 1)), (byte)(((index & 1) << 7) | (ChannelCount << 3)) };
            // escape index 15 with the explicit 24-bit frequency
            ulong bits = (2UL << 35) | (15UL << 31) | ((ulong)SamplingRate << 7) | ((ulong)ChannelCount << 3);
            return BitConverter.GetBytes(bits << 24).Reverse().Take(5).ToArray();
        }
    }
}
