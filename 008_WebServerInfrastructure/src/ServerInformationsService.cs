/*
 * Reports the server version from the static version helper as an already completed task, using an
 * empty string when the helper returns null.
 */
using Quasaren.Common.Static;
using System;
using System.Threading.Tasks;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;

namespace WebServer.Infrastructure
{
    class ServerInformationsService : IServerInformationsService
    {
        public Task<ServerInformationsDto> GetServerInformations()
        {
            return Task.FromResult(new ServerInformationsDto
            {
                Version = Quasaren.Common.Static.Version.GetVersion() ?? ""
            });
        }
    }
}
