namespace Quasaren.VssCommon.Enums
{
    /// <summary>
    /// Snapshot sizes the web clients ask for, named width_height.
    /// </summary>
    public enum ImageSizeQuasarenAC
    {
        IMGSZ_100_75 = 0
    }
}
