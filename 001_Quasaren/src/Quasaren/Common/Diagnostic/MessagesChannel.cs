using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Quasaren.Common.Diagnostic
{
    /// <summary>
    /// Channel between the shell and the server console: the registered window message
    /// WM_QUASAREN_WATCHDOG|TalraRo (TalraRoClient in client mode, as the console names itself) broadcast
    /// to all top-level windows, with the notification in wParam and the sender's process id in lParam
    /// (as the console's FormInterprocessCom sends it).
    /// </summary>
    public class MessagesChannel
    {
        private const int HWND_BROADCAST = 0xffff;

        [DllImport("user32")]
        private static extern int RegisterWindowMessage(string message);

        [DllImport("user32")]
        private static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        /// <summary>Id of the registered message; window procedures compare incoming messages with it.</summary>
        public int WatchdogId { get; }

        public MessagesChannel()
        {
            WatchdogId = RegisterWindowMessage(Root.IsClientMode ? "WM_QUASAREN_WATCHDOG|TalraRoClient" : "WM_QUASAREN_WATCHDOG|TalraRo");
        }

        /// <summary>Broadcasts a notification to the console.</summary>
        public void NotifyQuasaren(AppNotification notification)
        {
            PostMessage((IntPtr)HWND_BROADCAST, WatchdogId, (IntPtr)(int)notification, (IntPtr)Process.GetCurrentProcess().Id);
        }
    }
}
