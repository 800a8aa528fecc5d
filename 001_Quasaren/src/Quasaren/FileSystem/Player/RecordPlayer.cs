/*
 * Plays back a recorder's chunk files as timed frames. Initialize takes a snapshot of the segment
 * list, loads the chunk that holds the requested time, moves back to a key frame and shows it
 * paused. PlayForward and PlayReverse then start a background thread that steps and emits frames
 * until it runs out of frames or the state leaves a playing value. The segments, frames, segment
 * index and position are shared between that thread and callers, and are only changed under sync.
 */
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Interfaces;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.FileSystem.Recorder;

namespace Quasaren.FileSystem.Player
{
    /// <summary>
    /// Plays the chunks of a Recorder: each access unit of a chunk is timed by the chunk's start
    /// and frame time; frames go to the output callback on the player's own thread.
    /// </summary>
    public class RecordPlayer : IPlayer
    {
        private readonly object sync = new object();
        private readonly Func<Quasaren.FileSystem.Recorder.Recorder> recorder;
        private readonly Action<DataFrame> output;
        /// <summary>
        /// Snapshot from Initialize; chunks recorded after that call are not seen until Initialize
        /// is called again.
        /// </summary>
        private List<RecordSegment> segments = new List<RecordSegment>();
        /// <summary>
        /// Stays -1 until a chunk has loaded; StartThread refuses to play while it is -1.
        /// </summary>
        private int segmentIndex = -1;
        private List<DataFrame> frames = new List<DataFrame>();
        private int position;
        private Thread thread;
        /// <summary>
        /// Volatile because the playback thread polls it to decide whether to keep running.
        /// </summary>
        private volatile PlayState state = PlayState.Stopped;

        public RecordPlayer(Func<Quasaren.FileSystem.Recorder.Recorder> recorder, Action<DataFrame> output)
        {
            this.recorder = recorder;
            this.output = output;
        }

        public PlayState State => state;

        public DateTime CurrentTime { get; private set; }

        public double Speed { get; set; } = 1.0;

        public bool Initialize(DateTime time)
        {
            // Stops any running playback before the shared lists are replaced.
            StopThread();
            lock (sync)
            {
                segments = recorder()?.Segments ?? new List<RecordSegment>();
                // Picks the first chunk that ends after the requested time; if every chunk ended
                // earlier, there is nothing to show.
                int s = segments.FindIndex(x => x.End > time);
                if (s < 0)
                {
                    state = PlayState.Stopped;
                    return false;
                }
                if (!LoadSegment(s))
                    return false;
                // Frame index from the time offset. For example, a chunk starting at 10:00:00 with
                // a 40 ms frame time and a request for 10:00:01 gives 25. A request before the
                // start gives 0, and a zero frame time is treated as one tick.
                int target = time <= segments[s].Start ? 0 : (int)((time - segments[s].Start).Ticks / Math.Max(1, segments[s].FrameTime.Ticks));
                target = Math.Min(Math.Max(target, 0), frames.Count - 1);
                int key = target;
                // Walks back to the nearest full frame so the decoder starts from a key frame.
                while (key > 0 && !frames[key].IsFullFrame)
                    key--;
                position = key;
                Emit();
                state = PlayState.Paused;
                return true;
            }
        }

        public bool PlayForward()
        {
            return StartThread(PlayState.Playing);
        }

        public bool PlayReverse()
        {
            return StartThread(PlayState.PlayingReverse);
        }

        public bool Pause()
        {
            if (state == PlayState.Stopped)
                return false;
            StopThread();
            state = PlayState.Paused;
            return true;
        }

        public void Stop()
        {
            StopThread();
            state = PlayState.Stopped;
        }

        private bool StartThread(PlayState newState)
        {
            lock (sync)
                if (segmentIndex < 0)
                    return false;
            StopThread();
            state = newState;
            thread = new Thread(Run) { IsBackground = true, Name = "RecordPlayer" };
            thread.Start();
            return true;
        }

        private void StopThread()
        {
            PlayState old = state;
            // Any non-playing state makes Run's loop exit; a previous Stopped state is restored
            // afterwards.
            state = PlayState.Paused;
            // Joining from the playback thread itself would deadlock, so that case skips the wait,
            // which lasts at most 2 s.
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join(2000);
            thread = null;
            if (old == PlayState.Stopped)
                state = PlayState.Stopped;
        }

        private void Run()
        {
            while (state == PlayState.Playing || state == PlayState.PlayingReverse)
            {
                TimeSpan wait;
                lock (sync)
                {
                    // Reverse play jumps from key frame to key frame, not frame by frame.
                    bool moved = state == PlayState.Playing ? StepForward() : StepBackToKeyFrame();
                    if (!moved)
                    {
                        state = PlayState.Paused;
                        break;
                    }
                    Emit();
                    wait = segments[segmentIndex].FrameTime;
                    if (state == PlayState.PlayingReverse)
                        wait = TimeSpan.FromTicks(wait.Ticks * 10);
                }
                // Dividing by Speed scales the wait: 40 ms at speed 2 gives 20 ms. Speeds under
                // 0.01, including zero or negative, count as 0.01.
                Thread.Sleep(TimeSpan.FromTicks((long)(wait.Ticks / Math.Max(0.01, Speed))));
            }
        }

        private bool StepForward()
        {
            if (position + 1 < frames.Count)
            {
                position++;
                return true;
            }
            // At the end of a chunk, playback moves on to the first frame of the next chunk.
            if (segmentIndex + 1 < segments.Count && LoadSegment(segmentIndex + 1))
            {
                position = 0;
                return true;
            }
            return false;
        }

        private bool StepBackToKeyFrame()
        {
            for (int p = position - 1; p >= 0; p--)
                if (frames[p].IsFullFrame)
                {
                    position = p;
                    return true;
                }
            if (segmentIndex > 0 && LoadSegment(segmentIndex - 1))
            {
                // Setting the position to Count makes the recursive search start at the last frame
                // of the previous chunk.
                position = frames.Count;
                return StepBackToKeyFrame();
            }
            return false;
        }

        private bool LoadSegment(int index)
        {
            RecordSegment seg = segments[index];
            string path = Path.Combine(recorder().RootFolder, seg.FileName);
            if (!File.Exists(path))
                return false;
            // Reads the whole chunk into memory. Frame n is stamped at Start + n × FrameTime.
            AnnexBReader reader = new AnnexBReader(File.ReadAllBytes(path), seg.Codec);
            List<DataFrame> list = new List<DataFrame>();
            DataFrame f;
            while ((f = reader.ReadAccessUnit(seg.Start + TimeSpan.FromTicks(seg.FrameTime.Ticks * list.Count))) != null)
                list.Add(f);
            // A missing or empty chunk leaves frames and segmentIndex unchanged.
            if (list.Count == 0)
                return false;
            frames = list;
            segmentIndex = index;
            return true;
        }

        private void Emit()
        {
            DataFrame frame = frames[position];
            CurrentTime = frame.Timestamp;
            // Called while sync is held, so the output callback runs under the player's lock.
            output(frame);
        }
    }
}
