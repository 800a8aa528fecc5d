using System.Xml.Serialization;
using Quasaren.Common.Static;

namespace Quasaren.Common
{
    public partial class Root
    {
        /// <summary>The servers a client connects to (read by LoadConnectionManagerSetup).</summary>
        public static ConnectionManagerSetup ConnectionManagerSetup { get; set; } = new ConnectionManagerSetup();

        /// <summary>Reads ConnectionManager.xml of the configuration folder; no servers when it is missing.</summary>
        public static void LoadConnectionManagerSetup()
        {
            ConnectionManagerSetup = new ConnectionManagerSetup();
            try
            {
                if (File.Exists(ConnectionManagerSetup.ConfigurationFile))
                    using (FileStream fs = File.OpenRead(ConnectionManagerSetup.ConfigurationFile))
                        ConnectionManagerSetup = (ConnectionManagerSetup)new XmlSerializer(typeof(ConnectionManagerSetup)).Deserialize(fs);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }
    }

    public class ConnectionManagerSetup
    {
        public static string ConfigurationFile => Path.Combine(Paths.ConfigurationDirectory, "ConnectionManager.xml");

        /// <summary>Addresses of the servers, e.g. "192.168.1.10:8000".</summary>
        public List<string> Servers { get; set; } = new List<string>();
    }
}
