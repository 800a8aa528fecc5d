namespace Quasaren.Common.TimeChangeMonitor
{
    /// <summary>
    /// Source of the current time.
    /// </summary>
    public interface IClock
    {
        DateTime Now { get; }
    }

    /// <summary>
    /// The system clock.
    /// </summary>
    public class SystemClock : IClock
    {
        public DateTime Now => DateTime.Now;
    }
}
