namespace Quasaren.Common.Controls
{
    /// <summary>Receives the progress and the end of a download.</summary>
    public interface IDownloader
    {
        void Progress(long bytesRead, long toReadTotal);

        void Completed(bool success, string message);
    }
}
