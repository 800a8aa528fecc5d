// Stand-in for SharpMp4's IsoReaderWriter: big-endian reads and writes of ISO BMFF fields.
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace SharpMp4
{
    /// <summary>
    /// Big-endian field access; each Write returns the number of bytes written.
    /// </summary>
    public static class IsoReaderWriter
    {
        private static byte[] Read(Stream stream, int count)
        {
            var buffer = new byte[count];
            stream.ReadExactly(buffer);
            return buffer;
        }

        public static byte ReadByte(Stream stream) => Read(stream, 1)[0];
        public static ushort ReadUInt16(Stream stream) => BinaryPrimitives.ReadUInt16BigEndian(Read(stream, 2));
        public static short ReadInt16(Stream stream) => BinaryPrimitives.ReadInt16BigEndian(Read(stream, 2));
        public static uint ReadUInt32(Stream stream) => BinaryPrimitives.ReadUInt32BigEndian(Read(stream, 4));

        public static uint WriteBytes(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
            return (uint)data.Length;
        }

        public static uint WriteByte(Stream stream, byte value)
        {
            stream.WriteByte(value);
            return 1;
        }

        public static uint WriteUInt16(Stream stream, ushort value)
        {
            Span<byte> b = stackalloc byte[2];
            BinaryPrimitives.WriteUInt16BigEndian(b, value);
            stream.Write(b);
            return 2;
        }

        public static uint WriteInt16(Stream stream, short value) => WriteUInt16(stream, (ushort)value);

        public static uint WriteUInt24(Stream stream, uint value)
        {
            WriteByte(stream, (byte)(value >> 16));
            return 1 + WriteUInt16(stream, (ushort)value);
        }

        public static uint WriteUInt32(Stream stream, uint value)
        {
            Span<byte> b = stackalloc byte[4];
            BinaryPrimitives.WriteUInt32BigEndian(b, value);
            stream.Write(b);
            return 4;
        }

        public static uint WriteUInt64(Stream stream, ulong value)
        {
            Span<byte> b = stackalloc byte[8];
            BinaryPrimitives.WriteUInt64BigEndian(b, value);
            stream.Write(b);
            return 8;
        }

        /// <summary>
        /// Writes a four-character code such as a box type.
        /// </summary>
        public static uint WriteFourCC(Stream stream, string type) => WriteBytes(stream, Encoding.ASCII.GetBytes(type));
    }
}
