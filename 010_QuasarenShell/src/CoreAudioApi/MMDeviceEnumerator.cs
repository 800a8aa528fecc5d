namespace CoreAudioApi
{
    /// <summary>
    /// Finds the audio endpoints of the machine. Hands the work on to NAudio's enumerator
    /// (package NAudio.Wasapi).
    /// </summary>
    public class MMDeviceEnumerator
    {
        private NAudio.CoreAudioApi.MMDeviceEnumerator _Enumerator = new NAudio.CoreAudioApi.MMDeviceEnumerator();

        /// <summary>
        /// Gets the default endpoint of the given direction and role; throws when there is none.
        /// </summary>
        public MMDevice GetDefaultAudioEndpoint(EDataFlow dataFlow, ERole role)
        {
            return new MMDevice(this._Enumerator.GetDefaultAudioEndpoint((NAudio.CoreAudioApi.DataFlow)dataFlow, (NAudio.CoreAudioApi.Role)role));
        }
    }
}
