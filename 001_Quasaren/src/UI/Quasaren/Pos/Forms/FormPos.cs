using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Pos.Forms
{
    /// <summary>
    /// POS configuration window (the first commit gives it no content).
    /// </summary>
    public class FormPos : DockContent
    {
        public FormPos()
        {
            Name = "FormPos";
            Text = StaticTexts.text_posAndAnalyticsConfig;
            BackColor = BasePalette.Graphite;
            ClientSize = new System.Drawing.Size(600, 400);
        }
    }
}
