/*
 * Maps a MessageType to a caption and an NMessageBox icon, then shows the text in an NMessageBox
 * with a single OK button. The three shorter overloads forward to the four-argument one, passing
 * no owner, MessageType.Ok, or both.
 */
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.Forms;

namespace Quasaren.Common.Static
{
    /// <summary>
    /// Shows messages to the user in the skin's NMessageBox. The message type picks the caption
    /// and the icon; without a type the message is informational.
    /// </summary>
    public static class Messager
    {
        public static DialogResult MsgShow(string text)
        {
            return MsgShow(null, text, MessageType.Ok);
        }

        public static DialogResult MsgShow(string text, MessageType type)
        {
            return MsgShow(null, text, type);
        }

        public static DialogResult MsgShow(IWin32Window owner, string text)
        {
            return MsgShow(owner, text, MessageType.Ok);
        }

        public static DialogResult MsgShow(IWin32Window owner, string text, MessageType type)
        {
            string caption;
            NMessageBoxIcons icon;
            // Error and Critical_Error both use the error icon and differ only in caption. Ok, and
            // any value outside the enum's named members, falls to the default branch and shows as
            // information.
            switch (type)
            {
                case MessageType.Alert:
                    caption = "Warning";
                    icon = NMessageBoxIcons.Warning;
                    break;
                case MessageType.Error:
                    caption = "Error";
                    icon = NMessageBoxIcons.Error;
                    break;
                case MessageType.Critical_Error:
                    caption = "Critical error";
                    icon = NMessageBoxIcons.Error;
                    break;
                default:
                    caption = "Information";
                    icon = NMessageBoxIcons.Information;
                    break;
            }
            // The result of ShowF is returned to the caller unchanged.
            return NMessageBox.ShowF(owner, text, caption, NMessageBoxButtons.OK, icon);
        }
    }
}
