using System.Drawing;

namespace Quasaren.Common
{
    /// <summary>Temperature range of a face measured by a camera's analytics.</summary>
    public enum FaceTemperatureRanges
    {
        Unknown,
        Low,
        SlightlyLow,
        Normal,
        Medium,
        Hight,
        Critical
    }

    /// <summary>A camera's detection: its snapshot, text, temperature range and time.</summary>
    public class VideoDetectionEventArgs : EventArgs
    {
        public Image Image { get; set; }

        public string Message { get; set; }

        public FaceTemperatureRanges Ranges { get; set; }

        public DateTime TimeStamp { get; set; }
    }

    /// <summary>
    /// The detections with images: the last ones kept (VideoDetectionEvent, at most Capacity) and
    /// EventOccurred raised for each new one.
    /// </summary>
    public class EventsImagesModule
    {
        private readonly object sync = new object();
        private readonly List<VideoDetectionEventArgs> events = new List<VideoDetectionEventArgs>();

        public int Capacity { get; set; } = 100;

        public event EventHandler<VideoDetectionEventArgs> EventOccurred;

        public List<VideoDetectionEventArgs> VideoDetectionEvent
        {
            get { lock (sync) return events.ToList(); }
        }

        public void Add(VideoDetectionEventArgs detection)
        {
            lock (sync)
            {
                events.Add(detection);
                if (events.Count > Capacity)
                    events.RemoveAt(0);
            }
            EventOccurred?.Invoke(this, detection);
        }
    }

    public partial class Root
    {
        public static EventsImagesModule EventsImagesModule { get; } = new EventsImagesModule();
    }
}
