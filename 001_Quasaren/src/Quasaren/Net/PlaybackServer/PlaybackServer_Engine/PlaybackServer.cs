using Quasaren.Common.Interfaces;

namespace Quasaren.Net.PlaybackServer.PlaybackServer_Engine
{
    /// <summary>The playback server module of the server mode: opened and closed with the program; nothing else of it is called.</summary>
    public class PlaybackServer : IInit
    {

        /// <summary>True between OpenInit and CloseInit.</summary>
        public bool IsRunning { get; private set; }

        public void OpenInit(ICmd cmd)
        {
            IsRunning = true;
        }

        public void CloseInit(ICmd cmd)
        {
            IsRunning = false;
        }
    }
}
