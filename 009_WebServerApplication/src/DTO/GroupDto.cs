/*
 * Permission flags for one operator group, returned by GetGroupHandler. Each feature has its own
 * boolean. The names fall into three families by prefix, General, Remote and Alarm, plus
 * GlobalExport.
 */
namespace  WebServer.Application.DTO;

public class GroupDto
{
	public int Id { get; set; }

    public string? Name { get; set; }

    public bool GlobalExport { get; set; }

    /// <summary>
    /// Every flag is a plain bool, so a flag left unset or missing from deserialized input reads as
    /// false.
    /// </summary>
    public bool GeneralPlayback { get; set; }

    public bool GeneralPTZ { get; set; }

    public bool GeneralPTZConfiguration { get; set; }

    public bool GeneralLogs { get; set; }

    public bool GeneralDevices { get; set; }

    public bool GeneralGroupsConfiguration { get; set; }

    public bool GeneralPos { get; set; }

    public bool GeneralMaps { get; set; }

    public bool GeneralRecordingsInformation { get; set; }

    public bool GeneralScreenshot { get; set; }

    public bool GeneralScreenshotViewer { get; set; }

    /// <summary>
    /// GeneralVideo1 through GeneralVideo6 are six separate flags, so checking a seventh would need
    /// a new property here.
    /// </summary>
    public bool GeneralVideo1 { get; set; }

    public bool GeneralVideo2 { get; set; }

    public bool GeneralVideo3 { get; set; }

    public bool GeneralVideo4 { get; set; }

    public bool GeneralVideo5 { get; set; }

    public bool GeneralVideo6 { get; set; }

    public bool GeneralSaveViews { get; set; }

    public bool GeneralAudio { get; set; }

    public bool GeneralMicrophone { get; set; }

    public bool GeneralPanic { get; set; }

    public bool GeneralVideoOnOff { get; set; }

    public bool GeneralVideoLayout { get; set; }

    public bool GeneralLayout { get; set; }

    public bool GeneralConnectingAndDisconnectingDevice { get; set; }

    public bool GeneralTurnOff { get; set; }

    public bool GeneralRemoteConfiguration { get; set; }

    public bool GeneralRemoteConnectionManagement { get; set; }

    public bool GeneralAuthorizationRequired { get; set; }

    public bool GeneralBackupConfiguration { get; set; }

    /// <summary>
    /// Remote flags cover remote logs and the current event log, apart from the General family.
    /// </summary>
    public bool RemoteLogs { get; set; }

    public bool RemoteCurrentEventLog { get; set; }

    /// <summary>
    /// The four Alarm flags are the last group in the class and keep their names as written,
    /// including AlarmZonebypass.
    /// </summary>
    public bool AlarmZonebypass { get; set; }

    public bool AlarmPartitionArm { get; set; }

    public bool AlarmOutputChange { get; set; }

    public bool AlarmAlarmReset { get; set; }

}
