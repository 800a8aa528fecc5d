// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking: saving and loading a DockPanel layout.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace WeifenLuo.WinFormsUI.Docking
{
    public partial class DockPanel
    {
        /// <summary>
        /// Writes the layout: document style, side area sizes and, for every content, its persist
        /// string (type name), place, pane, tab order, whether its tab is in front and whether it
        /// is the active content; floating panes also keep their window bounds.
        /// </summary>
        public void SaveAsXml(string fileName)
        {
            // Writes its own flat list of Content elements, with side area sizes in pixels, unlike
            // DockPanelSuite, whose layout has separate Contents, Panes, DockWindows and
            // FloatWindows sections and keeps side sizes as portions; a layout file from one can't
            // be read by the other.
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartElement("DockPanel");
                writer.WriteAttributeString("DocumentStyle", DocumentStyle.ToString());
                foreach (DockArea area in areas.Values)
                    writer.WriteAttributeString(area.DockState + "Vertical", area.Vertical.ToString());
                foreach (DockState state in splitters.Keys)
                {
                    DockArea area = areas[state];
                    if (area.Sized)
                        writer.WriteAttributeString(state + "Size", Int((area.Dock == DockStyle.Left || area.Dock == DockStyle.Right) ? area.Width : area.Height));
                }
                foreach (DockContentHandler content in contents)
                {
                    if (content.DockState == DockState.Unknown)
                        continue;
                    DockPane pane = content.Pane;
                    int paneIndex = 0;
                    if (pane != null)
                        paneIndex = pane.Area.FloatWindow != null ? floatWindows.IndexOf(pane.Area.FloatWindow) : pane.Area.Panes.IndexOf(pane);
                    writer.WriteStartElement("Content");
                    writer.WriteAttributeString("PersistString", content.PersistString);
                    writer.WriteAttributeString("DockState", content.DockState.ToString());
                    writer.WriteAttributeString("Pane", Int(paneIndex));
                    writer.WriteAttributeString("Order", Int(pane != null ? pane.Contents.IndexOf(content) : 0));
                    writer.WriteAttributeString("Front", (pane == null || pane.ActiveContent == content).ToString());
                    writer.WriteAttributeString("Active", (content == activeContent).ToString());
                    if (pane?.Area.FloatWindow != null)
                    {
                        Rectangle b = pane.Area.FloatWindow.Bounds;
                        writer.WriteAttributeString("Bounds", string.Join(",", Int(b.X), Int(b.Y), Int(b.Width), Int(b.Height)));
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads a layout written by SaveAsXml: each persist string is turned into its content by
        /// deserializeContent (null skips it) and shown in the saved place, pane and tab order.
        /// </summary>
        public void LoadFromXml(string fileName, DeserializeDockContent deserializeContent)
        {
            // Contents already in the panel stay and the loaded ones join them, while
            // DockPanelSuite throws when LoadFromXml is called on a panel that already has
            // contents.
            var document = new XmlDocument();
            document.Load(fileName);
            XmlElement root = document.DocumentElement;
            if (root == null || root.Name != "DockPanel")
                throw new XmlException("Not a dock panel layout: " + fileName);

            DocumentStyle = (DocumentStyle)Enum.Parse(typeof(DocumentStyle), root.GetAttribute("DocumentStyle"));
            foreach (DockArea area in areas.Values)
                if (root.HasAttribute(area.DockState + "Vertical"))
                    area.Vertical = root.GetAttribute(area.DockState + "Vertical") == bool.TrueString;
            foreach (DockState state in splitters.Keys)
            {
                string size = root.GetAttribute(state + "Size");
                if (size.Length == 0)
                    continue;
                DockArea area = areas[state];
                if (area.Dock == DockStyle.Left || area.Dock == DockStyle.Right)
                    area.Width = ParseInt(size);
                else
                    area.Height = ParseInt(size);
                area.Sized = true;
            }

            var saved = root.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "Content").ToList();
            var loaded = new Dictionary<XmlElement, DockContentHandler>();
            // Placed pane by pane in tab order, so each content is appended after the one before it.
            var entries = saved
                .OrderBy(e => e.GetAttribute("DockState")).ThenBy(e => ParseInt(e.GetAttribute("Pane"))).ThenBy(e => ParseInt(e.GetAttribute("Order")))
                .ToList();
            var floats = new Dictionary<int, DockPane>();
            var front = new List<DockContentHandler>();
            DockContentHandler active = null;
            foreach (XmlElement entry in entries)
            {
                IDockContent content = deserializeContent(entry.GetAttribute("PersistString"));
                if (content == null)
                    continue;
                var state = (DockState)Enum.Parse(typeof(DockState), entry.GetAttribute("DockState"));
                int paneIndex = ParseInt(entry.GetAttribute("Pane"));
                DockPane pane = null;
                if (state == DockState.Float)
                {
                    if (!floats.TryGetValue(paneIndex, out pane))
                    {
                        int[] b = entry.GetAttribute("Bounds").Split(',').Select(ParseInt).ToArray();
                        pane = floats[paneIndex] = NewFloatWindow(new Rectangle(b[0], b[1], b[2], b[3])).Area.GetPane(0);
                    }
                }
                else if (state != DockState.Document || DocumentStyle != DocumentStyle.SystemMdi)
                {
                    pane = areas[state].GetPane(paneIndex);
                }
                ShowContent(content.DockHandler, state, pane, -1);
                loaded[entry] = content.DockHandler;
                if (entry.GetAttribute("Front") == bool.TrueString)
                    front.Add(content.DockHandler);
                if (entry.GetAttribute("Active") == bool.TrueString)
                    active = content.DockHandler;
            }
            // The panel keeps its contents in the saved order.
            foreach (XmlElement entry in saved)
            {
                if (!loaded.TryGetValue(entry, out DockContentHandler content) || !contents.Remove(content))
                    continue;
                contents.Add(content);
            }
            foreach (DockContentHandler content in front)
                content.Pane?.Activate(content);
            if (active != null)
                Activate(active);
        }

        private static string Int(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static int ParseInt(string value)
        {
            return int.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
