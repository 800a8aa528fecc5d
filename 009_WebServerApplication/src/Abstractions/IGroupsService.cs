/*
 * Fetches one group by its id, scoped by the requesting user's id.
 */
using WebServer.Application.DTO;

namespace WebServer.Application.Abstractions;

public interface IGroupsService
{
    Task<GroupDto> GetGroup(long groupId, long userId);
}
