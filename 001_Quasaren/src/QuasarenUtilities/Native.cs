using System.Diagnostics;
using System.Runtime.InteropServices;
using Quasaren.Common.Static;

namespace QuasarenUtilities
{
    /// <summary>Where Windows looks for the program's native libraries.</summary>
    public static class DllDir
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool SetDllDirectory(string path);

        /// <summary>
        /// Adds the folder of this process's architecture (x64 or x86 beside the program) to the
        /// search path; elsewhere the libraries beside the program are found as they are.
        /// </summary>
        public static void ConfigureSearchPaths()
        {
            string folder = Path.Combine(Paths.AppDirectory, Environment.Is64BitProcess ? "x64" : "x86");
            if (!Directory.Exists(folder))
                return;
            try
            {
                SetDllDirectory(folder);
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>The DirectShow filters the program brings (Filters\*.ax beside it).</summary>
    public static class DirectShowHelper
    {
        public static string FiltersDirectory => Path.Combine(Paths.AppDirectory, "Filters");

        /// <summary>Registers each filter silently with regsvr32.</summary>
        public static void RegisterDirectShowFilters()
        {
            if (!Directory.Exists(FiltersDirectory))
                return;
            foreach (string filter in Directory.GetFiles(FiltersDirectory, "*.ax"))
            {
                using (Process process = Process.Start(new ProcessStartInfo("regsvr32", "/s \"" + filter + "\"") { UseShellExecute = false, CreateNoWindow = true }))
                    process?.WaitForExit(10000);
            }
        }
    }
}
