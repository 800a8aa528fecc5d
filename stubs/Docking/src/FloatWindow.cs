// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking: a floating window of a DockPanel.
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Tool window owned by the dock panel's form that holds floating contents. Closing it closes
    /// its contents; it closes itself when its last content leaves.
    /// </summary>
    internal class FloatWindow : Form
    {
        public FloatWindow(DockPanel dockPanel, Rectangle bounds)
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Bounds = bounds;
            Area = new DockArea(dockPanel, DockState.Float, this) { Dock = DockStyle.Fill };
            Controls.Add(Area);
            Owner = dockPanel.FindForm();
        }

        public DockArea Area { get; }

        /// <summary>True while the window closes its contents, so it does not close twice.</summary>
        public bool ClosingContents { get; private set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel || e.CloseReason != CloseReason.UserClosing)
                return;
            ClosingContents = true;
            foreach (DockPane pane in Area.Panes)
                foreach (DockContentHandler content in new System.Collections.Generic.List<DockContentHandler>(pane.Contents))
                    content.Close(false);
            ClosingContents = false;
            foreach (DockPane pane in Area.Panes)
                if (pane.Contents.Count > 0)
                    e.Cancel = true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            Area.DockPanel.FloatWindowClosed(this);
        }
    }
}
