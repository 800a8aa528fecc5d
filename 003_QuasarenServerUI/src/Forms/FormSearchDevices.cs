/*
 * Shows the device search control in its own dockable window. The constructor builds the layout,
 * translates the caption and listens for the control's close request, which closes the form.
 */
using WeifenLuo.WinFormsUI.Docking;

using Quasaren.Globalizator;

using Quasaren.ServerUI.Controls;

using System;
using System.Windows.Forms;

namespace Quasaren.ServerUI.Forms
{
    /// <summary>
    /// Forma wyszukująca urządzenia IP
    /// </summary>
    public partial class FormSearchDevices : DockContent
    {
        protected string text_FormName = "Find devices";

        public FormSearchDevices()
        {
            InitializeComponent();
            LoadText();

            ctrlSearchDevices1.ClickClose += new EventHandler(ctrlSearchDevices1_ClickClose);
        }

        private void LoadText()
        {
            Globalizator.Globalizator.TranslateStrings(this, "");
            Text = text_FormName;
        }

        private void ctrlSearchDevices1_ClickClose(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        /// <summary>
        /// Deinit runs before the base closing logic, so the control is shut down on every close.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            ctrlSearchDevices1.Deinit();
            base.OnClosing(e);
        }
    }
}
