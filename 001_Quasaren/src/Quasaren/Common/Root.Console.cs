using System.Runtime.InteropServices;
using Quasaren.Common.Configuration;

namespace Quasaren.Common
{
    /// <summary>What the server console's main window keeps in Root.</summary>
    public partial class Root
    {
        /// <summary>The PTZ keyboard controller connected to the main window (null when none).</summary>
        public static object Controller { get; set; }

        /// <summary>Settings of the modules (events snapshot window).</summary>
        public static ModulesSetup ModulesSetup { get; set; } = new ModulesSetup();

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint flags);

        private const uint ES_CONTINUOUS = 0x80000000, ES_DISPLAY_REQUIRED = 0x2, ES_SYSTEM_REQUIRED = 0x1;

        /// <summary>
        /// Keeps the monitor on (true) or lets it sleep again (false); where the system has no such
        /// call, the monitor is left to it.
        /// </summary>
        public static void KeepMonitorActive(bool active)
        {
            try
            {
                SetThreadExecutionState(active ? ES_CONTINUOUS | ES_DISPLAY_REQUIRED | ES_SYSTEM_REQUIRED : ES_CONTINUOUS);
            }
            catch (Exception)
            {
            }
        }
    }
}

namespace Quasaren.Common.Configuration
{
    public class ModulesSetup
    {
        public EventSnapshotSetup EventSnapshot { get; set; } = new EventSnapshotSetup();

        public class EventSnapshotSetup
        {
            /// <summary>How many event images the slide show window keeps.</summary>
            public int NumberOfImagesShowOnWindow { get; set; } = 20;
        }
    }
}
