using System.IO;
using System.Windows.Forms;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI;

namespace Quasaren.Forms.Wizard
{
    /// <summary>
    /// The setup wizard. Finishing it is remembered (a WizardDone file in the configuration
    /// folder), so CheckAndShow offers it only until it has been finished once.
    /// </summary>
    public class WizardManager
    {
        public const string DoneFileName = "WizardDone";

        public static WizardManager Instance { get; } = new WizardManager();

        /// <summary>Shows the wizard; true when the user finished it.</summary>
        public bool Show()
        {
            using (FormBase form = new FormBase())
            {
                form.Text = StaticTexts.text_wizard;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new System.Drawing.Size(480, 300);
                Button buttonFinish = new Button { Text = "Finish", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                Button buttonCancel = new Button { Text = StaticTexts.text_Cancel, DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                form.Controls.Add(buttonFinish);
                form.Controls.Add(buttonCancel);
                form.AcceptButton = buttonFinish;
                form.CancelButton = buttonCancel;
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
            }
            File.WriteAllText(Paths.GetConfigurationPath(DoneFileName), System.DateTime.Now.ToString("o"));
            return true;
        }

        /// <summary>Shows the wizard unless it was finished before; true when it is finished now.</summary>
        public bool CheckAndShow()
        {
            if (File.Exists(Paths.GetConfigurationPath(DoneFileName)))
                return false;
            return Show();
        }
    }
}
