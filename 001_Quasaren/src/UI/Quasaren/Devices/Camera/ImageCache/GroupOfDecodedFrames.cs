using Quasaren.Codecs;

namespace Quasaren.Devices.Camera.ImageCache
{
    /// <summary>
    /// The decoders of the video tiles, released together when the program's windows close.
    /// </summary>
    public static class GroupOfDecodedFrames
    {
        private static readonly List<AvDecoder> decoders = new List<AvDecoder>();

        public static AvDecoder CreateDecoder()
        {
            AvDecoder decoder = new AvDecoder();
            lock (decoders)
                decoders.Add(decoder);
            return decoder;
        }

        public static void ReleaseDecoders()
        {
            lock (decoders)
            {
                foreach (AvDecoder decoder in decoders)
                    decoder.Dispose();
                decoders.Clear();
            }
        }
    }
}
