/*
 * Connects a live source to the MSE_Stream pipeline. Its only override supplies the initial video
 * key frame from the live stream.
 */
using TalraRo.Server;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Enums;

using WebServer;

namespace WebServer.Video
{
    public class MSE_LiveStream : MSE_Stream, IWebLiveSource
    {
        public ILiveStream LiveStream => Camera as ILiveStream;
        public MSE_LiveStream(ILiveSource live):base(live)
        {
            // These flags are static, so this turns off SharpMp4 debug and info logging for the
            // whole process.
            SharpMp4.Log.DebugEnabled = false;
            SharpMp4.Log.InfoEnabled = false;
        }
        protected override DataFrame GetInitVideoFrame() 
        {
            // Returns null when Camera is not an ILiveStream.
            return LiveStream?.LoadFreshVideoKeyFrame(5000);
        }
    }
}
