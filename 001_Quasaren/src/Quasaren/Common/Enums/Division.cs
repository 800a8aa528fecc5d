namespace Quasaren.Common.Enums
{
    /// <summary>
    /// Layout of a video window: the value is the number of tiles.
    /// </summary>
    public enum Division
    {
        One = 1,
        Quad = 4,
        Nine = 9,
        Sixteen = 16,
        TwentyFive = 25,
        ThirtyFour = 34
    }
}
