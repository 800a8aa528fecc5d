/*
 * Maps a Group's permission flags field by field onto a GroupDto, sorting them into the DTO's
 * General, Remote and Alarm property families. It reads the group without changing it and does no
 * checks, so a null group throws.
 */
using Quasaren.Common.Base.Accounts;
using WebServer.Application.DTO;

namespace WebServer.Infrastructure.Groups.Converters;

internal class GroupToGroupDtoConverter
{
    public static GroupDto Convert(Group group)
    {
        // GeneralSaveViews is the only inverted mapping: it is true when VideoViewsDontSave is
        // false, so a group that blocks saving views reports false. Every other property copies
        // its source value unchanged, so adding a permission means adding one line that pairs the
        // Group member with its DTO property.
        return new GroupDto()
        {
            Id = group.QuasarenId,
            Name = group.Name,
            GlobalExport = group.ExportActive,
            GeneralPlayback = group.PlaybackActive,
            GeneralPTZ = group.PtzActive,
            GeneralPTZConfiguration = group.PtzConfiguration,
            GeneralLogs = group.LogsActive,
            GeneralDevices = group.DevicesActive,
            GeneralGroupsConfiguration = group.StreamGroupConfiguration,
            GeneralPos = group.Pos,
            GeneralMaps = group.MapsActive,
            GeneralRecordingsInformation = group.RecInfo,
            GeneralScreenshot = group.Screenshot,
            GeneralScreenshotViewer = group.ScreenshotsViewer,
            GeneralVideo1 = group.Video1,
            GeneralVideo2 = group.Video2,
            GeneralVideo3 = group.Video3,
            GeneralVideo4 = group.Video4,
            GeneralVideo5 = group.Video5,
            GeneralVideo6 = group.Video6,
            GeneralSaveViews = !group.VideoViewsDontSave,
            GeneralAudio = group.AudioActive,
            GeneralMicrophone = group.MicActive,
            GeneralPanic = group.Panic,
            GeneralVideoOnOff = group.VideoOnOff,
            GeneralVideoLayout = group.VideoLayoutEdit,
            GeneralLayout = group.LayoutActive,
            GeneralConnectingAndDisconnectingDevice = group.DeviceConnectingAndDisconnecting,
            GeneralTurnOff = group.TurnOffActive,
            GeneralRemoteConfiguration = group.RemoteConfiguration,
            GeneralRemoteConnectionManagement = group.RemoteConnectionsManagement,
            GeneralAuthorizationRequired = group.AuthorizationRequired,
            GeneralBackupConfiguration = group.Backup,
            RemoteLogs = group.RemoteLogActive,
            RemoteCurrentEventLog = group.RemoteCurrentLogActive,
            AlarmZonebypass = group.AlarmZoneCanBypass,
            AlarmPartitionArm = group.AlarmPartitionCanArm,
            AlarmOutputChange = group.AlarmOutputsCanChange,
            AlarmAlarmReset = group.AlarmCanReset
        };
    }
}
