using Quasaren.Common.Interfaces.IntegrityManager;

namespace IntegrityChecker
{
    /// <summary>The integrity jobs of the program; the programs register it in their service locator.</summary>
    public class IntegrityJobManager : IIntegrityJobManager
    {
    }
}
