namespace Quasaren.Common.Interfaces
{
    /// <summary>
    /// Settings that can be written to a file.
    /// </summary>
    public interface ISaveSettings
    {
        bool Save(string path);
    }
}
