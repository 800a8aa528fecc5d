/*
 * Base message holding a native packed-command header, whose ToString adds the header's command
 * ID.
 */
using TalraRo.Devices.Nvr6kClient.Native;

namespace TalraRo.Devices.Nvr6kClient.Messages;

public class Message
{
    public ECMS_PACKCMD header;
    public override string ToString()
    {
        return base.ToString() + ", cmdID=" + header.dwCmdID.ToString();
    }
}

public class MessageRequest : Message
{
}
