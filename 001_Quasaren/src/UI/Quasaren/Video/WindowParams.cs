using Quasaren.Common.Enums;

namespace Quasaren.Video
{
    /// <summary>
    /// Layout of a video window: its division and the grid of tiles it gives.
    /// </summary>
    public class WindowParams
    {
        public WindowParams(Division division)
        {
            Division = division;
        }

        public Division Division { get; }

        /// <summary>Number of tiles.</summary>
        public int Count => (int)Division;

        /// <summary>Tiles in a row (the smallest square grid that holds them).</summary>
        public int Columns => (int)System.Math.Ceiling(System.Math.Sqrt(Count));

        public int Rows => (Count + Columns - 1) / Columns;
    }
}
