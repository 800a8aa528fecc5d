/*
 * Extends the map viewer with a tool strip and mouse dragging. Background sets the image through
 * the viewer's SetBackground. Add cameras appends a point for each camera whose id is not yet on
 * the map. Save writes the current map definition as XML to the file the viewer loads. Mouse down
 * grabs the topmost point under the cursor, moving with the left button shifts it while keeping
 * the grab offset, and mouse up releases it. Edits live only in memory until Save.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Static;
using Quasaren.Forms.FileDialog;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Map.Maps.Forms
{
    /// <summary>
    /// Map editor: the map of the viewer with a background image to choose, the cameras of the
    /// root's devices to place (each one once) and drag, and Save to write it for the viewer.
    /// </summary>
    public class EditMap : ViewMap
    {
        /// <summary>
        /// Point being dragged, or null. dragOffset is the cursor's distance from that point's
        /// top-left corner when it was grabbed.
        /// </summary>
        private MapPoint dragged;
        private System.Drawing.Point dragOffset;

        public EditMap()
        {
            Text = "Map editor";
            FlowLayoutPanel panelTools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30, BackColor = BasePalette.Graphite };
            Button buttonBackground = new Button { Text = "Background...", AutoSize = true, ForeColor = BasePalette.Silver };
            buttonBackground.Click += buttonBackground_Click;
            Button buttonAddCameras = new Button { Text = "Add cameras", AutoSize = true, ForeColor = BasePalette.Silver };
            buttonAddCameras.Click += buttonAddCameras_Click;
            Button buttonSave = new Button { Text = "Save", AutoSize = true, ForeColor = BasePalette.Silver };
            buttonSave.Click += buttonSave_Click;
            panelTools.Controls.AddRange(new Control[] { buttonBackground, buttonAddCameras, buttonSave });
            Controls.Add(panelTools);
            panelMap.MouseDown += panelMap_MouseDown;
            panelMap.MouseMove += panelMap_MouseMove;
            panelMap.MouseUp += (s, e) => dragged = null;
        }

        private void buttonBackground_Click(object sender, EventArgs e)
        {
            NOpenFileDialog dialog = new NOpenFileDialog { Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp" };
            if (dialog.ShowDialog())
                SetBackground(dialog.FileName);
        }

        /// <summary>Places each camera not yet on the map, in a row under the ones before it.</summary>
        private void buttonAddCameras_Click(object sender, EventArgs e)
        {
            var devices = Quasaren.Common.Root.BaseQuasarenRoot?.Devices;
            if (devices == null)
                return;
            foreach (ICamera camera in devices.GetCameraList().Where(c => Map.Points.All(p => p.CameraId != c.QuasarenId)))
            {
                int n = Map.Points.Count;
                // Slots form rows of 8, 90 px apart, with rows 70 px apart. For example, n = 9
                // gives X = 10 + 1*90 = 100 and Y = 10 + 1*70 = 80. n counts every point,
                // including dragged ones, so the slot may already be covered.
                Map.Points.Add(new MapPoint { CameraId = camera.QuasarenId, X = 10 + (n % 8) * 90, Y = 10 + (n / 8) * 70 });
            }
            panelMap.Invalidate();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // File.Create replaces any earlier map file.
            using (FileStream fs = File.Create(Paths.GetConfigurationPath(MapFileName)))
                new XmlSerializer(typeof(MapDefinition)).Serialize(fs, Map);
        }

        private void panelMap_MouseDown(object sender, MouseEventArgs e)
        {
            // A camera is taken by its icon or by its name under the icon.
            dragged = Map.Points.LastOrDefault(p => System.Drawing.Rectangle.Union(IconBounds(p),
                new System.Drawing.Rectangle(p.X, p.Y, 80, IconBounds(p).Height + Font.Height + 2)).Contains(e.Location));
            if (dragged != null)
                dragOffset = new System.Drawing.Point(e.X - dragged.X, e.Y - dragged.Y);
        }

        private void panelMap_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragged == null || e.Button != MouseButtons.Left)
                return;
            // Clamped at 0 so a point cannot go past the left or top edge; there is no limit to
            // the right or bottom.
            dragged.X = Math.Max(0, e.X - dragOffset.X);
            dragged.Y = Math.Max(0, e.Y - dragOffset.Y);
            panelMap.Invalidate();
        }
    }
}
