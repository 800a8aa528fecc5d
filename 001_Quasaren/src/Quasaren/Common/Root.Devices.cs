using Quasaren.Common.Base.Schedule;

namespace Quasaren.Common
{
    public partial class Root
    {
        /// <summary>The root object as the console's and the player's SQuasarenRoot (null otherwise).</summary>
        public static global::Quasaren.Root.SQuasarenRoot RootObj => BaseQuasarenRoot as global::Quasaren.Root.SQuasarenRoot;

        /// <summary>Schedules of the recorders (Save.Configuration loads and saves them).</summary>
        public static List<Schedule> RecorderSchedules { get; set; } = new List<Schedule>();
    }
}
