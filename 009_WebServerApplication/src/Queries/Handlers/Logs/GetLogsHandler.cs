/*
 * MediatR handler for GetLogsRequest that delegates to ILogsService.GetLogs and returns its task
 * unchanged.
 */
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using MediatR;
using WebServer.Application.Queries.Requests.Logs;

namespace WebServer.Application.Queries.Handlers.Logs;

public class GetLogsHandler : IRequestHandler<GetLogsRequest, LogsResponseDto>
{
    private readonly ILogsService _logsService;
    
    public GetLogsHandler(ILogsService logsService)
    {
        _logsService = logsService;
    }

    /// <summary>
    /// The service takes the user id first, while the request record lists LogsRequest first, so
    /// the arguments are reordered here.
    /// </summary>
    public Task<LogsResponseDto> Handle(GetLogsRequest request, CancellationToken cancellationToken)
    {
        return _logsService.GetLogs(request.UserId, request.LogsRequest);
    }
}
