/*
 * One page of log entries with its page limit and total count, where Logs starts empty, not null.
 */
namespace WebServer.Application.DTO;

public class LogsResponseDto
{
    public long Limit { get; set; }

    public long TotalLogs { get; set; }
    
    public List<LogDto> Logs { get; set; } = new ();
}
