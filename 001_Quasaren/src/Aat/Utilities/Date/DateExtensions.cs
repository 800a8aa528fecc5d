namespace Aat.Utilities.Date
{
    public static class DateExtensions
    {
        /// <summary>True when more than the given milliseconds have passed since the time.</summary>
        public static bool IsTimeout(this DateTime start, int milliseconds)
        {
            return (DateTime.Now - start).TotalMilliseconds > milliseconds;
        }
    }
}
