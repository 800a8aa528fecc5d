namespace Quasaren.Forms
{
    /// <summary>A window whose elements can be selected; it tells when it is gone.</summary>
    public interface ISelectedElement
    {
        bool IsDisposedObject { get; }
    }
}
