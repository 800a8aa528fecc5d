namespace Quasaren.Common.Static
{
    /// <summary>
    /// Every data folder of the product. The base folder comes from the QUASAREN_DATA environment
    /// variable and defaults to ".quasaren" in the user's home folder; every other folder lies
    /// under it unless a caller sets it elsewhere.
    /// </summary>
    public static class Paths
    {
        public const string DataDirectoryVariable = "QUASAREN_DATA";

        private static string defaultExportPath;
        private static string quasarenTempDirectory;
        private static string quasarenImagesDirectory;

        /// <summary>Base folder of all data; read anew on each call so the variable can change.</summary>
        public static string AppDataDirectory
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable(DataDirectoryVariable);
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".quasaren");
                return dir;
            }
        }

        /// <summary>Folder of the running program.</summary>
        public static string AppDirectory => AppDomain.CurrentDomain.BaseDirectory;

        public static string ConfigurationDirectory => Path.Combine(AppDataDirectory, "Configuration");

        /// <summary>Per-group folders (Users\&lt;group id&gt;) under the configuration folder.</summary>
        public static string UsersConfigurationDirectory => Path.Combine(ConfigurationDirectory, "Users");

        public static string LogDirectory => Path.Combine(AppDataDirectory, "Logs");

        public static string DefaultExportPath
        {
            get { return defaultExportPath ?? Path.Combine(AppDataDirectory, "Export"); }
            set { defaultExportPath = value; }
        }

        public static string QuasarenTempDirectory
        {
            get { return quasarenTempDirectory ?? Path.Combine(AppDataDirectory, "Temp"); }
            set { quasarenTempDirectory = value; }
        }

        public static string QuasarenImagesDirectory
        {
            get { return quasarenImagesDirectory ?? Path.Combine(AppDataDirectory, "Images"); }
            set { quasarenImagesDirectory = value; }
        }

        /// <summary>Full path of a file in the log folder; the folder is created when missing.</summary>
        public static string GetLogPath(string fileName)
        {
            Directory.CreateDirectory(LogDirectory);
            return Path.Combine(LogDirectory, fileName);
        }

        /// <summary>Full path of a file in the configuration folder; the folder is created when missing.</summary>
        public static string GetConfigurationPath(string fileName)
        {
            Directory.CreateDirectory(ConfigurationDirectory);
            return Path.Combine(ConfigurationDirectory, fileName);
        }

        /// <summary>True when the path lies in the base data folder.</summary>
        public static bool IsDefaultAppDataPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            string root = Path.GetFullPath(AppDataDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
