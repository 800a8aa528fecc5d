using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.InputOutputModule.InputOutput_GUI.Forms
{
    /// <summary>
    /// Input/output configuration window (the first commit gives it no content).
    /// </summary>
    public class FormInputOutput : DockContent
    {
        public FormInputOutput()
        {
            Name = "FormInputOutput";
            Text = StaticTexts.text_InputOutputConfigure;
            BackColor = BasePalette.Graphite;
            ClientSize = new System.Drawing.Size(600, 400);
        }
    }
}
