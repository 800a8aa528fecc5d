/*
 * Titles the window "Video 5" and copies that title to its tab and its tile control's window name.
 */
using Quasaren.Forms;

namespace Quasaren.Video.VideoLog
{
    /// <summary>
    /// The fifth video window.
    /// </summary>
    public class FormVideoPtz_5 : FormVideoWindow
    {
        public FormVideoPtz_5()
        {
            Text = "Video 5";
            TabText = Text;
            videoPtzControl1.VideoWindowName = Text;
        }
    }
}
