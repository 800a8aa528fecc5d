/*
 * Maps the Opus decoder configuration box, type code dOps, to and from a byte stream. ParseAsync
 * reads the fixed fields and then, only when ChannelMappingFamily is nonzero, the stream count,
 * the coupled count and one mapping byte per output channel. BuildAsync writes the same fields in
 * the same order. CalculateSize has to agree with BuildAsync, so that a container's size header
 * matches the bytes actually written. With family 0, StreamCount and CoupledCount stay 0 and
 * ChannelMapping stays null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;

namespace SharpMp4
{
    // ref - ETSI TS 126 252
    public class OpusSpecificBox : Mp4Box
    {
        /// <summary>
        /// Four-character box type that each constructor passes to the base class.
        /// </summary>
        public const string TYPE = "dOps";
        //unsigned int(8) Version;
        public byte Version { get; set; } = 0;
        //unsigned int(8) OutputChannelCount;
        public byte OutputChannelCount { get;  set; }
        //unsigned int(16) PreSkip;
        public ushort PreSkip { get; set; } = 0xF00;
        //unsigned int(32) InputSampleRate;
        public uint InputSampleRate { get; set; }
        //unsigned int(16) OutputGain;
        public short OutputGain { get;  set; }
        //unsigned int(8) ChannelMappingFamily;
        public byte ChannelMappingFamily { get;  set; }

        // if ChannelMappingFamily != 0
        //unsigned int(8) StreamCount;
        public byte StreamCount { get; set; }
        //unsigned int(8) CoupledCount;
        public byte CoupledCount { get; set; }
        //unsigned int(8)[OutputChannelCount] ChannelMapping;
        public byte[] ChannelMapping { get; set; } = null;

        /// <summary>
        /// Sets only the base box data, so the properties keep their initializers: Version 0,
        /// PreSkip 0xF00 and ChannelMapping null.
        /// </summary>
        public OpusSpecificBox(uint size, Mp4Box parent) : base(size, TYPE, parent)
        {}
        public OpusSpecificBox(uint size, Mp4Box parent, byte version, byte outputChannelCount, ushort preSkip,
            uint inputSampleRate, short outputGain, byte channelMappingFamily, byte streamCount,
            byte coupledCount, byte[] channelMapping) : this(size, parent)
        {
            Version = version;
            OutputChannelCount = outputChannelCount;
            PreSkip = preSkip;
            InputSampleRate = inputSampleRate;
            OutputGain = outputGain;
            ChannelMappingFamily = channelMappingFamily;
            StreamCount = streamCount;
            CoupledCount = coupledCount;
            ChannelMapping = channelMapping;
        }
        /// <summary>
        /// Reads synchronously and returns an already-completed task. The fixed fields take 11
        /// bytes, and the tail is present only for a nonzero family.
        /// </summary>
        public async static Task<Mp4Box> ParseAsync(uint size, string type, Mp4Box parent, Stream stream)
        {
            var version = IsoReaderWriter.ReadByte(stream);
            var outputChannelCount = IsoReaderWriter.ReadByte(stream);
            var preSkip = IsoReaderWriter.ReadUInt16(stream);
            var inputSampleRate = IsoReaderWriter.ReadUInt32(stream);
            var outputGain = IsoReaderWriter.ReadInt16(stream);
            var channelMappingFamily = IsoReaderWriter.ReadByte(stream);

            // These defaults are kept for family 0, which has no stream counts or mapping in the
            // data.
            byte streamCount = 0;
            byte coupledCount = 0;
            List<byte> channelMappingList = null;
            if (channelMappingFamily != 0)
            {
                channelMappingList = new List<byte>();
                streamCount = IsoReaderWriter.ReadByte(stream);
                coupledCount = IsoReaderWriter.ReadByte(stream);
                // The mapping length comes from OutputChannelCount. For example, 6 channels read 6
                // bytes, so the payload is 11 + 2 + 6 = 19 bytes.
                for (var i = 0; i < outputChannelCount; i++) //one byte per channel
                {
                    channelMappingList.Add(IsoReaderWriter.ReadByte(stream));
                }
            }

            // For family 0 the list was never created, so ?. passes null rather than an empty
            // array.
            return await Task.FromResult(new OpusSpecificBox(size, parent, version, outputChannelCount, preSkip,
                    inputSampleRate, outputGain, channelMappingFamily, streamCount, coupledCount, channelMappingList?.ToArray()));
        }

        /// <summary>
        /// Writes fields in the same order ParseAsync reads them and returns the payload byte
        /// count. With a nonzero family, ChannelMapping must be non-null and at least
        /// OutputChannelCount long, or indexing throws.
        /// </summary>
        public async static Task<uint> BuildAsync(Mp4Box box, Stream stream)
        {
            // The cast throws if a box of another type is passed in.
            var daps = (OpusSpecificBox)box;
            // Adds up the count returned by each write, so the result covers the payload only and
            // not the base box header.
            uint headerSize = 0;
            headerSize += IsoReaderWriter.WriteByte(stream, daps.Version);
            headerSize += IsoReaderWriter.WriteByte(stream, daps.OutputChannelCount);
            headerSize += IsoReaderWriter.WriteUInt16(stream, daps.PreSkip);
            headerSize += IsoReaderWriter.WriteUInt32(stream, daps.InputSampleRate);
            headerSize += IsoReaderWriter.WriteInt16(stream, daps.OutputGain);
            headerSize += IsoReaderWriter.WriteByte(stream, daps.ChannelMappingFamily);
            if (daps.ChannelMappingFamily != 0)
            {
                headerSize += IsoReaderWriter.WriteByte(stream, daps.StreamCount);
                headerSize += IsoReaderWriter.WriteByte(stream, daps.CoupledCount);
                for (var i = 0; i < daps.OutputChannelCount; i++) //one byte per channel
                {
                    headerSize += IsoReaderWriter.WriteByte(stream, daps.ChannelMapping[i]);
                }
            }
            return await Task.FromResult(headerSize);
        }

        /// <summary>
        /// The total is the base size, plus 11 fixed bytes, plus 2 + OutputChannelCount when the
        /// family is nonzero. For example, family 1 with 2 channels adds 11 + 4 = 15 bytes to the
        /// base size.
        /// </summary>
        public override uint CalculateSize()
        {
            var baseSize = base.CalculateSize() + ( 1 + 1 + 2 + 1 + 4 + 2 ); //11 bytes

            // Channel mapping valid if Channel Mapping Family not 0,1 to 255
            // ref - RFC 8486
            var channelMappingSize = ChannelMappingFamily == 0 ? 0 : 2 + OutputChannelCount;

            // The sum of two ints is cast to uint for the box size field.
            var result = (uint)(baseSize + channelMappingSize);
            return result;
        }
    }
}
