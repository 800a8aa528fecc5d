using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Video;

namespace Quasaren.Forms
{
    /// <summary>
    /// A dockable video window: the tiles of its VideoPtzControl1 in the window's division.
    /// </summary>
    public class FormVideoWindow : DockContent
    {
        protected VideoPtzControl1 videoPtzControl1;

        public FormVideoWindow()
        {
            videoPtzControl1 = new VideoPtzControl1 { Dock = System.Windows.Forms.DockStyle.Fill, Name = "videoPtzControl1" };
            Controls.Add(videoPtzControl1);
            Text = "Video";
        }

        /// <summary>The window has been shown (its tiles exist on screen).</summary>
        public bool IsInitialized { get; private set; }

        public bool SetDivision(Division div)
        {
            videoPtzControl1.DivisionSet(new WindowParams(div));
            return true;
        }

        /// <summary>Closes the window; with stopVideo its tiles first stop and forget their cameras.</summary>
        public void Close(bool stopVideo)
        {
            if (stopVideo)
                videoPtzControl1.Stop(true);
            Close();
        }

        /// <summary>Opens a floating 1x1 window with the camera's live video.</summary>
        public static FormVideoWindow ShowVideo(DockPanel dockPanel, ICamera cam)
        {
            FormVideoWindow form = new FormVideoWindow { Text = cam.Name, TabText = cam.Name };
            form.SetDivision(Division.One);
            form.videoPtzControl1.SetICamera(0, cam);
            form.Show(dockPanel, DockState.Float);
            return form;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IsInitialized = true;
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            videoPtzControl1.Stop(false);
            IsInitialized = false;
            base.OnFormClosed(e);
        }
    }
}
