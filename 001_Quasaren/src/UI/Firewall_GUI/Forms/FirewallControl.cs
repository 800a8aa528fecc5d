using System.Windows.Forms;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI;

namespace Firewall_GUI.Forms
{
    /// <summary>
    /// Firewall dialog (the first commit gives it no content).
    /// </summary>
    public class FirewallControl : FormBase
    {
        public FirewallControl()
        {
            Name = "FirewallControl";
            Text = StaticTexts.text_firewall;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(500, 350);
        }
    }
}
