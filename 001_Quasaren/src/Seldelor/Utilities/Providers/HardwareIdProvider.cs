using Seldelor.Utilities.Interfaces;

namespace Seldelor.Utilities.Providers
{
    /// <summary>The machine's identifier: its name and the MAC address of its first network card.</summary>
    public class HardwareIdProvider : IHardwareIdProvider
    {
        public string GetHardwareId()
        {
            string mac = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                .Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault(a => a.Length > 0 && a.Trim('0').Length > 0) ?? "";
            return Environment.MachineName + "-" + mac;
        }
    }
}
