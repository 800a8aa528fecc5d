using Quasaren.Common.Static;

namespace Quasaren.Pos
{
    /// <summary>The POS (cash register) engine: the terminals listed in Pos.txt of the configuration folder.</summary>
    public class Pos_engine
    {
        public static Pos_engine Instance { get; } = new Pos_engine();

        public List<string> PosList { get; } = new List<string>();

        public static string FileName => Path.Combine(Paths.ConfigurationDirectory, "Pos.txt");

        /// <summary>Reads the terminals; none when the file is missing.</summary>
        public void StartPosList()
        {
            PosList.Clear();
            if (File.Exists(FileName))
                PosList.AddRange(File.ReadAllLines(FileName).Where(l => l.Trim().Length > 0));
        }
    }

    /// <summary>Shows the action counters on the server (the counters engine connects to it).</summary>
    public class ActionCounterDisplayEngine
    {
        public static ActionCounterDisplayEngine Instance { get; } = new ActionCounterDisplayEngine();

        /// <summary>The counters shown now.</summary>
        public List<string> Displayed { get; } = new List<string>();

        public void Display(IEnumerable<string> counters)
        {
            lock (Displayed)
            {
                Displayed.Clear();
                Displayed.AddRange(counters);
            }
        }
    }
}
