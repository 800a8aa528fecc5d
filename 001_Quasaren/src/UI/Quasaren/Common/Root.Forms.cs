using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Quasaren.Common
{
    public partial class Root
    {
        /// <summary>The main window other windows attach to (null while there is none).</summary>
        public static Form ParentForm { get; set; }

        /// <summary>The main window's dock panel other windows dock in.</summary>
        public static DockPanel ParentPanel { get; set; }
    }
}
