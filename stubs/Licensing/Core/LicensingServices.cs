// Stand-in for the licensing server client's services (maker's licensing server): there is no
// licence here, the services hold nothing and refuse.
using Licensing.Common.Interfaces;
using Licensing.External.Interfaces;
using Licensing.External.Interfaces.Configuration;
using Licensing.External.Interfaces.Data;

namespace Licensing.Core
{
    public class LicenseHelpers : ILicenseHelpers
    {
    }

    /// <summary>No licensing server is known here.</summary>
    public class LicensingServerUrlProvider : ILicensingServerUrlProvider
    {
    }

    public class IntegrationTypeProvider : IIntegrationTypeProvider
    {
    }

    /// <summary>Licence information of a component: none.</summary>
    public class LicensingInfoConfig<T> : ILicensingInfoConfig<T>
    {
    }

    public class LicensingInfo<T> : ILicensingInfo<T>
    {
    }

    public class FilePickerService : Licensing.Utilities.Interfaces.IFilePickerService
    {
    }

    public class Translator : Licensing.Utilities.Interfaces.ITranslator
    {
    }
}
