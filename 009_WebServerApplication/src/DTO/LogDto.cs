/*
 * One log entry as sent to clients, with its type and priority from the shared enums, text fields,
 * timing data and confirmation state. LogsResponseDto holds a list of these.
 */
using Quasaren.Common.Enums.LogSystem;

namespace WebServer.Application.DTO;

public class LogDto
{
    public long Id { get; set; }
    public LogType Type { get; set; }
    public string? Description { get; set; }
    public string? User { get; set; }
    public string? UserAlias { get; set; }
    public DateTime Date { get; set; }
    /// <summary>
    /// TimestampDateTime cannot be null, while every timestamp after it can, so only Date and
    /// TimestampDateTime are certain to hold a value.
    /// </summary>
    public DateTime TimestampDateTime { get; set; }
    public DateTime? TimestampDevice { get; set; }
    /// <summary>
    /// These three optional timestamps record the microservice publish, web server receive and web
    /// server send points along the entry's path.
    /// </summary>
    public DateTime? MicroservicePublishTimestamp { get; set; }
    public DateTime? WebServerReceiveTimestamp { get; set; }
    public DateTime? WebServerSendTimestamp { get; set; }
    public bool IsConfirmed { get; set; }
    public string? ConfirmedBy { get; set; }
    public DateTime? ConfirmationDate { get; set; }
    public string? ConfirmationNote { get; set; }
    public string? ChannelName { get; set; }
    public string? Device { get; set; }
    /// <summary>
    /// LogPriority comes from the shared Quasaren enums.
    /// </summary>
    public LogPriority Priority { get; set; }
}
