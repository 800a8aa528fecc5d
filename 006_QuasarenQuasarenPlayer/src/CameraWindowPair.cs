/*
 * Serializable record pairing one camera ID with one window ID.
 */
using System;

namespace Quasaren.QuasarenPlayer
{
    [Serializable]
    public class CameraWindowPair
    {
        public int IDcamera;
        public int IDwindow;
    }
}
