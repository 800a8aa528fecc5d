using MediatR;
using System.Collections.Generic;

namespace WebServer.Application.Commands.Requests.Devices;
/// <summary>
/// 执行命令包表示用于对设备执行命令的请求
/// </summary>
/// <param name="userId">请求执行命令的用户</param>
/// <param name="id">目标设备ID</param>
/// <param name="OrderName">执行命令的名称</param>
/// <param name="commandParams">执行命令的参数</param>
public record ExecuteCommandRequest(long userId, long id, string OrderName, Dictionary<string, object> commandParams) : IRequest<bool>;
