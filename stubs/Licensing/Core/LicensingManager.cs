// Stand-in for the licensing server client's LicensingManager (maker's licensing server):
// there is no licence here, so it always refuses.
using Quasaren.Common.Interfaces.Licenses;

namespace Licensing.Core
{
    /// <summary>
    /// Answers as a client that has no licence: no web application clients, unregistered status.
    /// </summary>
    public class LicensingManager : ILicensingManager
    {
        public const string UnregisteredStatus = "Unregistered version";

        public int GetWebAppClients()
        {
            return 0;
        }

        public string GetDescriptionStatus()
        {
            return UnregisteredStatus;
        }
    }
}
