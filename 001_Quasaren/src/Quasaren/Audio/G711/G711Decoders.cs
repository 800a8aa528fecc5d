/*
 * Two static decoders turn G.711 bytes into 16-bit little-endian PCM, writing two output bytes per
 * input byte into a new array twice the input length. Each input byte is split into a sign bit, a
 * 3-bit exponent and a 4-bit mantissa, which are expanded into a linear sample.
 */
namespace Quasaren.Audio.G711
{
    /// <summary>
    /// G.711 A-law to 16-bit linear PCM (little-endian), one sample per byte.
    /// </summary>
    public static class ALawDecoder
    {
        public static void ALawDecode(byte[] data, out byte[] pcm)
        {
            pcm = new byte[data.Length * 2];
            for (int i = 0; i < data.Length; i++)
            {
                // Example: 0xD5 gives a = 0x80, so exponent 0 and mantissa 0, giving sample 8; the
                // set sign bit keeps it positive, +8.
                int a = data[i] ^ 0x55;
                int exponent = (a & 0x70) >> 4;
                int mantissa = a & 0x0F;
                int sample = exponent == 0 ? (mantissa << 4) + 8 : ((mantissa << 4) + 0x108) << (exponent - 1);
                short value = (short)((a & 0x80) != 0 ? sample : -sample);
                pcm[2 * i] = (byte)value;
                pcm[2 * i + 1] = (byte)(value >> 8);
            }
        }
    }

    /// <summary>
    /// G.711 mu-law to 16-bit linear PCM (little-endian), one sample per byte.
    /// </summary>
    public static class MuLawDecoder
    {
        public static void MuLawDecode(byte[] data, out byte[] pcm)
        {
            pcm = new byte[data.Length * 2];
            for (int i = 0; i < data.Length; i++)
            {
                int u = ~data[i] & 0xFF;
                int exponent = (u >> 4) & 0x07;
                int mantissa = u & 0x0F;
                // Example: 0xFF inverts to u = 0, so sample = ((0 + 0x84) << 0) - 0x84 = 0,
                // silence.
                int sample = (((mantissa << 3) + 0x84) << exponent) - 0x84;
                short value = (short)((u & 0x80) != 0 ? -sample : sample);
                pcm[2 * i] = (byte)value;
                pcm[2 * i + 1] = (byte)(value >> 8);
            }
        }
    }
}
