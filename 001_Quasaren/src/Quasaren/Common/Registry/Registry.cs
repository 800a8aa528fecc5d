namespace Quasaren.Common.Registry
{
    /// <summary>
    /// String values under one key (SubKey) of the current user's registry. Under Mono the
    /// registry is kept in a folder of its own (~/.mono/registry).
    /// </summary>
    public class Registry
    {
        public string SubKey { get; set; }

        /// <summary>The value, or null when the key or value is missing.</summary>
        public string Read(string keyName)
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey))
            {
                return key?.GetValue(keyName)?.ToString();
            }
        }

        public bool Write(string keyName, object value)
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SubKey))
            {
                key.SetValue(keyName, value);
                return true;
            }
        }

        /// <summary>Deletes the value; a missing value is not an error.</summary>
        public bool DeleteKey(string keyName)
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey, true))
            {
                if (key == null)
                    return false;
                key.DeleteValue(keyName, false);
                return true;
            }
        }
    }
}
