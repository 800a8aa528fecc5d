using Quasaren.Common.QuasarenLogger;

namespace Quasaren.LogSystem.LogSystem_Engine.Nlog
{
    /// <summary>The additional text log of the server: the system channel of the program's log.</summary>
    public class QuasarenLog
    {
        public Seldelor.Utilities.Logger.ILogger Logger => QuasarenLogger.IsInitialized ? QuasarenLogger.Instance.System : null;
    }
}
