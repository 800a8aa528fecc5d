using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms.NBase_GUI
{
    /// <summary>Base of the product's own windows: a form in the skin colours.</summary>
    public class FormBase : Form
    {
        public FormBase()
        {
            BackColor = BasePalette.Graphite;
            ForeColor = BasePalette.Silver;
        }
    }
}
