/*
 * Nested classes whose public field names are the JSON keys exchanged with the native SDK, so the
 * lowercase names must stay as they are. RsDeviceSearch reads ip, device_type and channel_num from
 * search replies. Only details_status_json has code: it splits its time span.
 */
using System;
using System.Globalization;

namespace NvrRsSdk.JsonModels
{
    /// <summary>
    /// JSON requests sent to the native SDK and the replies its callbacks carry.
    /// </summary>
    public class JsonModels
    {
        public class search_device_json
        {
            public string oemType;
        }

        /// <summary>One device found on the network.</summary>
        public class search_device_cb_json
        {
            public string mac;
            /// <summary>
            /// An answer whose ip fails IPAddress.TryParse is dropped by RsDeviceSearch.
            /// </summary>
            public string ip;
            public string netmask;
            public string gateway;
            public int port;
            public string device_type;
            public int channel_num;
        }

        public class multi_search_device_cb_json : search_device_cb_json
        {
        }

        public class rs_start_multi_search_json
        {
        }

        /// <summary>New network settings for the device with this MAC address.</summary>
        public class modify_device_json
        {
            public string mac;
            public string ip;
            public string netmask;
            public string gateway;
            public int port;
        }

        public class search_by_month_json
        {
            /// <summary>
            /// The month search takes the channel as a string, while the day search takes it as a
            /// uint.
            /// </summary>
            public string channel;
            public string stream_type;
            public uint record_type;
            /// <summary>"yyyy-MM"</summary>
            public string time;
        }

        public class day_status_json
        {
            public int day;
        }

        public class search_by_day_json
        {
            public uint channel;
            public string stream_type;
            public uint record_type;
            /// <summary>"yyyy-MM-dd HH:mm:ss"</summary>
            public string begin_time;
            public string end_time;
            public bool detail_info;
            public int count;
        }

        /// <summary>One recording; time is "yyyy-MM-dd HH:mm:ss - yyyy-MM-dd HH:mm:ss".</summary>
        public class details_status_json
        {
            public string time;

            public DateTime From() => Part(0);

            public DateTime To() => Part(1);

            /// <summary>
            /// Splits on " - " and parses the chosen half exactly in the invariant culture. Without
            /// the separator, To() throws IndexOutOfRangeException, and a half in another format
            /// throws FormatException.
            /// </summary>
            private DateTime Part(int index) => DateTime.ParseExact(time.Split(new string[] { " - " }, StringSplitOptions.None)[index], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
