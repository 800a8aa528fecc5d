/*
 * Titles the window "Video 4" and copies that title to its tab and its tile control's window name.
 */
using Quasaren.Forms;

namespace Quasaren.Video.VideoLog
{
    /// <summary>
    /// The fourth video window.
    /// </summary>
    public class FormVideoPtz_4 : FormVideoWindow
    {
        public FormVideoPtz_4()
        {
            Text = "Video 4";
            TabText = Text;
            videoPtzControl1.VideoWindowName = Text;
        }
    }
}
