using System.Xml.Serialization;
using Quasaren.Common.Static;

namespace SettingsAndPermissions.ApplicationSettings
{
    /// <summary>
    /// Folders the user chose (DefaultPaths.xml in the configuration folder). Creating it reads the
    /// file and publishes the result as CONFIG.
    /// </summary>
    public class DefaultPaths
    {
        public static DefaultPaths CONFIG { get; private set; } = new DefaultPaths(false);

        /// <summary>Folder the layout dialogs open in.</summary>
        public string QuasarenLayoutDirectory { get; set; } = Paths.ConfigurationDirectory;

        public static string ConfigurationFile => Path.Combine(Paths.ConfigurationDirectory, "DefaultPaths.xml");

        public DefaultPaths()
        {
            try
            {
                if (File.Exists(ConfigurationFile))
                    using (FileStream fs = File.OpenRead(ConfigurationFile))
                        QuasarenLayoutDirectory = ((Stored)new XmlSerializer(typeof(Stored)).Deserialize(fs)).QuasarenLayoutDirectory;
            }
            catch (Exception)
            {
            }
            CONFIG = this;
        }

        private DefaultPaths(bool load)
        {
        }

        public void SaveToFile()
        {
            Directory.CreateDirectory(Paths.ConfigurationDirectory);
            using (FileStream fs = File.Create(ConfigurationFile))
                new XmlSerializer(typeof(Stored)).Serialize(fs, new Stored { QuasarenLayoutDirectory = QuasarenLayoutDirectory });
        }

        /// <summary>What the file holds.</summary>
        public class Stored
        {
            public string QuasarenLayoutDirectory { get; set; }
        }
    }
}
