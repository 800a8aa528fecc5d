namespace Seldelor.Utilities.Interfaces
{
    /// <summary>Gives the identifier of this machine.</summary>
    public interface IHardwareIdProvider
    {
        string GetHardwareId();
    }
}
