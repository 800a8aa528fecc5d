namespace Seldelor.Utilities.Serializers
{
    /// <summary>
    /// Form in which a settings object is written to or read from a stream.
    /// </summary>
    public enum SerializationMethod
    {
        Binary,
        Xml,
        Json
    }
}
