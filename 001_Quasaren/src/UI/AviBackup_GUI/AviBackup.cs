using Aat.WinFormsUI.Docking;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace AviBackup_GUI
{
    /// <summary>
    /// AVI export window (the first commit gives it no content).
    /// </summary>
    public class AviBackup : DockContent
    {
        public AviBackup()
        {
            Name = "AviBackup";
            Text = StaticTexts.text_RecordExportAvi;
            BackColor = BasePalette.Graphite;
            ClientSize = new System.Drawing.Size(600, 400);
        }
    }
}
