/*
 * Titles the window "Video 6" and copies that title to its tab and its tile control's window name.
 */
using Quasaren.Forms;

namespace Quasaren.Video.VideoLog
{
    /// <summary>
    /// The sixth video window.
    /// </summary>
    public class FormVideoPtz_6 : FormVideoWindow
    {
        public FormVideoPtz_6()
        {
            Text = "Video 6";
            TabText = Text;
            videoPtzControl1.VideoWindowName = Text;
        }
    }
}
