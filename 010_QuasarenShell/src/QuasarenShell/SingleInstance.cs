using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace QuasarenShell
{
    /// <summary>
    /// Keeps one shell per machine: a named mutex marks the running copy, and a second copy brings
    /// the first one's window to the front before it exits.
    /// </summary>
    public static class SingleInstance
    {
        private const int SW_RESTORE = 9;
        public static string NAME = "TalraRoShell";

        /// <summary>
        /// Kept for the whole run, so the mutex stays held until the process ends.
        /// </summary>
        static Mutex mutex;

        /// <summary>
        /// Returns true only when this call created the mutex, i.e. no other copy is running.
        /// </summary>
        public static bool Start()
        {
            bool createdNew;
            mutex = new Mutex(true, "Global\\" + NAME, out createdNew);
            return createdNew;
        }

        /// <summary>
        /// Restores and activates the main window of the other running copy.
        /// </summary>
        public static void ShowFirstInstance()
        {
            var current = Process.GetCurrentProcess();
            var first = Process.GetProcessesByName(current.ProcessName).FirstOrDefault(p => p.Id != current.Id);
            if (first == null || first.MainWindowHandle == System.IntPtr.Zero)
                return;
            Win32.ShowWindow(first.MainWindowHandle, SW_RESTORE);
            Win32.SetForegroundWindow(first.MainWindowHandle);
        }
    }
}
