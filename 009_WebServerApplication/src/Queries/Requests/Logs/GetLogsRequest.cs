/*
 * MediatR query that pairs a user id with a LogsRequestDto and returns a LogsResponseDto.
 */
using WebServer.Application.DTO;
using MediatR;

namespace WebServer.Application.Queries.Requests.Logs;

public record GetLogsRequest(long UserId, LogsRequestDto LogsRequest) : IRequest<LogsResponseDto>;
