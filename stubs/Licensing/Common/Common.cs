// Stand-in for the licensing server client's shared interfaces and models (maker's licensing server).
// The launcher registers these services; the stand-in's answers always refuse.

namespace Licensing.Common.Interfaces
{
    /// <summary>Helpers of the licence checks.</summary>
    public interface ILicenseHelpers
    {
    }
}

namespace Licensing.Common.Models
{
    /// <summary>The licence component of the video-surveillance product.</summary>
    public class LicenseComponentVss
    {
    }
}
