using Quasaren.Common;
using Quasaren.Common.Static;

namespace TalraRo
{
    /// <summary>
    /// The configuration storage of the running program, set at its start. Until then (tests, web
    /// host) a storage over Paths.ConfigurationDirectory is used.
    /// </summary>
    public static class Configuration
    {
        private static ConfigurationStorage storage;

        public static ConfigurationStorage Storage
        {
            get
            {
                if (storage == null || storage.Directory != Paths.ConfigurationDirectory && !explicitlySet)
                    storage = new ConfigurationStorage(Paths.ConfigurationDirectory, null, true);
                return storage;
            }
            set
            {
                storage = value;
                explicitlySet = value != null;
            }
        }

        private static bool explicitlySet;
    }
}
