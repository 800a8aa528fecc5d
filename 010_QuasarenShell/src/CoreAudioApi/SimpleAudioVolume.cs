using System;
using System.Runtime.InteropServices;
using CoreAudioApi.Interfaces;

namespace CoreAudioApi
{
    /// <summary>
    /// The <see cref="SimpleAudioVolume"/> enables clients to control the master volume level of an 
    /// audio session. 
    /// </summary>
    public class SimpleAudioVolume
    {
        private ISimpleAudioVolume _SimpleAudioVolume;

        internal SimpleAudioVolume(ISimpleAudioVolume realSimpleVolume)
        {
            this._SimpleAudioVolume = realSimpleVolume;
        }

        /// <summary>
        /// Gets or sets the master volume level for the audio session.
        /// </summary>
        public float MasterVolume
        {
            get
            {
                float level;
                // The level is a scalar from 0.0 to 1.0, not decibels.
                Marshal.ThrowExceptionForHR(this._SimpleAudioVolume.GetMasterVolume(out level));

                return level;
            }
            set
            {
                // An empty event-context GUID is passed, so volume notifications caused by this
                // change carry no identifying context.
                Guid g = Guid.Empty;
                // Values outside 0.0 to 1.0 are rejected by the native call and surface here as an
                // exception.
                Marshal.ThrowExceptionForHR(this._SimpleAudioVolume.SetMasterVolume(value, ref g));
            }
        }

        /// <summary>
        /// Gets or sets the mute state of the audio session.
        /// </summary>
        public bool Mute
        {
            get
            {
                bool isMuted;
                Marshal.ThrowExceptionForHR(this._SimpleAudioVolume.GetMute(out isMuted));

                return isMuted;
            }
            set
            {
                Guid g = Guid.Empty;
                Marshal.ThrowExceptionForHR(this._SimpleAudioVolume.SetMute(value, ref g));
            }
        }
    }
}
