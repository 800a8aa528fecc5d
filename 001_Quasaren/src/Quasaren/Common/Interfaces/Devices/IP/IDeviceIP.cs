using System.Net;
using Quasaren.Common.Base;

namespace Quasaren.Common.Interfaces.Devices.IP
{
    /// <summary>
    /// A device reached over the network.
    /// </summary>
    public interface IDeviceIP : IDeviceVideo
    {
        AddressIP Address { get; set; }

        string Login { get; set; }

        string Password { get; set; }

        /// <summary>Port of the device's web (CGI) interface.</summary>
        int WWWPort { get; set; }

        NetworkCredential Credential { get; }
    }
}
