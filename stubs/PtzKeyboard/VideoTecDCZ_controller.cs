// Stand-in for the VideoTec DCZ PTZ keyboard's driver (a device): no keyboard is attached here,
// so the controller only keeps the window its commands would be posted to.
using System;

namespace Quasaren.Controller.VideoTecDCZ
{
    public class VideoTecDCZ_controller : IDisposable
    {
        /// <summary>The window that receives the keyboard's commands (zero once disposed).</summary>
        public IntPtr WindowHandle { get; private set; }

        public VideoTecDCZ_controller(IntPtr windowHandle)
        {
            WindowHandle = windowHandle;
        }

        public void Dispose()
        {
            WindowHandle = IntPtr.Zero;
        }
    }
}
