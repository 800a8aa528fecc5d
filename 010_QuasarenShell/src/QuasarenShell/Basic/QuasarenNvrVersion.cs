using System.Text.RegularExpressions;

namespace QuasarenShell.Basic
{
    /// <summary>
    /// The hardware generation of the QUASAREN NVR the shell runs on, read from the model string
    /// that the maker writes into the OEM information (e.g. "QUASAREN NVR v7.1"). A model without a
    /// "v" number (e.g. "NVR-7617v-ht") is of an older generation.
    /// </summary>
    public class QuasarenNvrVersion
    {
        private static readonly QuasarenNvrVersion instance = new QuasarenNvrVersion();

        /// <summary>
        /// A "v" that does not end a word part, followed by the generation number.
        /// </summary>
        private static readonly Regex versionPattern = new Regex(@"(?<![A-Za-z0-9])[vV](\d+)");

        private int generation;

        public static QuasarenNvrVersion Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The model string as given to SetVersion, shown as the firmware line of the shell.
        /// </summary>
        public string HardwareString { get; private set; } = "";

        /// <summary>
        /// True from generation 7 on; these units run the newer Windows shell host and have the
        /// Windows settings app.
        /// </summary>
        public bool IsVersionSevenOrGreater
        {
            get { return generation >= 7; }
        }

        public void SetVersion(string hardware)
        {
            HardwareString = hardware ?? "";
            var match = versionPattern.Match(HardwareString);
            generation = match.Success ? int.Parse(match.Groups[1].Value) : 0;
        }
    }
}
