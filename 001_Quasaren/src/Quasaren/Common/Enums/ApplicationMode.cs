namespace Quasaren.Common.Enums
{
    /// <summary>
    /// How the server console runs, chosen by the first-start wizard. None means not chosen yet.
    /// Standart and Standard are the standalone mode under the names other parts use.
    /// </summary>
    public enum ApplicationMode
    {
        None = 0,
        ModeStandalone = 1,
        Standart = ModeStandalone,
        Standard = ModeStandalone,
        ModeClient = 2
    }
}
