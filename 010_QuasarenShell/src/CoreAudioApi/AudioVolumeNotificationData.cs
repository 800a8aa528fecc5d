namespace CoreAudioApi
{
    /// <summary>
    /// The new volume state sent with a volume notification: NAudio's notification data (package
    /// NAudio.Wasapi) under this wrapper's name.
    /// </summary>
    public class AudioVolumeNotificationData : NAudio.CoreAudioApi.AudioVolumeNotificationData
    {
        internal AudioVolumeNotificationData(NAudio.CoreAudioApi.AudioVolumeNotificationData data)
            : base(data.EventContext, data.Muted, data.MasterVolume, data.ChannelVolume, data.Guid)
        {
        }
    }
}
