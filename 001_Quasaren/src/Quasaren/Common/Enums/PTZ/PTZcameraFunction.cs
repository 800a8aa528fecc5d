namespace Quasaren.Common.Enums.PTZ
{
    /// <summary>
    /// PTZ functions a camera can be asked to perform (the web API parses them by name).
    /// </summary>
    public enum PTZcameraFunction
    {
        None = 0,
        GoToPreset = 1,
        SetPreset = 2,
        ZoomIn = 3,
        ZoomOut = 4,
        FocusNear = 5,
        FocusFar = 6,
        IrisOpen = 7,
        IrisClose = 8,
        Home = 9
    }
}
