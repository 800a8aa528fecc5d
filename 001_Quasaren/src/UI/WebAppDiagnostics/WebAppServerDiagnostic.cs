using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace WebAppDiagnostics
{
    /// <summary>
    /// Diagnostic window of the web server (the first commit gives it no content).
    /// </summary>
    public class WebAppServerDiagnostic : DockContent
    {
        public WebAppServerDiagnostic()
        {
            Name = "WebAppServerDiagnostic";
            Text = "Web server diagnostic";
            BackColor = BasePalette.Graphite;
            ClientSize = new System.Drawing.Size(600, 400);
        }
    }
}
