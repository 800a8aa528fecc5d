using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace DatBackup_GUI
{
    /// <summary>
    /// DAT export window (the first commit gives it no content).
    /// </summary>
    public class DatBackup : DockContent
    {
        public DatBackup()
        {
            Name = "DatBackup";
            Text = "DAT export";
            BackColor = BasePalette.Graphite;
            ClientSize = new System.Drawing.Size(600, 400);
        }
    }
}
