using Aat.WinFormsUI.Docking;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Net.QuasarenServer.QuasarenServer_GUI
{
    /// <summary>
    /// Diagnostic window of the QUASAREN server (the first commit gives it no content).
    /// </summary>
    public class QuasarenServerDiagnostic : DockContent
    {
        public QuasarenServerDiagnostic()
        {
            Name = "QuasarenServerDiagnostic";
            Text = "QUASAREN server diagnostic";
            BackColor = BasePalette.Graphite;
            ClientSize = new System.Drawing.Size(600, 400);
        }
    }
}
