// Stand-in for the licensing client's licences window (Licensing.GUI.Forms, maker's licensing server):
// it shows the refusing licensing manager's answer: no licences, unregistered status.
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Licensing.Core;

namespace Licensing.GUI.Forms
{
    /// <summary>
    /// Licences window with two tabs: the licences (none here) and the registration status.
    /// </summary>
    public class FormLicenses : DockContent
    {
        private readonly TabControl tabControl;

        public FormLicenses()
        {
            Name = "FormLicenses";
            Text = Quasaren.Common.Static.StaticTexts.text_Licenses_Licensing;
            ClientSize = new System.Drawing.Size(500, 300);
            LicensingManager manager = new LicensingManager();
            tabControl = new TabControl { Dock = DockStyle.Fill };
            TabPage pageLicenses = new TabPage("Licenses");
            pageLicenses.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "Web application clients: " + manager.GetWebAppClients() });
            TabPage pageRegistration = new TabPage("Registration");
            pageRegistration.Controls.Add(new Label { Dock = DockStyle.Fill, Text = manager.GetDescriptionStatus() });
            tabControl.TabPages.Add(pageLicenses);
            tabControl.TabPages.Add(pageRegistration);
            Controls.Add(tabControl);
        }

        /// <summary>Shows the tab of the index (0 licences, 1 registration).</summary>
        public void SetTab(int index)
        {
            tabControl.SelectedIndex = index;
        }
    }
}
