// Stands in for the CoreAudioApi wrapper's AudioSessionControl, which SessionCollection creates for
// each session. NAudio.Wasapi's AudioSessionControl cannot be built from this interface. Members:
// those the wrapper calls.
using CoreAudioApi.Interfaces;

namespace CoreAudioApi
{
    /// <summary>
    /// One audio session of a device.
    /// </summary>
    public class AudioSessionControl
    {
        private IAudioSessionControl2 _AudioSessionControl;

        internal AudioSessionControl(IAudioSessionControl2 audioSessionControl)
        {
            this._AudioSessionControl = audioSessionControl;
        }
    }
}
