/*
 * Log query that pairs the filter and paging settings with a user id.
 */
using WebServer.Application.DTO;
using MediatR;

namespace WebServer.Application.Queries.Requests.Logs;

public record GetLogsRequest(LogsRequestDto LogsRequest, long UserId) : IRequest<LogsResponseDto>;
