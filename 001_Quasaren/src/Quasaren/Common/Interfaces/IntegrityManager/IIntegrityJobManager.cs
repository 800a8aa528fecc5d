namespace Quasaren.Common.Interfaces.IntegrityManager
{
    /// <summary>Runs the integrity jobs of the program (registered in the service locator at start).</summary>
    public interface IIntegrityJobManager
    {
    }
}
