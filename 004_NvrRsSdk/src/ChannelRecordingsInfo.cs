using System;
using System.Collections.Generic;
using static NvrRsSdk.JsonModels.JsonModels;

namespace NvrRsSdk
{
    /// <summary>
    /// Recordings known for one stream of a channel: the days that hold any, and the recordings of
    /// the days searched, newest first.
    /// </summary>
    public class ChannelRecordingsInfo
    {
        public List<DateTime> RecordingDays { get; set; }
        public List<details_status_json> Details { get; set; }
    }
}
