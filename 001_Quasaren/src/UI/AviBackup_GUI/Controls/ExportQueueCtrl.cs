using System.Windows.Forms;
using Quasaren.Common.Static;

namespace AviBackup_GUI.Controls
{
    /// <summary>The queue of AVI exports.</summary>
    public class ExportQueueCtrl : UserControl
    {
        /// <summary>The queued exports, kept in ExportQueue.txt of the configuration folder (one a line).</summary>
        public class ExportQueue
        {
            public static ExportQueue Instance { get; } = new ExportQueue();

            public List<string> Items { get; } = new List<string>();

            public static string FileName => Path.Combine(Paths.ConfigurationDirectory, "ExportQueue.txt");

            public void LoadFromFile()
            {
                Items.Clear();
                if (File.Exists(FileName))
                    Items.AddRange(File.ReadAllLines(FileName).Where(l => l.Trim().Length > 0));
            }
        }
    }
}
