using System.Security.Cryptography;
using Quasaren.Common.WebServer.Abstractions;
using Quasaren.Common.WebServer.Models;

namespace Quasaren.Net.ApplicationServers.Common
{
    /// <summary>
    /// The application servers' settings, kept in the configuration folder as AppSettings.nconfig.
    /// A missing file gives the defaults; a missing or short JWT secret is replaced by a random one
    /// of 64 characters and saved.
    /// </summary>
    public class AppSettingsManager
    {
        private const string FileName = "AppSettings";

        public ApplicationConfiguration Configuration { get; }

        public AppSettingsManager()
        {
            Configuration = TalraRo.Configuration.Storage.Load<ApplicationConfiguration>(FileName) ?? new ApplicationConfiguration();
            if (Configuration.Secret == null || Configuration.Secret.Length < ApplicationConfiguration.MinSecretLength)
            {
                var bytes = new byte[ApplicationConfiguration.MinSecretLength];
                using (var rng = RandomNumberGenerator.Create())
                    rng.GetBytes(bytes);
                Configuration.Secret = string.Concat(bytes.Select(b => b.ToString("x2")));
                Save();
            }
        }

        public bool Save()
        {
            return TalraRo.Configuration.Storage.Save(FileName, Configuration);
        }
    }

    /// <summary>
    /// Settings of the web server. LicenseAccepted gates its start: the web application runs only
    /// once the licence terms are accepted.
    /// </summary>
    public class ApplicationConfiguration : IWebConfigurationProvider, IWebServerSettings
    {
        /// <summary>HMAC-SHA256 signing keys must be at least 256 bits.</summary>
        public const int MinSecretLength = 32;

        /// <summary>This machine's STUN server (StunServer) and address, so nothing leaves the machine by default.</summary>
        public const string DefaultStunServerUrl = "127.0.0.1:21250";
        public const string DefaultPingAddress = "127.0.0.1";

        private int apiPort = 8080;
        private bool useHttps;

        public event EventHandler<WebServerSettings> ServerSettingChanged;

        [System.ComponentModel.Browsable(false)]
        public bool LicenseAccepted { get; set; }

        public string Secret { get; set; }

        public int ApiPort
        {
            get { return apiPort; }
            set { if (apiPort != value) { apiPort = value; OnServerSettingChanged(); } }
        }

        public bool UseHttps
        {
            get { return useHttps; }
            set { if (useHttps != value) { useHttps = value; OnServerSettingChanged(); } }
        }

        public string CertificatePath { get; set; }

        public string Password { get; set; }

        public int SessionTimeout { get; set; } = 30;

        /// <summary>Defaults to this machine; a public STUN server can be set here.</summary>
        public string StunServerUrl { get; set; } = DefaultStunServerUrl;

        public string PingAddress { get; set; } = DefaultPingAddress;

        private void OnServerSettingChanged()
        {
            ServerSettingChanged?.Invoke(this, new WebServerSettings { ApiPort = apiPort, UseHttps = useHttps });
        }
    }
}
