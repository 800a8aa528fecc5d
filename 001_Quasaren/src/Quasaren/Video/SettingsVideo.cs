using System.Xml.Serialization;
using Quasaren.Common.Interfaces;

namespace Quasaren.Video
{
    /// <summary>
    /// Saved layout of a video window: its button name and its window sets, each a division of
    /// the window with the camera shown in every cell (-1 for an empty cell). Kept as XML in the
    /// group's folder (Users\&lt;group id&gt;\Video&lt;n&gt;_*.xml).
    /// </summary>
    public partial class SettingsVideo : ISaveSettings
    {
        public SettingsVideo()
        {
        }

        /// <summary>Settings written at once to the file (a configuration package takes them).</summary>
        public SettingsVideo(string path)
        {
            Save(path);
        }

        public string ButtonName { get; set; }

        public WindowSet WindowSet { get; set; } = new WindowSet();

        public bool Save(string path)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            using (FileStream fs = File.Create(path))
                new XmlSerializer(typeof(SettingsVideo)).Serialize(fs, this);
            return true;
        }

        public static SettingsVideo Load(string path)
        {
            using (FileStream fs = File.OpenRead(path))
                return (SettingsVideo)new XmlSerializer(typeof(SettingsVideo)).Deserialize(fs);
        }
    }

    public class WindowSet
    {
        public List<WindowParams> WindowParamsList { get; set; } = new List<WindowParams>();
    }

    /// <summary>
    /// One division of a video window (division x division cells) and its cameras.
    /// </summary>
    public class WindowParams
    {
        public WindowParams()
        {
        }

        public WindowParams(int division)
        {
            Division = division;
            for (int i = 0; i < division * division; i++)
                Cameras.Add(new WindowCamera());
        }

        /// <summary>The layout of a video window's division: the smallest square grid holding its tiles.</summary>
        public WindowParams(Quasaren.Common.Enums.Division division) : this((int)Math.Ceiling(Math.Sqrt((int)division)))
        {
        }

        public string Name { get; set; }

        public int Division { get; set; } = 1;

        public List<WindowCamera> Cameras { get; set; } = new List<WindowCamera>();
    }

    /// <summary>A cell of a window set: the camera shown, or -1.</summary>
    public class WindowCamera
    {
        [XmlAttribute]
        public int CameraId { get; set; } = -1;
    }
}
