using Aat.WinFormsUI.Docking;
using Quasaren.Video.VideoLog;

namespace Quasaren.Forms
{
    /// <summary>
    /// What the windows share: the main window's dock panel, the object selected last and the
    /// open video controller window.
    /// </summary>
    public static class Root
    {
        public static DockPanel FormDockPanel { get; set; }

        public static object SelectedObject { get; set; }

        /// <summary>The video window steered by the PTZ keyboard controller (null when closed).</summary>
        public static FormVideoPtzController FormVideoController { get; set; }
    }
}
