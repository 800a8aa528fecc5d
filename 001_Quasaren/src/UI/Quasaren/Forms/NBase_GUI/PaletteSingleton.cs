using System;
using System.IO;

namespace Quasaren.Forms.NBase_GUI
{
    /// <summary>
    /// The skin in use. Skin images are read by name from LayoutPath, so callers join it to a file
    /// name by plain concatenation and it always ends with a directory separator.
    /// </summary>
    public static class PaletteSingleton
    {
        private static string layoutPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Layout") + Path.DirectorySeparatorChar;

        /// <summary>Folder of the skin images (the Layout folder beside the program by default).</summary>
        public static string LayoutPath
        {
            get { return layoutPath; }
            set
            {
                string path = value ?? string.Empty;
                if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()) && !path.EndsWith("\\"))
                    path += Path.DirectorySeparatorChar;
                layoutPath = path;
            }
        }
    }
}
