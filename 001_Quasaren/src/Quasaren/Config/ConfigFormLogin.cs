using System.Xml.Serialization;
using Quasaren.Common.Static;

namespace Quasaren.Config
{
    /// <summary>
    /// What the login window remembers between starts (ConfigFormLogin.xml in the configuration
    /// folder): the last user and his crypted password, whether to remember the user, and whether
    /// root may keep the default password. Load gives the defaults when the file is missing or
    /// unreadable.
    /// </summary>
    public class ConfigFormLogin
    {
        public string LastUser { get; set; }

        /// <summary>The crypted (MD5) password of LastUser; empty when none is remembered.</summary>
        public string Password { get; set; } = "";

        public bool RememberUser { get; set; }

        public bool IsRootKeepDefaultPassword { get; set; }

        public static string ConfigurationFile => Path.Combine(Paths.ConfigurationDirectory, "ConfigFormLogin.xml");

        public static ConfigFormLogin Load()
        {
            try
            {
                if (File.Exists(ConfigurationFile))
                    using (FileStream fs = File.OpenRead(ConfigurationFile))
                        return (ConfigFormLogin)new XmlSerializer(typeof(ConfigFormLogin)).Deserialize(fs);
            }
            catch (Exception)
            {
            }
            return new ConfigFormLogin();
        }

        public static void Save(ConfigFormLogin config)
        {
            Directory.CreateDirectory(Paths.ConfigurationDirectory);
            using (FileStream fs = File.Create(ConfigurationFile))
                new XmlSerializer(typeof(ConfigFormLogin)).Serialize(fs, config);
        }
    }
}
