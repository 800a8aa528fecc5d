using System;
using System.Diagnostics;
using System.Windows.Forms;
using Quasaren.Common.Diagnostic;

namespace Quasaren.ServerUI
{
    /// <summary>
    /// Hidden window through which the console tells the watchdog program what it is doing. Each
    /// notification is the registered window message WM_QUASAREN_WATCHDOG broadcast with the
    /// notification in wParam and this process's id in lParam; while the program runs, an alive
    /// notification follows every AliveInterval unless RefTimer restarted the count. On the same
    /// message it takes the shell's requests (MessagesChannel): ShutdownRequest and UsersConfigChanged.
    /// </summary>
    public class FormInterprocessCom : Form
    {
        public enum Notification
        {
            Alive = 1,
            Started,
            Login,
            LogOut,
            Stopping,
            Stopped,
            RestartRequested,
            ResetRequest,
            Watch
        }

        public const int AliveInterval = 10000;

        private static FormInterprocessCom instance;
        private readonly System.Windows.Forms.Timer timerAlive = new System.Windows.Forms.Timer { Interval = AliveInterval };
        private readonly int message;

        public static FormInterprocessCom Instance => instance ?? (instance = new FormInterprocessCom());

        /// <summary>The last notification sent (and its argument).</summary>
        public Notification LastNotification { get; private set; }

        public int LastArgument { get; private set; }

        private FormInterprocessCom()
        {
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            Opacity = 0;
            message = Program.WinApi.RegisterWindowMessage("WM_QUASAREN_WATCHDOG|{0}", Program.SingleInstance.NAME);
            timerAlive.Tick += (s, e) => Send(Notification.Alive, 0);
        }

        private void Send(Notification notification, int argument)
        {
            LastNotification = notification;
            LastArgument = argument;
            Program.WinApi.PostMessage((IntPtr)Program.WinApi.HWND_BROADCAST, message, (IntPtr)(int)notification, (IntPtr)(argument != 0 ? argument : Process.GetCurrentProcess().Id));
        }

        /// <summary>
        /// ShutdownRequest closes the program as Turn off does: the open login or main window closes with
        /// the exit flag set, so Program goes on to the closing splash. UsersConfigChanged reads the users anew.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == message && (int)m.WParam == (int)AppNotification.ShutdownRequest)
            {
                Root.QuasarenExit();
                Form open = Root.WindowMain ?? Root.LoginWindow;
                if (open?.IsDisposed == false)
                    open.Close();
            }
            else if (m.Msg == message && (int)m.WParam == (int)AppNotification.UsersConfigChanged)
                global::Quasaren.Root.SQuasarenRoot.USER_MANAGER.Load();
            base.WndProc(ref m);
        }

        /// <summary>Restarts the count to the next alive notification (after a long modal step).</summary>
        public void RefTimer()
        {
            timerAlive.Stop();
            timerAlive.Start();
        }

        /// <summary>Asks the watchdog to watch this process, and keeps the alive notifications going.</summary>
        public void CheckNWatch()
        {
            Send(Notification.Watch, 0);
            RefTimer();
        }

        public void SendStartedNotification()
        {
            Send(Notification.Started, 0);
            RefTimer();
        }

        public void SendLoginNotification() => Send(Notification.Login, 0);

        public void SendLogOutNotification() => Send(Notification.LogOut, 0);

        /// <summary>The program is closing: no alive notifications any more.</summary>
        public void SendStoppingNotification()
        {
            timerAlive.Stop();
            Send(Notification.Stopping, 0);
        }

        public void SendStoppedNotification()
        {
            timerAlive.Stop();
            Send(Notification.Stopped, 0);
        }

        public void SendRestartRequested() => Send(Notification.RestartRequested, 0);

        /// <summary>Asks the watchdog to restart the program (reason code, e.g. 3 for out of memory).</summary>
        public void SendResetRequest(int reason) => Send(Notification.ResetRequest, reason);
    }
}
