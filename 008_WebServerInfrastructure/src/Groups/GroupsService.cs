/*
 * Returns one group as a transfer object; the caller's owner group decides whether they may read
 * any group or only their own.
 */
using System.Threading.Tasks;
using Quasaren.Common;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Interfaces.Users;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;
using WebServer.Infrastructure.Groups.Converters;
using static Quasaren.Common.Root;

namespace WebServer.Infrastructure.Groups;

internal class GroupsService: IGroupsService
{
    public Task<GroupDto> GetGroup(long groupId, long userId)
    {
        // Callers whose owner group lacks the configuration flag may fetch only their own group; a
        // user with no group is refused.
        if (!CheckPermissions(userId))
        {
            var group = GetUserGroup(userId);
            if (group == null || group.QuasarenId != groupId)
                throw new NoAuthorizationException();
        }
        var groupById = FindGroup((int)groupId);
        if (groupById == null)
            throw new ElementDoesntExistException(groupId);
        var groupDto = GroupToGroupDtoConverter.Convert(groupById);

        // The lookup runs synchronously, so a completed task is returned.
        return Task.FromResult(groupDto);
    }

    private bool CheckPermissions(long userId)
    {
        var user = GetUserGroup(userId);
        // False when the user or their group can't be found.
        return user is { StreamGroupConfiguration: true };
    }

    private Group GetUserGroup(long userId)
    {
        var user = BaseQuasarenRoot?.UserManager?.GetUser((int)userId);
        var group = user?.OwnerGroup;
        return group;
    }

    private Group FindGroup(int id)
    {
        // Linear scan that returns the first group with a matching id, or null when none match.
        foreach (Group d in BaseQuasarenRoot.UserManager.AllGroups)
        {
            if (d.QuasarenId == id)
            {
                return d;
            }
        }
        return null;
    }
}
