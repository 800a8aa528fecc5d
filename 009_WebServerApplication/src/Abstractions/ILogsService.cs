/*
 * Returns logs for a user, filtered by a LogsRequestDto query.
 */
using WebServer.Application.DTO;

namespace WebServer.Application.Abstractions;

public interface ILogsService
{
    Task<LogsResponseDto> GetLogs(long userId, LogsRequestDto logsRequest);
}
