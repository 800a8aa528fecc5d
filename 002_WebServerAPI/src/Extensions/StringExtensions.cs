using WebServer.Infrastructure;

namespace WebServer.API.Extensions
{
    public static class StringExtensions
    {
        /// <summary>The UTF-8 text of a Base64 string; null when it is null or not Base64.</summary>
        public static string Base64ToString(this string base64)
        {
            return Base64Converter.Base64ToString(base64);
        }
    }
}
