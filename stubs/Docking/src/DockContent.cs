// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking: a form that docks into a DockPanel.
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// A form shown inside a <see cref="DockPanel"/>: docked in a side area, as a document tab, or in
    /// a floating window.
    /// </summary>
    public class DockContent : Form, IDockContent
    {
        public DockContent()
        {
            DockHandler = new DockContentHandler(this);
        }

        public DockContentHandler DockHandler { get; }

        /// <summary>Text of the content's tab; the form's Text until set.</summary>
        public string TabText
        {
            get { return DockHandler.TabText; }
            set { DockHandler.TabText = value; }
        }

        /// <summary>Panel the content belongs to (null when none); set it to attach the content.</summary>
        public DockPanel DockPanel
        {
            get { return DockHandler.DockPanel; }
            set { DockHandler.DockPanel = value; }
        }

        /// <summary>Size the content asks for when its side area or floating window is first sized.</summary>
        public new Size DefaultSize
        {
            get { return DockHandler.WantedSize; }
            set { DockHandler.DefaultSize = value; }
        }

        /// <summary>Shows the content in the panel where it was last, or as a document the first time.</summary>
        public void Show(DockPanel dockPanel)
        {
            Show(dockPanel, DockState.Unknown);
        }

        public void Show(DockPanel dockPanel, DockState dockState)
        {
            dockPanel.ShowContent(DockHandler, dockState, null, -1);
        }

        /// <summary>
        /// Fill adds the content to the pane's tabs at contentIndex; another side puts it in a new
        /// pane on that side of the pane, in the same area.
        /// </summary>
        public void DockTo(DockPane pane, DockStyle dockStyle, int contentIndex)
        {
            if (dockStyle == DockStyle.Fill)
                pane.DockPanel.ShowContent(DockHandler, pane.DockState, pane, contentIndex);
            else
                pane.DockPanel.ShowContent(DockHandler, pane.DockState, pane.Area.InsertPane(pane, dockStyle), -1);
        }
    }
}
