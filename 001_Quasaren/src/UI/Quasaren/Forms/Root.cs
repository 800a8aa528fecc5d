using WeifenLuo.WinFormsUI.Docking;

namespace Quasaren.Forms
{
    /// <summary>
    /// UI objects shared by the windows of a program: the dock panel of its main window and the
    /// object selected last (a device, a camera, ...). Each is a plain value its owner sets.
    /// </summary>
    public static class Root
    {
        /// <summary>The main window's dock panel; null while no main window is open.</summary>
        public static DockPanel FormDockPanel { get; set; }

        /// <summary>The object selected in the windows; null when nothing is.</summary>
        public static object SelectedObject { get; set; }

        /// <summary>The PTZ keyboard the video windows follow.</summary>
        public static Quasaren.Controller.Common.Commands.ControllerType ControllerRef { get; private set; }

        public static void SetControllerRef(Quasaren.Controller.Common.Commands.ControllerType controllerType)
        {
            ControllerRef = controllerType;
        }

        /// <summary>The video window steered by the PTZ keyboard controller (null when closed).</summary>
        public static Quasaren.Video.VideoLog.FormVideoPtzController FormVideoController { get; set; }
    }
}
