using System.Windows.Forms;

namespace Quasaren.Forms.Panic
{
    /// <summary>The panic area of the main window's tool strip: a tool strip item hosting a panel.</summary>
    public class ToolStripPanicHost : ToolStripControlHost
    {
        public ToolStripPanicHost()
            : base(new Panel())
        {
        }
    }
}
