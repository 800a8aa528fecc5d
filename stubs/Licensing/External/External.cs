// Stand-in for the licensing server client's connection to the licensing server (maker's
// licensing server): nothing is ever sent.

namespace Licensing.External.Interfaces
{
    public interface ILicensingServerApi
    {
    }

    public interface IIntegrationTypeProvider
    {
    }

    /// <summary>Counts the device points a licence must cover.</summary>
    public interface IDevicesPointsProvider
    {
    }
}

namespace Licensing.External.Interfaces.Configuration
{
    public interface ILicensingServerUrlProvider
    {
    }

    public interface ILicensingInfoConfig<T>
    {
    }
}

namespace Licensing.External.Interfaces.Data
{
    public interface ILicensingInfo<T>
    {
    }

    public interface IOfflineDataEncryption
    {
    }

    public interface IOfflineOperationsCache
    {
    }
}

namespace Licensing.External.GrpcClientImplementation
{
    /// <summary>The licensing server's API: there is no server to reach.</summary>
    public class GrpcLicensingServerApi : Licensing.External.Interfaces.ILicensingServerApi
    {
    }
}

namespace Licensing.External.GrpcClientImplementation.Data
{
    public class OfflineDataEncryption : Licensing.External.Interfaces.Data.IOfflineDataEncryption
    {
    }

    public class OfflineOperationsCache : Licensing.External.Interfaces.Data.IOfflineOperationsCache
    {
    }
}
