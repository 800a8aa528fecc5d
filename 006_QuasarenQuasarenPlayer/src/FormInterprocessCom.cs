using System.Windows.Forms;

namespace Quasaren.QuasarenPlayer
{
    /// <summary>
    /// Hidden window of the player for messages from other processes: a second copy's
    /// WM_SHOWFIRSTINSTANCE brings the main window to the front.
    /// </summary>
    public class FormInterprocessCom : Form
    {
        private static FormInterprocessCom instance;

        public static FormInterprocessCom Instance => instance ?? (instance = new FormInterprocessCom());

        private FormInterprocessCom()
        {
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            Opacity = 0;
            CreateHandle();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Program.SingleInstance.WM_SHOWFIRSTINSTANCE && Common.Root.MainWindowHandle != System.IntPtr.Zero)
                Program.WinApi.ShowToFront(Common.Root.MainWindowHandle, FormWindowState.Maximized);
            base.WndProc(ref m);
        }
    }
}
