using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Devices.Camera
{
    /// <summary>
    /// Frame counts and rates of a stream, averaged over the last few seconds.
    /// </summary>
    public class StreamStats : IStreamStats
    {
        private readonly object sync = new object();
        private readonly Queue<DateTime> recent = new Queue<DateTime>();

        public int FramesCount { get; private set; }

        public int KeyFramesCount { get; private set; }

        public DateTime LastFrameTime { get; private set; }

        /// <summary>Video frames per second over the last 5 seconds.</summary>
        public double VideoFPSAverage
        {
            get
            {
                lock (sync)
                {
                    Trim(DateTime.Now);
                    return recent.Count / 5.0;
                }
            }
        }

        public void AddVideoFrame(bool keyFrame)
        {
            DateTime now = DateTime.Now;
            lock (sync)
            {
                FramesCount++;
                if (keyFrame)
                    KeyFramesCount++;
                LastFrameTime = now;
                recent.Enqueue(now);
                Trim(now);
            }
        }

        private void Trim(DateTime now)
        {
            while (recent.Count > 0 && (now - recent.Peek()).TotalSeconds > 5)
                recent.Dequeue();
        }
    }
}
