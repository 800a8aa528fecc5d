using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Net.PlaybackServer.PlaybackServer_GUI
{
    /// <summary>
    /// Diagnostic window of the playback server (the first commit gives it no content).
    /// </summary>
    public class PlaybackServerDiagnostic : DockContent
    {
        public PlaybackServerDiagnostic()
        {
            Name = "PlaybackServerDiagnostic";
            Text = "Playback server diagnostic";
            BackColor = BasePalette.Graphite;
            ClientSize = new System.Drawing.Size(600, 400);
        }
    }
}
