namespace Seldelor.Utilities.Date
{
    public static class DateTimeExtensions
    {
        /// <summary>True when more than the given milliseconds have passed since the time.</summary>
        public static bool IsTimeout(this DateTime start, double milliseconds)
        {
            return (DateTime.Now - start).TotalMilliseconds > milliseconds;
        }
    }
}
