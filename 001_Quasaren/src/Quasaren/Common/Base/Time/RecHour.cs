namespace Quasaren.Common.Base.Time
{
    /// <summary>
    /// Recording states of one hour: 60 minutes of 60 seconds each.
    /// </summary>
    public class RecHour
    {
        public DateTime Time { get; set; }

        public Min[] Minute { get; set; }

        public RecHour() : this(DateTime.MinValue)
        {
        }

        public RecHour(DateTime time)
        {
            Time = time;
            Minute = new Min[60];
            for (int m = 0; m < Minute.Length; m++)
                Minute[m] = new Min();
        }
    }

    /// <summary>
    /// Recording states of the 60 seconds of one minute.
    /// </summary>
    public class Min
    {
        public MinSecDetail.SecDetail[] Seconds { get; set; }

        public Min()
        {
            Seconds = new MinSecDetail.SecDetail[60];
            for (int s = 0; s < Seconds.Length; s++)
                Seconds[s] = new MinSecDetail.SecDetail();
        }
    }

    public class MinSecDetail
    {
        /// <summary>
        /// Record state of one second; bit 0 set means the second is recorded.
        /// </summary>
        public class SecDetail
        {
            public RecordState State { get; set; }

            public RecordState GetRecordState()
            {
                return State;
            }
        }
    }

    [Flags]
    public enum RecordState
    {
        None = 0,
        Recorded = 1,
        Motion = 2,
        Alarm = 4
    }
}
