using Quasaren.Common.Base.Schedule;

namespace Quasaren.Save
{
    public static partial class Configuration
    {
        /// <summary>
        /// Key the schedules are stored under. Schedules saved under another name are not found by
        /// LoadRecorderSchedules.
        /// </summary>
        public const string RecorderSchedulesStorageName = "RecorderSchedules";

        /// <summary>Reads the recorder schedules into Root.RecorderSchedules (empty when none were saved).</summary>
        public static bool LoadRecorderSchedules()
        {
            // Null means nothing was saved under this name. Root then gets an empty list and the
            // method returns false.
            List<Schedule> list = TalraRo.Configuration.Storage.Load<List<Schedule>>(RecorderSchedulesStorageName);
            Quasaren.Common.Root.RecorderSchedules = list ?? new List<Schedule>();
            return list != null;
        }

        public static bool SaveRecorderSchedules()
        {
            // A null list is written as an empty one, so the next load gets a list rather than
            // null. Root itself stays null.
            return TalraRo.Configuration.Storage.Save(RecorderSchedulesStorageName, Quasaren.Common.Root.RecorderSchedules ?? new List<Schedule>());
        }
    }
}
