namespace CoreAudioApi
{
    /// <summary>
    /// One audio endpoint device, over NAudio's device (package NAudio.Wasapi).
    /// </summary>
    public class MMDevice
    {
        private NAudio.CoreAudioApi.MMDevice _Device;
        private AudioEndpointVolume _AudioEndpointVolume;

        internal MMDevice(NAudio.CoreAudioApi.MMDevice realDevice)
        {
            this._Device = realDevice;
        }

        /// <summary>
        /// Gets the master volume and mute control of the endpoint. It is opened on first use and
        /// kept, so its volume notifications stay registered.
        /// </summary>
        public AudioEndpointVolume AudioEndpointVolume
        {
            get
            {
                if (this._AudioEndpointVolume == null)
                    this._AudioEndpointVolume = new AudioEndpointVolume(this._Device.AudioEndpointVolume);

                return this._AudioEndpointVolume;
            }
        }
    }
}
