using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms
{
    /// <summary>
    /// POS view (the first commit gives it no content).
    /// </summary>
    public class FormPOS : DockContent
    {
        public FormPOS()
        {
            Name = "FormPOS";
            Text = StaticTexts.text_posAndAnalyticsSearch;
            BackColor = BasePalette.Graphite;
            ClientSize = new System.Drawing.Size(600, 400);
        }
    }
}
