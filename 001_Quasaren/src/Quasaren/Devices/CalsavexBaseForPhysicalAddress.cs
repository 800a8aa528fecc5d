using Quasaren.Common.Static;

namespace Quasaren.Devices
{
    /// <summary>The accepted MAC addresses as the first QUASAREN kept them (one a line in its parameter file).</summary>
    public class CalsavexBaseForPhysicalAddress
    {
        public List<string> AllowedMacList { get; } = new List<string>();

        /// <summary>Reads the old parameter file of the configuration folder; false when it is missing.</summary>
        public bool LoadFromQUASAREN1(string fileName)
        {
            string path = Path.Combine(Paths.ConfigurationDirectory, fileName);
            if (!File.Exists(path))
                return false;
            AllowedMacList.AddRange(File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0));
            return true;
        }
    }
}
