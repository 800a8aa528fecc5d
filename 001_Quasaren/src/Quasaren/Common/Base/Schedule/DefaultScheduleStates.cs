using Quasaren.Common.Interfaces;

namespace Quasaren.Common.Base.Schedule
{
    /// <summary>The schedule module of the start: the recorder schedules in force while the program runs.</summary>
    public class DefaultScheduleStates : IInit
    {
        /// <summary>The schedules active now (from Root.RecorderSchedules); empty before OpenInit.</summary>
        public List<Schedule> ActiveSchedules { get; } = new List<Schedule>();

        public void OpenInit(ICmd cmd)
        {
            ActiveSchedules.Clear();
            ActiveSchedules.AddRange(Root.RecorderSchedules.Where(s => s.IsActive(DateTime.Now)));
        }

        public void CloseInit(ICmd cmd)
        {
            ActiveSchedules.Clear();
        }
    }
}
