using System.Xml.Serialization;

namespace Quasaren.Common.Configuration
{
    /// <summary>
    /// General settings of the server console (Root.Setup), kept as Setup.nconfig in the
    /// configuration storage.
    /// </summary>
    public class QuasarenSetup
    {
        public const string StorageName = "Setup";

        /// <summary>Set when the program closed through its closing splash.</summary>
        public bool WasShutDownGracefully { get; set; } = true;

        public bool DebugLogger { get; set; }

        public bool EnableDiagnosticWindow { get; set; }

        /// <summary>False refuses a shutdown of the operating system while the program runs.</summary>
        public bool AllowSystemShutdown { get; set; } = true;

        /// <summary>Playback windows open floating.</summary>
        public bool FloatPlbWin { get; set; }

        /// <summary>False keeps the monitor on while the main window is open.</summary>
        public bool AllowMonitorUnActive { get; set; } = true;

        [XmlIgnore]
        public FreeSpace requiredFreeSpace = new FreeSpace();

        /// <summary>Free disk space (GB) below which the start reports a warning or an error.</summary>
        public FreeSpace RequiredFreeSpace
        {
            get { return requiredFreeSpace; }
            set { requiredFreeSpace = value ?? new FreeSpace(); }
        }

        public static QuasarenSetup LoadFromFile()
        {
            return TalraRo.Configuration.Storage.Load<QuasarenSetup>(StorageName) ?? new QuasarenSetup();
        }

        public bool SaveToFile()
        {
            return TalraRo.Configuration.Storage.Save(StorageName, this);
        }

        public class FreeSpace
        {
            public double SystemDiskWarning { get; set; } = 5;

            public double SystemDiskError { get; set; } = 1;

            public double RecordingsDisksWarning { get; set; } = 10;

            public double RecordingsDisksError { get; set; } = 2;
        }
    }
}
