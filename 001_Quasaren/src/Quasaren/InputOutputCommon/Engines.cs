using Quasaren.Common.Static;

namespace Quasaren.InputOutputCommon.Stream
{
    /// <summary>The supervisors of the video streams; one per program.</summary>
    public class StreamSupervisorsEngine
    {
        public static StreamSupervisorsEngine Instance { get; } = new StreamSupervisorsEngine();
    }
}

namespace Quasaren.InputOutputCommon.Counters
{
    /// <summary>The action counters (ActionCounters.txt of the configuration folder) and the display they are shown on.</summary>
    public class ActionCountersEngine
    {
        public static ActionCountersEngine Instance { get; } = new ActionCountersEngine();

        public List<string> Counters { get; } = new List<string>();

        public Quasaren.Pos.ActionCounterDisplayEngine DisplayEngine { get; private set; }

        public static string FileName => Path.Combine(Paths.ConfigurationDirectory, "ActionCounters.txt");

        public void StartActionCountersList()
        {
            Counters.Clear();
            if (File.Exists(FileName))
                Counters.AddRange(File.ReadAllLines(FileName).Where(l => l.Trim().Length > 0));
        }

        public void ConnectToDisplayEngine(Quasaren.Pos.ActionCounterDisplayEngine displayEngine)
        {
            DisplayEngine = displayEngine;
        }

        /// <summary>Shows every counter on the server's display engine.</summary>
        public void DisplayOnServer_AllCounters()
        {
            DisplayEngine?.Display(Counters);
        }
    }
}

namespace Quasaren.Common.RecordingsEvents
{
    /// <summary>The events of the recordings; one per program.</summary>
    public class RecordingsEventsEngine
    {
        public static RecordingsEventsEngine Instance { get; } = new RecordingsEventsEngine();
    }
}
