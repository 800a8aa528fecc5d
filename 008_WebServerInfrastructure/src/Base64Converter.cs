/*
 * Converts UTF-8 text to and from Base64, returning null instead of throwing; for example "ab"
 * encodes to "YWI=" and decodes back.
 */
using System;
using System.Text;

namespace WebServer.Infrastructure
{
    public static class Base64Converter
    {
        public static string StringToBase64(string inputString)
        {
            if (inputString == null)
            {
                return null;
            }
            var base64String = Convert.ToBase64String(Encoding.UTF8.GetBytes(inputString));
            return base64String;
        }

        public static string Base64ToString(string base64String)
        {
            // A null or malformed Base64 input throws inside, and the catch turns that into a null
            // result.
            try
            {
                byte[] decodedBytes = Convert.FromBase64String(base64String);
                string decodedString = Encoding.UTF8.GetString(decodedBytes);
                return decodedString;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
