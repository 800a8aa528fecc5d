using System.Runtime.InteropServices;
using CoreAudioApi.Interfaces;

namespace CoreAudioApi
{
    /// <summary>
    /// A collection of all <see cref="AudioSessionControl"/>s of the specified <see cref="MMDevice"/>
    /// </summary>
    public class SessionCollection
    {
        /// <summary>
        /// Wraps the native session enumerator. Every read goes back to it, so nothing is cached
        /// here.
        /// </summary>
        private IAudioSessionEnumerator _AudioSessionEnumerator;

        internal SessionCollection(IAudioSessionEnumerator realEnumerator)
        {
            this._AudioSessionEnumerator = realEnumerator;
        }

        /// <summary>
        /// Gets the <see cref="AudioSessionControl"/> specified by index
        /// </summary>
        public AudioSessionControl this[int index]
        {
            get
            {
                IAudioSessionControl2 _AudioSessionControl;
                // A failing HRESULT from the enumerator, for example for a bad index, is rethrown
                // as a .NET exception.
                Marshal.ThrowExceptionForHR(this._AudioSessionEnumerator.GetSession(index, out _AudioSessionControl));

                // A new wrapper is built on every access, so two reads of one index give distinct
                // objects.
                return new AudioSessionControl(_AudioSessionControl);
            }
        }

        /// <summary>
        /// Gets the total count of <see cref="AudioSessionControl"/> in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                int result;
                // Count is fetched from the enumerator on every read.
                Marshal.ThrowExceptionForHR(this._AudioSessionEnumerator.GetCount(out result));

                return result;
            }
        }
    }
}
