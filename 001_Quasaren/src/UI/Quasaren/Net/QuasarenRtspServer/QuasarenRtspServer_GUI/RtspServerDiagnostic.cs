using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Net.QuasarenRtspServer.QuasarenRtspServer_GUI
{
    /// <summary>
    /// Diagnostic window of the RTSP server (the first commit gives it no content).
    /// </summary>
    public class RtspServerDiagnostic : DockContent
    {
        public RtspServerDiagnostic()
        {
            Name = "RtspServerDiagnostic";
            Text = "RTSP server diagnostic";
            BackColor = BasePalette.Graphite;
            ClientSize = new System.Drawing.Size(600, 400);
        }
    }
}
