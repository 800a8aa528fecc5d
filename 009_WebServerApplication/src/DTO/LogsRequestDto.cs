/*
 * Filter and paging input for a log query, covering time range, category, page size, page index
 * and device and priority selections.
 */
using System.Text.Json.Serialization;

namespace WebServer.Application.DTO;

public class LogsRequestDto
{
    public DateTime From { get; set; }

    public DateTime To { get; set; }

    /// <summary>
    /// Category is read and written as its enum name in JSON, not as a number.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public LogCategory Category { get; set; }
    
    public int Limit { get; set; }

    public int Index { get; set; }

    public string? DeviceIds { get; set; }

    public string? Priorities { get; set; }
}
