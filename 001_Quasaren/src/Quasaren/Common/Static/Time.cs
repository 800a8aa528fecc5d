namespace Quasaren.Common.Static
{
    /// <summary>
    /// Trial period of the installation and timeout checks.
    /// </summary>
    public static class Time
    {
        public static DateTime InstallationStart { get; set; }

        public static DateTime InstallationEnd { get; set; }

        /// <summary>True when more than the given seconds have passed since start.</summary>
        public static bool IsTimeout(double seconds, DateTime start)
        {
            return (DateTime.Now - start).TotalSeconds > seconds;
        }
    }
}
