// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking: the panel contents dock into.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Panel with four side areas (left, right, top, bottom, each with a splitter), the document
    /// area in the middle and floating windows. Contents are forms shown as child windows in the
    /// panes of these areas.
    /// </summary>
    public partial class DockPanel : Panel
    {
        private readonly Dictionary<DockState, DockArea> areas = new Dictionary<DockState, DockArea>();
        private readonly Dictionary<DockState, Splitter> splitters = new Dictionary<DockState, Splitter>();
        private readonly List<DockContentHandler> contents = new List<DockContentHandler>();
        private readonly List<FloatWindow> floatWindows = new List<FloatWindow>();
        private DockContentHandler activeContent;
        private DockContentHandler activeDocument;
        private DocumentStyle documentStyle = DocumentStyle.DockingMdi;

        public DockPanel()
        {
            areas[DockState.Document] = new DockArea(this, DockState.Document, null) { Dock = DockStyle.Fill };
            Controls.Add(areas[DockState.Document]);
            // Docking lays out the last control first: bottom and top span the whole width,
            // left and right the height between them; each splitter sits inside its area.
            foreach (DockState state in new[] { DockState.DockLeft, DockState.DockRight, DockState.DockTop, DockState.DockBottom })
            {
                DockStyle side = SideOf(state);
                splitters[state] = new Splitter { Dock = side, Visible = false };
                areas[state] = new DockArea(this, state, null) { Dock = side, Visible = false };
                Controls.Add(splitters[state]);
                Controls.Add(areas[state]);
            }
        }

        /// <summary>Colours of the pane strips.</summary>
        public DockPanelSkin Skin { get; set; } = new DockPanelSkin();

        /// <summary>Background of the document area where no document covers it.</summary>
        public Color DockBackColor
        {
            get { return areas[DockState.Document].BackColor; }
            set { areas[DockState.Document].BackColor = value; }
        }

        /// <summary>
        /// This panel has no auto-hide areas, so no content is slid out and this reads null;
        /// setting a content of the panel brings it to the front instead.
        /// </summary>
        public IDockContent ActiveAutoHideContent
        {
            get { return null; }
            set { if (value != null) value.DockHandler.DockPanel?.Activate(value.DockHandler); }
        }

        /// <summary>How documents are shown; SystemMdi makes them MDI children of the panel's form.</summary>
        public DocumentStyle DocumentStyle
        {
            get { return documentStyle; }
            set
            {
                // Leaving SystemMdi (its documents closed first) gives the document area back.
                MdiClient client = FindForm()?.Controls.OfType<MdiClient>().FirstOrDefault();
                if (client != null && value != DocumentStyle.SystemMdi)
                    client.Visible = false;
                documentStyle = value;
                foreach (DockPane pane in areas[DockState.Document].Panes)
                    pane.RefreshStrip();
            }
        }

        /// <summary>Lets the user move contents to other places (right button on a tab).</summary>
        public bool AllowEndUserDocking { get; set; } = true;

        /// <summary>Lets the user split a pane to put a content beside the others.</summary>
        public bool AllowEndUserNestedDocking { get; set; } = true;

        /// <summary>Content last shown or clicked, null when none is in the panel.</summary>
        public IDockContent ActiveContent => activeContent?.Content;

        /// <summary>Document last shown or clicked, null when no document is in the panel.</summary>
        public IDockContent ActiveDocument => activeDocument?.DockState == DockState.Document ? activeDocument.Content : null;

        /// <summary>Pane of the active content.</summary>
        public DockPane ActivePane => activeContent?.Pane;

        /// <summary>The documents, in the order they came; a copy, so closing them while iterating is safe.</summary>
        public IEnumerable<IDockContent> Documents => contents.Where(c => c.DockState == DockState.Document).Select(c => c.Content).ToArray();

        /// <summary>Takes every content out of the panel without closing it; a later Show brings it back.</summary>
        public void RemoveAllContents()
        {
            foreach (DockContentHandler content in contents.ToArray())
                RemoveContent(content, false);
        }

        /// <summary>Suspends the layout of the panel, and of its floating windows when allWindows.</summary>
        public void SuspendLayout(bool allWindows)
        {
            SuspendLayout();
            if (allWindows)
                foreach (FloatWindow window in floatWindows)
                    window.SuspendLayout();
        }

        /// <summary>Resumes what SuspendLayout(allWindows) suspended.</summary>
        public void ResumeLayout(bool performLayout, bool allWindows)
        {
            if (allWindows)
                foreach (FloatWindow window in floatWindows)
                    window.ResumeLayout(performLayout);
            ResumeLayout(performLayout);
        }

        private static DockStyle SideOf(DockState state)
        {
            switch (state)
            {
                case DockState.DockLeft: return DockStyle.Left;
                case DockState.DockRight: return DockStyle.Right;
                case DockState.DockTop: return DockStyle.Top;
                default: return DockStyle.Bottom;
            }
        }

        /// <summary>
        /// Puts the content in the place given (Unknown: where it was last, else Document), into
        /// pane when given, at index among its tabs (-1: last), and makes it the active content.
        /// </summary>
        internal void ShowContent(DockContentHandler content, DockState state, DockPane pane, int index)
        {
            if (state == DockState.Unknown)
                state = content.LastDockState != DockState.Unknown ? content.LastDockState : DockState.Document;
            content.DockPanel = this;
            if (!contents.Contains(content))
                contents.Add(content);

            if (state == DockState.Document && DocumentStyle == DocumentStyle.SystemMdi)
            {
                content.Pane?.Remove(content);
                Form host = FindForm();
                host.IsMdiContainer = true;
                content.Form.Visible = false;
                content.Form.Dock = DockStyle.None;
                content.Form.FormBorderStyle = FormBorderStyle.Sizable;
                content.Form.MdiParent = host;
                PlaceMdiClient();
                content.DockState = content.LastDockState = state;
                Activate(content);
                content.Form.Show();
                return;
            }

            if (pane == null)
            {
                if (content.Pane != null && content.DockState == state)
                    pane = content.Pane;
                else if (state == DockState.Float)
                    pane = NewFloatWindow(new Rectangle(PointToScreen(new Point(40, 40)), content.WantedSize)).Area.GetPane(0);
                else
                    pane = areas[state].GetPane(0);
            }
            content.DockState = content.LastDockState = state;
            if (content.Pane != pane)
            {
                content.Pane?.Remove(content);
                pane.Add(content, index);
            }
            else if (index >= 0 && index != pane.Contents.IndexOf(content))
            {
                pane.Contents.Remove(content);
                pane.Contents.Insert(Math.Min(index, pane.Contents.Count), content);
            }
            Activate(content);
            pane.Area.FloatWindow?.Show();
        }

        /// <summary>Lays the host form's MDI client area over the document area, in front of the panel.</summary>
        private void PlaceMdiClient()
        {
            Form host = FindForm();
            MdiClient client = host?.Controls.OfType<MdiClient>().FirstOrDefault();
            if (client == null)
                return;
            DockArea documents = areas[DockState.Document];
            client.Dock = DockStyle.None;
            Point location = documents.Location;
            for (Control parent = this; parent != host; parent = parent.Parent)
                location.Offset(parent.Location);
            client.Bounds = new Rectangle(location, documents.Size);
            client.Visible = true;
            client.BringToFront();
            documents.SizeChanged -= OnDocumentAreaMoved;
            documents.SizeChanged += OnDocumentAreaMoved;
            documents.LocationChanged -= OnDocumentAreaMoved;
            documents.LocationChanged += OnDocumentAreaMoved;
        }

        private void OnDocumentAreaMoved(object sender, EventArgs e)
        {
            if (DocumentStyle == DocumentStyle.SystemMdi)
                PlaceMdiClient();
        }

        /// <summary>
        /// Takes the content out of its pane (or MDI parent) and out of the panel; a closed form
        /// leaves its MDI parent by itself.
        /// </summary>
        internal void RemoveContent(DockContentHandler content, bool closed)
        {
            if (!contents.Remove(content) || Disposing || IsDisposed)
                return;
            content.Pane?.Remove(content);
            if (!closed && content.Form.MdiParent != null)
            {
                content.Form.Visible = false;
                content.Form.MdiParent = null;
            }
            content.DockState = DockState.Unknown;
            if (activeDocument == content)
                activeDocument = contents.LastOrDefault(c => c.DockState == DockState.Document);
            if (activeContent == content)
                Activate(activeDocument ?? contents.LastOrDefault());
        }

        /// <summary>Makes the content the active one: its tab comes to the front of its pane.</summary>
        internal void Activate(DockContentHandler content)
        {
            DockPane oldPane = ActivePane;
            activeContent = content;
            if (content == null)
                return;
            if (content.DockState == DockState.Document)
                activeDocument = content;
            if (content.Pane != null && content.Pane.ActiveContent != content)
                content.Pane.Activate(content);
            oldPane?.RefreshStrip();
            content.Pane?.RefreshStrip();
        }

        /// <summary>Shows or hides a side area and its splitter; sizes it the first time from its content.</summary>
        internal void ShowArea(DockArea area, bool show)
        {
            if (show && !area.Sized)
            {
                Size wanted = area.Panes.First(p => p.Contents.Count > 0).Contents[0].WantedSize;
                bool across = area.Dock == DockStyle.Left || area.Dock == DockStyle.Right;
                int room = across ? ClientSize.Width : ClientSize.Height;
                int size = Math.Max(60, Math.Min(across ? wanted.Width : wanted.Height, room / 3));
                if (across)
                    area.Width = size;
                else
                    area.Height = size;
                area.Sized = true;
            }
            area.Visible = show;
            splitters[area.DockState].Visible = show;
        }

        private FloatWindow NewFloatWindow(Rectangle bounds)
        {
            var window = new FloatWindow(this, new Rectangle(bounds.Location, new Size(Math.Max(bounds.Width, 200), Math.Max(bounds.Height, 150))));
            floatWindows.Add(window);
            return window;
        }

        /// <summary>Floating windows go with the panel, and their contents with them.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (FloatWindow window in floatWindows.ToArray())
                    window.Dispose();
            base.Dispose(disposing);
        }

        internal void FloatWindowClosed(FloatWindow window)
        {
            floatWindows.Remove(window);
        }
    }
}
