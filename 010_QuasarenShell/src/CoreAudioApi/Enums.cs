namespace CoreAudioApi
{
    /// <summary>
    /// Direction of an audio endpoint; the values are the native EDataFlow codes.
    /// </summary>
    public enum EDataFlow
    {
        eRender = 0
    }

    /// <summary>
    /// Role of a default audio endpoint; the values are the native ERole codes.
    /// </summary>
    public enum ERole
    {
        eMultimedia = 1
    }
}
