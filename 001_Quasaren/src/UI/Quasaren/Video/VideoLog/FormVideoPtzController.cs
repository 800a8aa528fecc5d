/*
 * Names the window "Video controller", enables PTZ on its tiles and registers it as
 * Forms.Root.FormVideoController until it closes.
 */
using Quasaren.Forms;

namespace Quasaren.Video.VideoLog
{
    /// <summary>
    /// The video window steered from a PTZ keyboard controller.
    /// </summary>
    public class FormVideoPtzController : FormVideoWindow
    {
        public FormVideoPtzController()
        {
            Text = "Video controller";
            TabText = Text;
            videoPtzControl1.VideoWindowName = Text;
            videoPtzControl1.PtzEnabled = true;
            Forms.Root.FormVideoController = this;
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            // Clears the reference only if it still points here, so a window registered later
            // stays registered.
            if (Forms.Root.FormVideoController == this)
                Forms.Root.FormVideoController = null;
            base.OnFormClosed(e);
        }
    }
}
