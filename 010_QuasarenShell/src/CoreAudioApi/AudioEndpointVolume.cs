namespace CoreAudioApi
{
    public delegate void AudioEndpointVolumeNotificationDelegate(AudioVolumeNotificationData data);

    /// <summary>
    /// The volume control of an endpoint, over NAudio's AudioEndpointVolume (package NAudio.Wasapi).
    /// </summary>
    public class AudioEndpointVolume
    {
        private NAudio.CoreAudioApi.AudioEndpointVolume _AudioEndpointVolume;

        /// <summary>
        /// Raised when the volume or mute state of the endpoint changes, by this or another
        /// program.
        /// </summary>
        public event AudioEndpointVolumeNotificationDelegate OnVolumeNotification;

        internal AudioEndpointVolume(NAudio.CoreAudioApi.AudioEndpointVolume realEndpointVolume)
        {
            this._AudioEndpointVolume = realEndpointVolume;
            this._AudioEndpointVolume.OnVolumeNotification += data =>
            {
                var handler = this.OnVolumeNotification;
                if (handler != null)
                    handler(new AudioVolumeNotificationData(data));
            };
        }

        /// <summary>
        /// Gets or sets the master volume as a scalar from 0.0 to 1.0.
        /// </summary>
        public float MasterVolumeLevelScalar
        {
            get { return this._AudioEndpointVolume.MasterVolumeLevelScalar; }
            set { this._AudioEndpointVolume.MasterVolumeLevelScalar = value; }
        }

        /// <summary>
        /// Gets or sets the mute state of the endpoint.
        /// </summary>
        public bool Mute
        {
            get { return this._AudioEndpointVolume.Mute; }
            set { this._AudioEndpointVolume.Mute = value; }
        }
    }
}
