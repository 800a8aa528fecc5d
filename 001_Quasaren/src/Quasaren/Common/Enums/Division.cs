namespace Quasaren.Common.Enums
{
    /// <summary>
    /// Layout of a video window for up to the value's number of cameras (shown in the smallest
    /// square grid that holds them).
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
