using System;

namespace NvrRsSdk
{
    /// <summary>Recorded time span, from the start of the first recording to the end of the last.</summary>
    public class Range
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}
