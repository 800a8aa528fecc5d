using System.Xml.Serialization;

namespace Quasaren.Common.Base.Schedule
{
    /// <summary>
    /// A weekly schedule: for each day of the week and hour, whether it is active. A new schedule
    /// is active all the time.
    /// </summary>
    public class Schedule
    {
        public Schedule()
        {
            Name = "Always";
            Hours = Enumerable.Repeat(true, 7 * 24).ToArray();
        }

        public string Name { get; set; }

        /// <summary>168 entries: Sunday 0:00-1:00 first, Saturday 23:00-24:00 last.</summary>
        [XmlArray]
        public bool[] Hours { get; set; }

        public bool IsActive(DateTime time)
        {
            int i = (int)time.DayOfWeek * 24 + time.Hour;
            return Hours != null && i < Hours.Length && Hours[i];
        }

        public void SetActive(DayOfWeek day, int hour, bool active)
        {
            Hours[(int)day * 24 + hour] = active;
        }
    }
}
