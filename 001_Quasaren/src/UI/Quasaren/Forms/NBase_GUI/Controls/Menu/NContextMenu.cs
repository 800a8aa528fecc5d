/*
 * Context menu painted flat on black by NToolStripRenderer; both constructors run Init, and the
 * container overload lets a designer container dispose the menu.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms.NBase_GUI.Controls.Menu
{
    /// <summary>Context menu in the skin colours; its NToolStripMenuItems paint themselves.</summary>
    public class NContextMenu : ContextMenuStrip
    {
        public NContextMenu()
        {
            Init();
        }

        public NContextMenu(IContainer container) : base(container)
        {
            Init();
        }

        private void Init()
        {
            Renderer = new NToolStripRenderer();
            BackColor = Color.Black;
        }
    }
}
