using System.Xml.Serialization;
using Quasaren.Common.Enums;
using Quasaren.Common.Static;

namespace Quasaren.Common
{
    /// <summary>
    /// The application mode chosen by the first-start wizard, kept in AppConfig.xml in the
    /// configuration folder. LoadFromFile gives null when the file is missing or unreadable.
    /// </summary>
    public class AppConfig
    {
        public ApplicationMode Mode { get; set; } = ApplicationMode.None;

        public static string ConfigurationFile => Path.Combine(Paths.ConfigurationDirectory, "AppConfig.xml");

        public static bool ConfigFileExist()
        {
            return File.Exists(ConfigurationFile);
        }

        public static AppConfig LoadFromFile()
        {
            try
            {
                if (!ConfigFileExist())
                    return null;
                using (FileStream fs = File.OpenRead(ConfigurationFile))
                    return (AppConfig)new XmlSerializer(typeof(AppConfig)).Deserialize(fs);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void SaveToFile()
        {
            Directory.CreateDirectory(Paths.ConfigurationDirectory);
            using (FileStream fs = File.Create(ConfigurationFile))
                new XmlSerializer(typeof(AppConfig)).Serialize(fs, this);
        }
    }
}
