// Stand-in for Swan.Formatters.Json of the Swan library (not served): serializes with
// System.Text.Json.
using System.Text.Json;

namespace Swan.Formatters
{
    public static class Json
    {
        /// <summary>The object as JSON text, indented when format is true.</summary>
        public static string Serialize(object obj, bool format = false)
        {
            return JsonSerializer.Serialize(obj, new JsonSerializerOptions { WriteIndented = format });
        }
    }
}
