/*
 * Shows in one label whether the server object held by Root exists, whether it is open, and when
 * it started. The text is rebuilt on construction and each time the window is activated, not
 * continuously. It can therefore lag behind the server until the user returns to the window.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Net.QuasarenServer.QuasarenServer_GUI
{
    /// <summary>
    /// Diagnostic window of the QUASAREN server (Root.QuasarenServer): whether it is open and when
    /// it started.
    /// </summary>
    public class QuasarenServerDiagnostic : DockContent
    {
        private readonly Label labelState;

        public QuasarenServerDiagnostic()
        {
            Name = "QuasarenServerDiagnostic";
            Text = "QUASAREN server diagnostic";
            BackColor = BasePalette.Graphite;
            ForeColor = BasePalette.Silver;
            ClientSize = new System.Drawing.Size(400, 200);
            labelState = new Label { Dock = DockStyle.Fill, Padding = new Padding(8) };
            Controls.Add(labelState);
            ShowState();
        }

        private void ShowState()
        {
            var server = Quasaren.Common.Root.QuasarenServer;
            // A null server is shown as Not started, which is kept distinct from an existing
            // server that is Closed.
            labelState.Text = server == null
                ? "Not started"
                : (server.IsOpen ? "Open" : "Closed") + Environment.NewLine + "Started: " + server.Info.StartupTime;
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            ShowState();
        }
    }
}
