// Stand-in for the video codec library (AvDecoder, a native H.264/H.265 decoder). It decodes
// nothing: each video frame gives a blank picture of the frame's size (352x288 when the frame
// does not say), so the video windows can show where a picture would be.
using System;
using System.Drawing;
using Quasaren.Common.Base.DataStream;

namespace Quasaren.Codecs
{
    public class AvDecoder : IDisposable
    {
        private bool disposed;

        /// <summary>The picture of a video frame; null for audio frames or after Dispose.</summary>
        public Bitmap Decode(DataFrame frame)
        {
            if (disposed || frame == null || !frame.IsVideoFrame)
                return null;
            int width = frame.VideoHeader.Width > 0 ? frame.VideoHeader.Width : 352;
            int height = frame.VideoHeader.Height > 0 ? frame.VideoHeader.Height : 288;
            Bitmap picture = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(picture))
                g.Clear(Color.DimGray);
            return picture;
        }

        public void Dispose()
        {
            disposed = true;
        }
    }
}
