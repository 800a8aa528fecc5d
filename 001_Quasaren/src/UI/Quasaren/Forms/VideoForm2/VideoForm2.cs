using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms.Video2.Video2Form
{
    /// <summary>
    /// Window opened by the main window's export-to-AVI item (the first commit gives it no content).
    /// </summary>
    public class VideoForm2 : DockContent
    {
        public VideoForm2()
        {
            Name = "VideoForm2";
            Text = "Video";
            BackColor = BasePalette.Graphite;
            ClientSize = new System.Drawing.Size(640, 480);
        }
    }
}
