namespace Quasaren.Common.Interfaces
{
    /// <summary>
    /// An object of the product with its program-wide id.
    /// </summary>
    public interface IQuasarenObject
    {
        int QuasarenId { get; set; }

        string Name { get; set; }
    }
}
