using Quasaren.Common.Interfaces;
using Quasaren.Common.Static;

namespace Quasaren.Vss.Devices
{
    /// <summary>
    /// The extra MAC addresses of Calsavex devices this installation accepts
    /// (CalsavexMACs.txt in the configuration folder, one address a line).
    /// </summary>
    public class CalsavexMacExtender
    {
        public static string FileName => Path.Combine(Paths.ConfigurationDirectory, "CalsavexMACs.txt");

        public List<string> AllowedMacList { get; } = new List<string>();

        /// <summary>False when the list file is missing or unreadable.</summary>
        public bool Load()
        {
            try
            {
                if (!File.Exists(FileName))
                    return false;
                AllowedMacList.Clear();
                AllowedMacList.AddRange(File.ReadAllLines(FileName).Select(l => l.Trim()).Where(l => l.Length > 0));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Save(ICmd cmd)
        {
            Directory.CreateDirectory(Paths.ConfigurationDirectory);
            File.WriteAllLines(FileName, AllowedMacList.Distinct());
        }
    }

    public static class CalsavexMACs
    {
        /// <summary>The accepted extra MAC addresses, as loaded last.</summary>
        public static List<string> ExtendedMACs { get; private set; } = new List<string>();

        public static void LoadExtendedMACs()
        {
            var extender = new CalsavexMacExtender();
            ExtendedMACs = extender.Load() ? extender.AllowedMacList : new List<string>();
        }
    }
}
