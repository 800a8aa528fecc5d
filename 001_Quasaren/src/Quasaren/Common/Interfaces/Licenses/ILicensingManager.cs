namespace Quasaren.Common.Interfaces.Licenses
{
    /// <summary>
    /// The product's view of its licence, answered by the licensing server's client.
    /// </summary>
    public interface ILicensingManager
    {
        /// <summary>Number of web application clients the licence allows (0: none).</summary>
        int GetWebAppClients();

        /// <summary>Text of the licence state shown in the main window's banner.</summary>
        string GetDescriptionStatus();
    }
}
