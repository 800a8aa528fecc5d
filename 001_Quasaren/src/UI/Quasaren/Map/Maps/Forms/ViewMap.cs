/*
 * Loads a map definition from Map.xml in the configuration folder by XML deserialization and
 * paints it on a double-buffered panel. The background image is drawn at its pixel size at the
 * top-left, then the shared camera icon and a label at each point. The label is the name of the
 * device found by the point's camera id, or the bare id when there is no root or the lookup gives
 * nothing. Derived editors change Map and then call SetBackground or panelMap.Invalidate to
 * repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Map.ResourcesMap;

namespace Quasaren.Map.Maps.Forms
{
    /// <summary>
    /// Map viewer: the map saved by the map editor (Map.xml in the configuration folder), its
    /// background image with a camera icon and name at each placed camera of the root's devices.
    /// </summary>
    public class ViewMap : DockContent
    {
        public const string MapFileName = "Map.xml";

        protected Panel panelMap;
        private Image background;

        public ViewMap()
        {
            InitializeComponent();
            Text = "Map";
            LoadMap();
        }

        /// <summary>The map shown: background image file and camera positions.</summary>
        protected MapDefinition Map { get; private set; } = new MapDefinition();

        /// <summary>
        /// One icon image, created once and shared by every map window; IconBounds and painting
        /// both take its size.
        /// </summary>
        protected static Image CameraIcon { get; } = General.Camera_1l();

        protected void LoadMap()
        {
            string file = Paths.GetConfigurationPath(MapFileName);
            // Reset first, so a missing file or one that fails to deserialize leaves an empty map.
            // The exception is logged rather than shown.
            Map = new MapDefinition();
            if (File.Exists(file))
            {
                try
                {
                    using (FileStream fs = File.OpenRead(file))
                        Map = (MapDefinition)new XmlSerializer(typeof(MapDefinition)).Deserialize(fs);
                }
                catch (Exception ex)
                {
                    Quasaren.Common.Root.LogException(ex);
                }
            }
            // Reloads the image named in the file; a null, empty or missing file name gives no
            // background.
            SetBackground(Map.Background);
        }

        protected void SetBackground(string imageFile)
        {
            Map.Background = imageFile;
            background?.Dispose();
            background = null;
            if (!string.IsNullOrEmpty(imageFile) && File.Exists(imageFile))
            {
                // The file's bytes are read into memory and copied into a new Bitmap, so the image
                // file is not held open and can be replaced while the map shows it.
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(imageFile)))
                    background = new Bitmap(Image.FromStream(ms));
            }
            panelMap.Invalidate();
        }

        /// <summary>Area of a placed camera's icon on the map.</summary>
        protected static Rectangle IconBounds(MapPoint point)
        {
            return new Rectangle(point.X, point.Y, CameraIcon.Width, CameraIcon.Height);
        }

        private void panelMap_Paint(object sender, PaintEventArgs e)
        {
            if (background != null)
                e.Graphics.DrawImage(background, 0, 0, background.Width, background.Height);
            using (Brush brush = new SolidBrush(BasePalette.Silver))
            {
                foreach (MapPoint point in Map.Points)
                {
                    Rectangle icon = IconBounds(point);
                    e.Graphics.DrawImage(CameraIcon, icon);
                    // Looked up on every paint, so the label follows the device's current name.
                    IQuasarenObject camera = Quasaren.Common.Root.BaseQuasarenRoot?.Devices.GetById(point.CameraId);
                    e.Graphics.DrawString(camera?.Name ?? point.CameraId.ToString(), Font, brush, icon.Left, icon.Bottom + 2);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                background?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panel's DoubleBuffered is not public, so it is set by reflection to avoid flicker while
        /// points are dragged. Name comes from the runtime type, so the editor is named EditMap.
        /// </summary>
        private void InitializeComponent()
        {
            panelMap = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = BasePalette.BlackLight };
            typeof(Panel).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(panelMap, true, null);
            panelMap.Paint += panelMap_Paint;
            ClientSize = new Size(800, 600);
            BackColor = BasePalette.Graphite;
            Controls.Add(panelMap);
            Name = GetType().Name;
        }

        /// <summary>A map as saved: the background image file and the placed cameras.</summary>
        public class MapDefinition
        {
            public string Background { get; set; }

            public List<MapPoint> Points { get; set; } = new List<MapPoint>();
        }

        /// <summary>A camera (by id) at a point of the map.</summary>
        public class MapPoint
        {
            public int CameraId { get; set; }

            public int X { get; set; }

            public int Y { get; set; }
        }
    }
}
