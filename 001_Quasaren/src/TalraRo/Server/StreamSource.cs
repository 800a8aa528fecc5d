using System.Collections.Concurrent;
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Devices;
using Quasaren.Common.Interfaces.Devices;

namespace TalraRo.Server
{
    /// <summary>
    /// Queues the frames a stream raises until the client takes them. At most MaxQueuedFrames wait:
    /// a slow client loses the oldest. With startWithKeyFrame, frames before the first key frame are
    /// dropped, so a decoder starts on a whole picture. A source whose client has taken no frame
    /// for IdleTimeout lets go of the stream (its client is gone).
    /// </summary>
    public abstract class StreamSource : IStreamSource
    {
        public const int MaxQueuedFrames = 200;

        public static readonly TimeSpan IdleTimeout = TimeSpan.FromSeconds(30);

        private readonly ConcurrentQueue<DataFrame> frames = new ConcurrentQueue<DataFrame>();
        private bool waitingForKeyFrame;
        private DateTime lastTaken = DateTime.Now;

        /// <summary>Raised once the source has let go of its stream.</summary>
        public event EventHandler Detached;

        protected StreamSource(ICameraStream stream, bool startWithKeyFrame)
        {
            Stream = stream;
            waitingForKeyFrame = startWithKeyFrame;
        }

        public ICameraStream Stream { get; }

        public StreamDescribe StreamInfo => Stream.StreamInfo;

        public DataFrame NextFrame()
        {
            lastTaken = DateTime.Now;
            return frames.TryDequeue(out var frame) ? frame : null;
        }

        protected void OnFrame(object sender, DataFrame frame)
        {
            if (frame == null)
                return;
            if (DateTime.Now - lastTaken > IdleTimeout)
            {
                Detach();
                return;
            }
            if (waitingForKeyFrame)
            {
                if (!(frame.IsVideoFrame && frame.IsFullFrame))
                    return;
                waitingForKeyFrame = false;
            }
            frames.Enqueue(frame);
            while (frames.Count > MaxQueuedFrames)
                frames.TryDequeue(out _);
        }

        /// <summary>Stops taking frames from the stream.</summary>
        public void Detach()
        {
            Unsubscribe();
            while (frames.TryDequeue(out _))
            {
            }
            Detached?.Invoke(this, EventArgs.Empty);
        }

        protected abstract void Unsubscribe();
    }

    public class LiveSource : StreamSource, ILiveSource
    {
        private readonly ILiveStream live;

        public LiveSource(ILiveStream live, bool startWithKeyFrame) : base(live as ICameraStream, startWithKeyFrame)
        {
            this.live = live;
            live.FrameReceived += OnFrame;
        }

        protected override void Unsubscribe()
        {
            live.FrameReceived -= OnFrame;
        }
    }

    public class PlaybackSource : StreamSource, IPlaybackSource
    {
        private readonly IPlaybackStream playback;

        public PlaybackSource(IPlaybackStream playback) : base(playback, false)
        {
            this.playback = playback;
            playback.FrameReceived += OnFrame;
        }

        protected override void Unsubscribe()
        {
            playback.FrameReceived -= OnFrame;
        }
    }
}
