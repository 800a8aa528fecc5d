using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Quasaren.Common.Static;

namespace QuasarenShell
{
    /// <summary>
    /// Settings of the shell, kept as XML in the configuration folder: the programs that logout
    /// leaves running and the automatic logout.
    /// </summary>
    public class ShellConfig
    {
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(ShellConfig));

        /// <summary>
        /// Parts of program paths or names that CloseUnusedApps never kills.
        /// </summary>
        public List<string> ProtectedApps { get; set; } = new List<string>();

        /// <summary>
        /// Logout closes the programs that are not protected.
        /// </summary>
        public bool KillAppsOnLogout { get; set; } = true;

        public bool EnableAutoLogout { get; set; } = true;

        /// <summary>
        /// Seconds without keyboard or mouse input after which the administrator is logged out.
        /// </summary>
        public int UnactiveLogoutTimeout { get; set; } = 300;

        /// <summary>
        /// Seconds after the last login or activity in the shell after which the administrator is
        /// logged out.
        /// </summary>
        public int AutoLogoutTimeout { get; set; } = 1800;

        public static string ConfigurationFile
        {
            get { return Paths.GetConfigurationPath("ShellConfig.xml"); }
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be read.
        /// </summary>
        public static ShellConfig LoadFromFile()
        {
            try
            {
                if (!File.Exists(ConfigurationFile))
                    return null;
                using (var stream = File.OpenRead(ConfigurationFile))
                    return (ShellConfig)serializer.Deserialize(stream);
            }
            catch (Exception e)
            {
                Log.Error("ShellConfig.LoadFromFile: " + e.ToString());
                return null;
            }
        }

        public bool SaveToFile()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationFile));
                using (var stream = File.Create(ConfigurationFile))
                    serializer.Serialize(stream, this);
                return true;
            }
            catch (Exception e)
            {
                Log.Error("ShellConfig.SaveToFile: " + e.ToString());
                return false;
            }
        }
    }
}
