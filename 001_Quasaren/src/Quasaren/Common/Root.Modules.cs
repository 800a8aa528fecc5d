using Quasaren.Common.Interfaces.InputOutput.IO;
using Quasaren.Common.Interfaces.IntegrityManager;
using Quasaren.Common.Interfaces.WatchDog;

namespace Quasaren.Common
{
    /// <summary>The modules the server console's launcher creates at start.</summary>
    public partial class Root
    {
        public static IWatchDog WatchDog { get; set; }

        public static Base.Schedule.DefaultScheduleStates DefaultScheduleState { get; set; }

        public static global::Quasaren.Net.Firewall.Firewall Firewall { get; set; }

        public static global::Quasaren.Net.QuasarenRtspServer.QuasarenRtspServer_Engine.QuasarenRtspServer QuasarenRtspServer { get; set; }

        public static global::Quasaren.Net.PlaybackServer.PlaybackServer_Engine.PlaybackServer PlayBackServer { get; set; }

        public static IInputOutputEngine InputOutputEngine { get; set; }

        public static global::Quasaren.Pos.Pos_engine PosssEngine { get; set; }

        /// <summary>The source of the POS texts shown over the video.</summary>
        public static global::Quasaren.Pos.Pos_engine IPosText { get; set; }

        public static global::Quasaren.InputOutputCommon.Stream.StreamSupervisorsEngine SupervisorsEngine { get; set; }

        public static RecordingsEvents.RecordingsEventsEngine RecordingsEventsEngine { get; set; }

        public static global::Quasaren.InputOutputCommon.Counters.ActionCountersEngine CountersEngine { get; set; }

        public static global::AVIExport.AviExport_Engine.AviExport AviExport { get; set; }

        public static global::Quasaren.LogSystem.LogSystem_Engine.Nlog.QuasarenLog AdditionalLog { get; set; }

        public static QuasarenServerSettings ServerSettings { get; set; }

        public static IIntegrityJobManager IntegrityJobManager { get; set; }

        /// <summary>The old built-in HTTP server; this program has none (the web server is its own module).</summary>
        public static HttpServerModule HttpServer { get; set; }

        /// <summary>True when the Windows time service is there (it can serve the time to the cameras).</summary>
        public static bool IsW32TimeService => Environment.OSVersion.Platform == PlatformID.Win32NT
            && Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\W32Time") != null;
    }

    /// <summary>Settings of the server mode's servers, created at start.</summary>
    public class QuasarenServerSettings
    {
    }

    /// <summary>An HTTP server that runs after the start only when Autorun is set.</summary>
    public class HttpServerModule
    {
        public bool Autorun { get; set; }

        public bool IsRunning { get; private set; } = true;

        public void Stop()
        {
            IsRunning = false;
        }
    }
}
