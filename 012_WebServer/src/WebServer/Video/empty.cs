/*
 * Declares an internal class in WebServer.Video that has no members and no behavior.
 */
namespace WebServer.Video
{
    internal class empty
    {
    }
}
