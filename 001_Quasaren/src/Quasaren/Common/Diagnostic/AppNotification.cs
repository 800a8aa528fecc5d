namespace Quasaren.Common.Diagnostic
{
    /// <summary>
    /// Notifications carried in wParam of the registered message WM_QUASAREN_WATCHDOG. The values the
    /// server console sends (FormInterprocessCom.Notification) keep its numbers: Alive, Started,
    /// Stopping, Stopped; the others follow after the console's last one.
    /// </summary>
    public enum AppNotification
    {
        QuasarenRunning = 1,
        QuasarenGuiReady = 2,
        QuasarenClosing = 5,
        QuasarenClosed = 6,
        QuasarenStarting = 10,
        ShutdownRequest,
        UsersConfigChanged
    }
}
