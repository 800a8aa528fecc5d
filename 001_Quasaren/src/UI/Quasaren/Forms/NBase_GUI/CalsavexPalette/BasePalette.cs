/*
 * Holds the skin's fixed colours as static readonly ARGB values, which the form, control, hint and
 * menu classes read when they set their own colours in their constructors.
 */
using System.Drawing;

namespace Quasaren.Forms.NBase_GUI.CalsavexPalette
{
    /// <summary>Colours of the Calsavex skin shared by every form and control.</summary>
    public static class BasePalette
    {
        public static readonly Color Transparent = Color.Transparent;
        public static readonly Color Graphite = Color.FromArgb(45, 45, 48);
        public static readonly Color GraphiteLight = Color.FromArgb(62, 62, 66);
        public static readonly Color BlackLight = Color.FromArgb(30, 30, 30);
        public static readonly Color DimGray = Color.FromArgb(105, 105, 105);
        public static readonly Color Gray1 = Color.FromArgb(80, 80, 80);
        public static readonly Color GrayLight = Color.FromArgb(90, 90, 90);
        public static readonly Color Silver = Color.FromArgb(192, 192, 192);
        public static readonly Color LightGray = Color.FromArgb(211, 211, 211);
        public static readonly Color Gainsboro = Color.FromArgb(220, 220, 220);
        public static readonly Color TextDark = Color.FromArgb(64, 64, 64);
        public static readonly Color TextLight = Color.FromArgb(230, 230, 230);
        public static readonly Color Progressbar_dark69 = Color.FromArgb(69, 69, 69);
        /// <summary>
        /// Same ARGB as extra29 and as the literal OnSecondColor default in NToolStripMenuItem;
        /// each is a separate value, so changing one leaves the others as they are.
        /// </summary>
        public static readonly Color Progressbar_light99 = Color.FromArgb(244, 149, 43);
        public static readonly Color extra29 = Color.FromArgb(244, 149, 43);
        public static readonly Color extra31 = Color.FromArgb(240, 240, 240);
        public static readonly Color extra40 = Color.FromArgb(255, 80, 80);
    }
}
