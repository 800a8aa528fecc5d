using Quasaren.Common.Base.DataStream;

namespace Quasaren.Devices.Camera
{
    /// <summary>
    /// Frame rates of a stream as a sender sees them: video and audio frames per second, averaged
    /// over the last two seconds of frames (by their arrival).
    /// </summary>
    public class CameraStats
    {
        private static readonly TimeSpan Window = TimeSpan.FromSeconds(2);
        private readonly Queue<DateTime> video = new Queue<DateTime>();
        private readonly Queue<DateTime> audio = new Queue<DateTime>();

        public double VideoFPSAverage { get; private set; }

        public double AudioFPSAverage { get; private set; }

        public void UpdateStreamStatistics(DataFrame frame)
        {
            var now = DateTime.Now;
            if (frame.IsVideoFrame)
                VideoFPSAverage = Add(video, now);
            else if (frame.IsAudioFrame)
                AudioFPSAverage = Add(audio, now);
        }

        private static double Add(Queue<DateTime> times, DateTime now)
        {
            times.Enqueue(now);
            while (now - times.Peek() > Window)
                times.Dequeue();
            if (times.Count < 2)
                return 0;
            var span = (now - times.Peek()).TotalSeconds;
            return span > 0 ? (times.Count - 1) / span : 0;
        }
    }
}
