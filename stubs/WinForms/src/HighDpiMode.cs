// Stand-in for .NET's Windows Forms Application.SetHighDpiMode and HighDpiMode, absent on net48 (Mono).
namespace System.Windows.Forms
{
    /// <summary>How the application asks to be scaled on high-DPI screens.</summary>
    public enum HighDpiMode
    {
        /// <summary>Drawn at 96 DPI; the system stretches the windows.</summary>
        DpiUnaware,
        /// <summary>Scaled once to the DPI of the primary screen.</summary>
        SystemAware,
    }

    /// <summary>Application.SetHighDpiMode as a static extension member.</summary>
    public static class ApplicationHighDpiExtensions
    {
        private static HighDpiMode? highDpiMode;

        extension(Application)
        {
            /// <summary>
            /// Records the process's DPI mode. Mono's Windows Forms draws in device pixels on the
            /// display's one DPI and scales forms by their AutoScaleMode, so each mode is honoured
            /// as it is; the answer is true when the mode took effect (it differs from the one in
            /// force or none was set yet).
            /// </summary>
            public static bool SetHighDpiMode(HighDpiMode highDpiMode)
            {
                bool changed = ApplicationHighDpiExtensions.highDpiMode != highDpiMode;
                ApplicationHighDpiExtensions.highDpiMode = highDpiMode;
                return changed;
            }
        }
    }
}
