namespace Quasaren.Common.Interfaces
{
    /// <summary>
    /// State of a recording player. PlayForward and PlayReverse name Playing and PlayingReverse.
    /// </summary>
    public enum PlayState
    {
        Stopped = 0,
        Paused = 1,
        Playing = 2,
        PlayForward = Playing,
        PlayingReverse = 3,
        PlayReverse = PlayingReverse
    }

    /// <summary>
    /// Plays recordings from a time: forward at Speed, backwards key frame by key frame, or paused.
    /// </summary>
    public interface IPlayer
    {
        PlayState State { get; }

        /// <summary>Time of the last frame given.</summary>
        DateTime CurrentTime { get; }

        double Speed { get; set; }

        /// <summary>Goes to the key frame at or before the time (paused there); false when nothing is recorded there.</summary>
        bool Initialize(DateTime time);

        bool PlayForward();

        bool PlayReverse();

        bool Pause();

        void Stop();
    }
}
