using System;
using System.Runtime.InteropServices;

namespace NvrRsSdk.PInvoke
{
    /// <summary>
    /// Declarations of the native NVR SDK: requests go in as JSON, searches report one JSON object
    /// per callback on a thread of their own, and a null argument ends a search.
    /// </summary>
    public static class RsPInvoke
    {
        private const string SdkLibrary = "rs_sdk";

        public enum rs_error_code
        {
            rs_success = 0,
            rs_fail,
            rs_invalid_param,
            rs_not_initialized
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void search_device_callback(string param, IntPtr user_param);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void multi_search_device_callback(string param, IntPtr user_param);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void search_record_month_callback(string param, IntPtr user_param);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void search_record_day_callback(string param, IntPtr user_param);

        /// <summary>Initialises the SDK; every other call fails until it has run.</summary>
        [DllImport(SdkLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern rs_error_code rs_init();

        [DllImport(SdkLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern rs_error_code rs_search_device(string param, search_device_callback callback, IntPtr user_param);

        [DllImport(SdkLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern rs_error_code rs_modify_device(string param);

        /// <summary>Searches again and again until stopped; returns the session, or IntPtr.Zero.</summary>
        [DllImport(SdkLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr rs_start_multi_search(string param, multi_search_device_callback callback, IntPtr user_param);

        [DllImport(SdkLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern rs_error_code rs_stop_multi_search(IntPtr session);

        /// <summary>Reports each day of the month that holds recordings; returns the session, or IntPtr.Zero.</summary>
        [DllImport(SdkLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr rs_search_record_by_month(IntPtr device, string param, search_record_month_callback callback, IntPtr user_param);

        /// <summary>Reports each recording of the time span; returns the session, or IntPtr.Zero.</summary>
        [DllImport(SdkLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr rs_search_record_by_day(IntPtr device, string param, search_record_day_callback callback, IntPtr user_param);

        /// <summary>Ends a record search and frees its session.</summary>
        [DllImport(SdkLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern rs_error_code rs_stop_search_record(IntPtr session);
    }
}
