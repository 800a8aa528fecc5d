using System;

namespace Quasaren.QuasarenPlayer.Exceptions
{
    /// <summary>
    /// The file does not begin with a PAK header (wrong mark or version, or it is cut short).
    /// </summary>
    public class PAKFileHeaderException : Exception
    {
        public PAKFileHeaderException(string message) : base(message)
        {
        }
    }
}
