using Quasaren.Common.Base.LogSystem;
using Quasaren.Common.Enums.LogSystem;
using Quasaren.Common.Static;
using Quasaren.Common.WebServer.Abstractions;

namespace Quasaren.Common.WebServer
{
    /// <summary>
    /// Reads a group's current-log filter from Users/{group id}/CurrentLogFilter.nconfig in the
    /// configuration folder: the entry kinds shown and, when listed, the device channels.
    /// </summary>
    public class GroupConfigurationProvider : IGroupConfigurationProvider
    {
        public const string CurrentLogFilterName = "CurrentLogFilter";

        public LogFilter GetGroupCurrentLogFilter(string userName)
        {
            var group = Root.BaseQuasarenRoot?.UserManager?.GetUserByName(userName)?.OwnerGroup;
            if (group == null)
                return null;

            var storage = new ConfigurationStorage(Path.Combine(Paths.UsersConfigurationDirectory, group.QuasarenId.ToString()), null, false);
            var settings = storage.Load<GroupCurrentLogFilter>(CurrentLogFilterName);
            if (settings == null)
                return null;

            var filter = new LogFilter(false);
            foreach (var type in settings.Types)
            {
                if (filter.DLogsData.TryGetValue(type, out var data))
                    data.Enabled = true;
            }
            if (settings.Channels != null)
                filter.DevID = settings.Channels.Select(c => new LogFilterCamera(c.DevId, c.ChannelId)).ToList();
            return filter;
        }
    }

    /// <summary>A group's current-log filter as saved: entry kinds, and the channels (all when null).</summary>
    public class GroupCurrentLogFilter
    {
        public List<LogType> Types { get; set; } = new List<LogType>();

        public List<Channel> Channels { get; set; }

        public class Channel
        {
            public int DevId { get; set; }

            public int ChannelId { get; set; }
        }
    }
}
