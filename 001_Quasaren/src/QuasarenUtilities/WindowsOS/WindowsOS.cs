using System.Security.Principal;
using Microsoft.Win32;

namespace QuasarenUtilities.WindowsOS
{
    /// <summary>Registry values of Windows that the server sets for itself.</summary>
    public static class WindowsRegisters
    {
        private const string CredSspKey = @"SYSTEM\CurrentControlSet\Control\Lsa\CredSSP\Parameters";

        /// <summary>True when Windows has the CredSSP parameters key (where AllowEncryptionOracle lives).</summary>
        public static bool AllowEncryptionOracleExist
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(CredSspKey))
                    return key != null;
            }
        }

        /// <summary>Lets remote desktop connect to unpatched hosts (AllowEncryptionOracle = 2).</summary>
        public static void Create_AllowEncryptionOracle()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(CredSspKey, true))
                key?.SetValue("AllowEncryptionOracle", 2, RegistryValueKind.DWord);
        }
    }

    public static class UserOS
    {
        /// <summary>True when the program runs as an administrator of the system.</summary>
        public static bool IsInAdminRole()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }
    }

    /// <summary>Settings of the system's HTTP service (its error log).</summary>
    public static class SystemManager
    {
        private const string HttpParametersKey = @"SYSTEM\CurrentControlSet\Services\HTTP\Parameters";

        /// <summary>Turns off the HTTP service's error log where the service exists.</summary>
        public static void DisableHttpError()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(HttpParametersKey, true))
                key?.SetValue("EnableErrorLogging", 0, RegistryValueKind.DWord);
        }

        /// <summary>Deletes the HTTP service's error logs (LogFiles\HTTPERR of the system folder).</summary>
        public static void DeleteHttpErrorLogs()
        {
            if (string.IsNullOrEmpty(Environment.SystemDirectory))
                return;
            string folder = Path.Combine(Environment.SystemDirectory, "LogFiles", "HTTPERR");
            if (!Directory.Exists(folder))
                return;
            foreach (string file in Directory.GetFiles(folder, "*.log"))
                File.Delete(file);
        }
    }
}

namespace QuasarenUtilities.WindowsOS.RegistryManager
{
    public enum RegistryState
    {
        NotSet,
        Active,
        Inactive
    }

    /// <summary>Security settings of Windows read from its registry (policies of Defender, firewall, UAC).</summary>
    public static class Privileges
    {
        public static RegistryState Get_WindowsDefender_DisableAntiSpyware =>
            Read(@"SOFTWARE\Policies\Microsoft\Windows Defender", "DisableAntiSpyware");

        public static RegistryState Get_FirewallStandardProfile_EnableFirewall =>
            Read(@"SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy\StandardProfile", "EnableFirewall");

        public static RegistryState Get_FirewallPublicProfile_EnableFirewall =>
            Read(@"SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy\PublicProfile", "EnableFirewall");

        public static RegistryState Get_EnableLUA =>
            Read(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "EnableLUA");

        /// <summary>A DWORD flag: 1 is Active, another value Inactive, none NotSet.</summary>
        private static RegistryState Read(string subKey, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(subKey))
            {
                object value = key?.GetValue(name);
                if (value == null)
                    return RegistryState.NotSet;
                return Convert.ToInt32(value) == 1 ? RegistryState.Active : RegistryState.Inactive;
            }
        }
    }
}
