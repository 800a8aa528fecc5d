using System.Xml.Serialization;
using Seldelor.Utilities.Logger;

namespace Quasaren.Common
{
    /// <summary>
    /// Keeps configuration objects as XML files (name.nconfig) in one folder. Load gives null when
    /// the file is missing or unreadable; failures are written to the log.
    /// </summary>
    public class ConfigurationStorage
    {
        private readonly ILogger logger;

        public string Directory { get; }

        public ConfigurationStorage(string directory, ILogger logger, bool createDirectory)
        {
            Directory = directory;
            this.logger = logger;
            if (createDirectory)
                System.IO.Directory.CreateDirectory(directory);
        }

        public string GetPath(string name)
        {
            return Path.Combine(Directory, name + ".nconfig");
        }

        public bool Exists(string name)
        {
            return File.Exists(GetPath(name));
        }

        public T Load<T>(string name) where T : class
        {
            string path = GetPath(name);
            if (!File.Exists(path))
                return null;
            try
            {
                using (FileStream fs = File.OpenRead(path))
                    return (T)new XmlSerializer(typeof(T)).Deserialize(fs);
            }
            catch (Exception ex)
            {
                logger?.Error("ConfigurationStorage: cannot read " + path + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>Writes the object; the old file is replaced only after the new one is complete.</summary>
        public bool Save<T>(string name, T value)
        {
            string path = GetPath(name);
            string tmp = path + ".tmp";
            try
            {
                System.IO.Directory.CreateDirectory(Directory);
                using (FileStream fs = File.Create(tmp))
                    new XmlSerializer(typeof(T)).Serialize(fs, value);
                if (File.Exists(path))
                    File.Delete(path);
                File.Move(tmp, path);
                return true;
            }
            catch (Exception ex)
            {
                logger?.Error("ConfigurationStorage: cannot write " + path + ": " + ex.Message);
                return false;
            }
        }
    }
}
