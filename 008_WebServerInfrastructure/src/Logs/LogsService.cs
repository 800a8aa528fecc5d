/*
 * Answers paged log queries for a user, returning one page of device or application log rows plus
 * the total count that matches the filter. GetLogs checks the permission, time range and page
 * size, then builds a LogFilter from the request. Under a shared lock it asks LogSystemObject for
 * the count and the page and maps each DataRow to a LogDto. The filter helpers enable every event
 * type, include every known user, add the requested priorities, and limit devices to camera
 * channels the user's group authorizes, either all of them or those named in the request.
 */
using Quasaren.Common;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Enums.LogSystem;
using Quasaren.Common.Interfaces.Users;
using Quasaren.Common.Base.LogSystem;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;
using System.Data;
using System;
using Quasaren.Common.Interfaces.Devices;
using TalraRo.Enums;
using static Quasaren.Common.Root;

namespace WebServer.Infrastructure.Logs;

internal class LogsService : ILogsService
{
    /// <summary>
    /// Upper bound on Limit; GetLogs accepts 1 through 10000 and rejects anything else.
    /// </summary>
    private const int MaxLogsPerRequest = 10000;
    /// <summary>
    /// Held around both the count and the page query so concurrent requests on this instance don't
    /// interleave their calls into LogSystemObject.
    /// </summary>
    private object _logsLock = new object();
    
    public Task<LogsResponseDto> GetLogs(long userId, LogsRequestDto logsRequest)
    {
        if (!CheckPermissions(userId)) throw new NoAuthorizationException();
        // Equal From and To pass; only a reversed range is rejected.
        if (logsRequest.To < logsRequest.From) throw new IncorrectTimeRangeException();
        if (logsRequest.Limit > MaxLogsPerRequest || logsRequest.Limit <= 0)
            throw new IncorrectParameterException(nameof(logsRequest.Limit));

        var dtos = new List<LogDto>();
        var logsCounter = 0;

        var filter = GetLogFilter(userId, logsRequest);
        // Fixed sort and grouping arguments passed unchanged to both queries; nothing in the
        // request can alter them.
        string strSortExpression = null;
        int index = logsRequest.Index;
        int limit = logsRequest.Limit;
        bool sortAscending = true;
        bool sortByDate = false;
        int logsSortGroup = 1;
        string dateFieldBin = "ADDED";
        
        lock (_logsLock)
        {
            // Categories other than Device and Application fall through both branches and return
            // an empty list with TotalLogs 0.
            if (logsRequest.Category == LogCategory.Device)
            {
                logsCounter = LogSystemObject.CountLogDevice(filter, string.Empty);
                // Device rows carry DEVNAME and CHANNELNAME and use the column names Id and
                // LOGTYPEID, unlike the application query's ID and LOGTYPE_ID, so each mapping
                // must match its own query. ConfirmationDate is read only when CONFIRMEDBY holds
                // non-whitespace text and is null otherwise.
                dtos = LogSystemObject.GetDeviceLogs(strSortExpression, index, limit, filter, sortAscending,
                    sortByDate, dateFieldBin, logsSortGroup).AsEnumerable().Select(row => new LogDto()
                    {
                        Id = row.Field<int>("Id"),
                        Type = (LogType)row.Field<int>("LOGTYPEID"),
                        Description = row.Field<string>("NOTE"),
                        Device = row.Field<string>("DEVNAME"),
                        User = row.Field<string>("LOGIN"),
                        Date = row.Field<DateTime>("ADDED"),
                        IsConfirmed = !string.IsNullOrEmpty(row.Field<string>("CONFIRMEDBY")),
                        ConfirmedBy = row.Field<string>("CONFIRMEDBY"),
                        ConfirmationDate = !string.IsNullOrWhiteSpace(row.Field<string>("CONFIRMEDBY")) ? row.Field<DateTime>("CONFIRMDATE") : null,
                        ConfirmationNote = row.Field<string>("CONFIRMNOTE"),
                        ChannelName = row.Field<string>("CHANNELNAME"),
                        Priority = (LogPriority)row.Field<int>("PRIORITY_ID")
                    }).ToList();
            }
            else if (logsRequest.Category == LogCategory.Application)
            {
                logsCounter = LogSystemObject.CountLogApplication(filter);
                // Application rows have no device or channel columns, so Device and ChannelName
                // stay unset.
                dtos = LogSystemObject.GetApplicationLogs(strSortExpression, index, limit, filter, sortAscending,
                    sortByDate, dateFieldBin, logsSortGroup).AsEnumerable().Select(row => new LogDto()
                    {
                        Id = row.Field<int>("ID"),
                        Type = (LogType)row.Field<int>("LOGTYPE_ID"),
                        Description = row.Field<string>("NOTE"),
                        User = row.Field<string>("LOGIN"),
                        Date = row.Field<DateTime>("ADDED"),
                        IsConfirmed = !string.IsNullOrEmpty(row.Field<string>("CONFIRMEDBY")),
                        ConfirmedBy = row.Field<string>("CONFIRMEDBY"),
                        ConfirmationDate = !string.IsNullOrWhiteSpace(row.Field<string>("CONFIRMEDBY")) ? row.Field<DateTime>("CONFIRMDATE") : null,
                        ConfirmationNote = row.Field<string>("CONFIRMNOTE"),
                        Priority = (LogPriority)row.Field<int>("PRIORITY_ID")
                    }).ToList();
            }
        }
        // Limit echoes the request, not the number of logs returned, which can be smaller on the
        // last page.
        return Task.FromResult(new LogsResponseDto()
        {
            TotalLogs = logsCounter,
            Limit = logsRequest.Limit,
            Logs = dtos
        });
    }

