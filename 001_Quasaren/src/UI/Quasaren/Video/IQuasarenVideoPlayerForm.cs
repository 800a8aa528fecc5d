using Quasaren.Common.Enums;

namespace Quasaren.Video
{
    /// <summary>
    /// A video window of the player: its tiles and their layout.
    /// </summary>
    public interface IQuasarenVideoPlayerForm
    {
        VideoPtzControl1 VideoControl { get; set; }

        bool SetDivision(Division div);
    }
}
