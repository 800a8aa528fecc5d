/*
 * Discovers devices through the native library and forwards each parsed reply to a caller-supplied
 * action. Search runs a single device search, StartMultiSearch returns a session handle that
 * StopMultiSearch ends, and ModifyDevice sends changed settings as JSON. Each kind of search has
 * one static native delegate and one static user action, so a new search replaces the action used
 * by the previous one.
 */
using System;
using Newtonsoft.Json;
using NvrRsSdk.JsonModels;
using NvrRsSdk.PInvoke;
using static NvrRsSdk.JsonModels.JsonModels;
using static NvrRsSdk.PInvoke.RsPInvoke;

namespace NvrRsSdk
{
    public static class Searcher
    {
        static search_device_callback search_device_callback_;
        static Action<search_device_cb_json> searchingCallback_;

        static multi_search_device_callback multi_search_device_callback_;
        static Action<multi_search_device_cb_json> multi_searchingCallback_;

        public static rs_error_code Search(Action<search_device_cb_json> callBack)
        {
            // The native delegate is created only while no action has been stored, and is then
            // kept in a static field for later calls.
            if (searchingCallback_ == null)
                search_device_callback_ = new search_device_callback(searchCallback);

            searchingCallback_ = callBack;

            var rsSearchDeviceParams = new search_device_json { oemType = "default" };

            string jsonParams = JsonConvert.SerializeObject(rsSearchDeviceParams);

            return RsPInvoke.rs_search_device(jsonParams, search_device_callback_, new IntPtr(666));
        }

        private static void searchCallback(string param, IntPtr user_param)
        {
            search_device_cb_json temp;

            try
            {
                // Replies that fail to parse are dropped without notice.
                temp = JsonConvert.DeserializeObject<search_device_cb_json>(param);
            }
            catch
            {
                return;
            }

            if (searchingCallback_ != null && temp != null)
                searchingCallback_(temp);
        }

        public static rs_error_code ModifyDevice(modify_device_json param)
        {
            string jsonParams = JsonConvert.SerializeObject(param);

            return RsPInvoke.rs_modify_device(jsonParams);
        }

        public static IntPtr StartMultiSearch(Action<multi_search_device_cb_json> callBack)
        {
            // Same pattern as Search: the delegate is made once, and each call replaces the stored
            // action.
            if (multi_searchingCallback_ == null)
                multi_search_device_callback_ = new multi_search_device_callback(multiSearchCallback);

            multi_searchingCallback_ = callBack;

            rs_start_multi_search_json param = new rs_start_multi_search_json();

            string jsonParams = JsonConvert.SerializeObject(param);

            return RsPInvoke.rs_start_multi_search(jsonParams, multi_search_device_callback_, new IntPtr(666));
        }

        public static rs_error_code StopMultiSearch(IntPtr sessionId)
        {
            return RsPInvoke.rs_stop_multi_search(sessionId);
        }

        private static void multiSearchCallback(string param, IntPtr user_param)
        {
            // Null payloads are ignored; the action receives only replies that parse to a non-null
            // object.
            if (param == null)
                return;

            multi_search_device_cb_json temp;

            try
            {
                temp = JsonConvert.DeserializeObject<multi_search_device_cb_json>(param);
            }
            catch
            {
                return;
            }

            if (multi_searchingCallback_ != null && temp != null)
                multi_searchingCallback_(temp);
        }

    }


}