    private bool CheckPermissions(long userId)
    {
        var user = BaseQuasarenRoot?.UserManager?.GetUser((int)userId);
        var group = user?.OwnerGroup;
        return group is { LogsActive: true };
    }

    private LogFilter GetLogFilter(long userId, LogsRequestDto logsRequest)
    {
        var logFilter = new LogFilter(true);
        logFilter.DateTimeStart = logsRequest.From;
        logFilter.DateTimeEnd = logsRequest.To;
        
        AddAllEventTypesToFilter(logFilter);
        AddAllUsersToFilter(logFilter);
        AddPrioritiesToFilter(logFilter, logsRequest.Priorities);

        // A null DeviceIds means all authorized cameras. Otherwise it is a comma-separated id list
        // such as "12,34" parsed with int.Parse, so an empty string, an empty entry or non-numeric
        // text throws FormatException out of GetLogs.
        if (logsRequest.DeviceIds == null)
            AddAllDevicesToFilter(logFilter, userId);
        else
        {
            List<int> deviceIds = logsRequest.DeviceIds.Split(',').Select(int.Parse).ToList();
            AddDevicesToFilter(logFilter, deviceIds, userId);
        }
        return logFilter;
    }

    /// <summary>
    /// Collects the ID of every user in every group, so the filter spans all users. When the root
    /// is null, UserID keeps whatever the LogFilter constructor set.
    /// </summary>
    private void AddAllUsersToFilter(LogFilter logFilter)
    {
        if (BaseQuasarenRoot != null)
        {
            List<int> usersIds = new List<int>();
            for (int i = 0; i < BaseQuasarenRoot.UserManager.AllGroups.Count; i++)
            {
                for (int j = 0; j < BaseQuasarenRoot.UserManager.AllGroups[i].Users.Count; j++)
                {
                    usersIds.Add(BaseQuasarenRoot.UserManager.AllGroups[i].Users[j].ID);
                }
            }
            logFilter.UserID = usersIds;
        }
    }

    /// <summary>
    /// A requested id matches either a device, which selects all its camera channels, or a single
    /// camera channel; only channels the user's group authorizes are added. For example, ids [5]
    /// with device 5 owning authorized cameras 51 and 52 yield the pairs (5,51) and (5,52). Ids
    /// that match nothing are ignored, and an unknown user produces an empty list.
    /// </summary>
    private void AddDevicesToFilter(LogFilter logFilter, IEnumerable<int> deviceIds, long userId)
    {
        if (BaseQuasarenRoot != null)
        {
            var user = BaseQuasarenRoot?.UserManager?.GetUser((int)userId);
            var cams = new List<LogFilterCamera>();
            foreach (var device in user != null ? BaseQuasarenRoot.Devices.Devices : Enumerable.Empty<IDevice>())
            {
                bool isDeviceIdExists = deviceIds.Contains(device.QuasarenId);
                foreach (var chan in device.Channels)
                {
                    if (chan is Quasaren.Common.Interfaces.Devices.ICamera cam)
                    {
                        bool isChannelIdExists = deviceIds.Contains(cam.QuasarenId);

                        if ((isDeviceIdExists || isChannelIdExists) &&
                            user.OwnerGroup.IsAuthorizedObject(cam as Quasaren.Common.Interfaces.IQuasarenObject))
                            cams.Add(new LogFilterCamera(device.QuasarenId, cam.QuasarenId));
                    }
                }
            }

            logFilter.DevID = cams;
        }
    }

    /// <summary>
    /// Adds a (device id, channel id) pair for every camera channel the user's group authorizes
    /// across all devices; an unknown user leaves the list empty.
    /// </summary>
    private void AddAllDevicesToFilter(LogFilter logFilter, long userId)
    {
        if (BaseQuasarenRoot != null)
        {
            var user = BaseQuasarenRoot?.UserManager?.GetUser((int)userId);
            var cams = new List<LogFilterCamera>();
            if (user != null)
            {
                for (int i = 0; i < BaseQuasarenRoot.Devices.Devices.Count; i++)
                {
                    for (int j = 0; j < BaseQuasarenRoot.Devices.Devices[i].Channels.Count; j++)
                    {
                        var device = BaseQuasarenRoot.Devices.Devices[i];
                        if (device.Channels[j] is Quasaren.Common.Interfaces.Devices.ICamera &&
                            user.OwnerGroup.IsAuthorizedObject(device.Channels[j] as
                                Quasaren.Common.Interfaces.IQuasarenObject))
                        {
                            var cam =
                                new
                                    LogFilterCamera(device.QuasarenId,
                                        (device.Channels[j] as Quasaren.Common.Interfaces.Devices.ICamera).QuasarenId);
                            cams.Add(cam);
                        }
                    }
                }
            }
            logFilter.DevID = cams;
        }
    }

    /// <summary>
    /// Sets every entry in DLogsData to Enabled, so no event type is excluded.
    /// </summary>
    private void AddAllEventTypesToFilter(LogFilter logFilter)
    {
        foreach (var type in logFilter.DLogsData)
        {
            type.Value.Enabled = true;
        }
    }

    /// <summary>
    /// Splits the comma-separated priorities and keeps each token that Enum.TryParse accepts
    /// case-sensitively, skipping the rest without error. Null or empty input assigns an empty
    /// list.
    /// </summary>
    private void AddPrioritiesToFilter(LogFilter logFilter, string prioritiesFromRequest)
    {
        var prioritiesList = new List<Priority>();
        if (!string.IsNullOrEmpty(prioritiesFromRequest))
        {
            foreach (var priority in prioritiesFromRequest.Split(','))
            {
                if (Enum.TryParse(priority, out Priority eventPriority))
                {
                    prioritiesList.Add(eventPriority);
                }
            }
        }

        logFilter.Priorities = prioritiesList;
    }
}
