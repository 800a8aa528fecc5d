using System.Diagnostics;

namespace Quasaren.Common.TimeChangeMonitor
{
    /// <summary>
    /// Watches the clock once a second and raises TimeChanged when it jumps against the elapsed
    /// time (someone set the system time) by more than Tolerance.
    /// </summary>
    public partial class TimeChangeMonitor
    {
        private readonly IClock clock;
        private readonly object sync = new object();
        private Timer timer;
        private Stopwatch stopwatch;
        private DateTime lastTime;

        public TimeChangeMonitor(IClock clock)
        {
            this.clock = clock;
        }

        public TimeSpan Tolerance { get; set; } = TimeSpan.FromSeconds(2);

        public TimeSpan Interval { get; set; } = TimeSpan.FromSeconds(1);

        /// <summary>Raised with the expected and the new time after a jump.</summary>
        public event EventHandler<TimeChangedEventArgs> TimeChanged;

        public bool IsRunning => timer != null;

        public void Start()
        {
            lock (sync)
            {
                if (timer != null)
                    return;
                lastTime = clock.Now;
                stopwatch = Stopwatch.StartNew();
                timer = new Timer(_ => Check(), null, Interval, Interval);
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        /// <summary>Compares the clock with the elapsed time since the last check.</summary>
        public void Check()
        {
            TimeChangedEventArgs change = null;
            lock (sync)
            {
                if (stopwatch == null)
                    return;
                DateTime now = clock.Now;
                DateTime expected = lastTime + stopwatch.Elapsed;
                stopwatch.Restart();
                lastTime = now;
                if ((now - expected).Duration() > Tolerance)
                    change = new TimeChangedEventArgs(expected, now);
            }
            if (change != null)
                OnTimeChanged(change);
        }

        protected virtual void OnTimeChanged(TimeChangedEventArgs e)
        {
            TimeChanged?.Invoke(this, e);
        }
    }

    public class TimeChangedEventArgs : EventArgs
    {
        public TimeChangedEventArgs(DateTime expected, DateTime current)
        {
            Expected = expected;
            Current = current;
        }

        public DateTime Expected { get; }

        public DateTime Current { get; }
    }
}
