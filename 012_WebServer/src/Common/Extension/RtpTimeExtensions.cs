namespace Common.Extension
{
    /// <summary>
    /// Conversions between RTP timestamp units (ticks of the media clock) and milliseconds.
    /// </summary>
    public static class RtpTimeExtensions
    {
        /// <summary>An RTP timestamp as milliseconds at the given clock rate (e.g. 8000 ticks at 8000 Hz = 1000).</summary>
        public static long ToDurationMillisecondsInt(this uint timestamp, int clockRate)
        {
            return clockRate > 0 ? (long)timestamp * 1000 / clockRate : 0;
        }

        /// <summary>Milliseconds as RTP timestamp units at the given clock rate (e.g. 20 ms at 8000 Hz = 160).</summary>
        public static uint ToRtpUnits(this double milliseconds, int clockRate)
        {
            return (uint)Math.Round(milliseconds * clockRate / 1000.0);
        }
    }
}
