using Quasaren.Common.Base.Time;

namespace Quasaren.Common.Base.Recorder
{
    /// <summary>
    /// Recording details of a time range, hour by hour.
    /// </summary>
    public class RecRange
    {
        public List<RecHour> Hours { get; set; } = new List<RecHour>();
    }
}
