namespace Quasaren.Services
{
    /// <summary>
    /// How the program was started: as a Windows service (no desktop) or interactively.
    /// </summary>
    public static class QuasarenService
    {
        /// <summary>True when the program runs as a Windows service (never off Windows).</summary>
        public static bool IsService()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && !Environment.UserInteractive;
        }
    }
}
