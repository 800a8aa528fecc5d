/*
 * Thin wrappers over Convert. FromHexString throws on odd-length or non-hex input, and ToHexString
 * returns uppercase text.
 */
using System;

namespace SharpMp4
{
    public class Utilities
    {
        public static byte[] FromHexString(string hex)
        {
            return Convert.FromHexString(hex);
        }
        public static string ToHexString(byte[] data)
        {
            return Convert.ToHexString(data);
        }
    }
}
