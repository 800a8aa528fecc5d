/*
 * Empty marker attribute with no members; only its presence on a member can matter.
 */
namespace WebServer.API.Attributes
{
    internal class IsLogin : Attribute
    {
    }
}
