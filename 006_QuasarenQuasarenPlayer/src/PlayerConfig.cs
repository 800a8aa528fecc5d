/*
 * Serializable player settings: a last-save timestamp and a list of camera-to-window pairs that
 * starts empty.
 */
using System;
using System.Collections.Generic;

namespace Quasaren.QuasarenPlayer
{
    [Serializable]
    public class PlayerConfig
    {
        /// <summary>
        /// Marked NonSerialized, so this file name is left out of serialized output.
        /// </summary>
        [NonSerialized()] private string name = "config.nconfig";
        public int Version { get { return 0; } }
        private DateTime timeLastSave;
        public DateTime TimeLastSave { get { return this.timeLastSave; } }

        private List<CameraWindowPair> listCameraWindow = new List<CameraWindowPair>();
    }
}
