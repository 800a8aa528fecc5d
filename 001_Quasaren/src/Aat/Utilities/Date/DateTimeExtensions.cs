namespace Aat.Utilities.Date
{
    /// <summary>
    /// The same extension as Seldelor.Utilities.Date, under the name some files use.
    /// </summary>
    public static class DateTimeExtensions
    {
        public static bool IsTimeout(this DateTime start, double milliseconds)
        {
            return Seldelor.Utilities.Date.DateTimeExtensions.IsTimeout(start, milliseconds);
        }
    }
}
