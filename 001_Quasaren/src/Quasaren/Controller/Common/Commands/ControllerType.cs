namespace Quasaren.Controller.Common.Commands
{
    /// <summary>The PTZ keyboard the video windows follow.</summary>
    public enum ControllerType
    {
        None,
        MD1_controller,
        VideoTecDCZ
    }
}
