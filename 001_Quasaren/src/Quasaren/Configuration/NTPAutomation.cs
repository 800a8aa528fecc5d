using Microsoft.Win32;

namespace Quasaren.Configuration
{
    /// <summary>Makes the Windows time service serve the time to the cameras (NTP server).</summary>
    public static class NTPAutomation
    {
        private const string NtpServerKey = @"SYSTEM\CurrentControlSet\Services\W32Time\TimeProviders\NtpServer";

        /// <summary>Enables the time service's NTP server; without the service there is nothing to set.</summary>
        public static void InitializeNtpServer(bool isW32TimeService)
        {
            if (!isW32TimeService)
                return;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(NtpServerKey, true))
                key?.SetValue("Enabled", 1, RegistryValueKind.DWord);
        }
    }
}
