using NvrRsSdk.PInvoke;

namespace NvrRsSdk
{
    public static class NvrRsWrapper
    {
        /// <summary>
        /// Loads and initialises the native SDK; the console's start calls it once, before any
        /// search.
        /// </summary>
        public static RsPInvoke.rs_error_code InitializeExternalLibraries()
        {
            return RsPInvoke.rs_init();
        }
    }
}
