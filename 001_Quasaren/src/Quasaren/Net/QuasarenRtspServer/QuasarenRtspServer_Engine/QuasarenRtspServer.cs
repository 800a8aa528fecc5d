using Quasaren.Common.Interfaces;

namespace Quasaren.Net.QuasarenRtspServer.QuasarenRtspServer_Engine
{
    /// <summary>The RTSP server module of the server mode: opened and closed with the program; nothing else of it is called.</summary>
    public class QuasarenRtspServer : IInit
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
