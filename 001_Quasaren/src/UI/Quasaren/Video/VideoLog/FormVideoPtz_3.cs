/*
 * Titles the window "Video 3" and copies that title to its tab and its tile control's window name.
 */
using Quasaren.Forms;

namespace Quasaren.Video.VideoLog
{
    /// <summary>
    /// The third video window.
    /// </summary>
    public class FormVideoPtz_3 : FormVideoWindow
    {
        public FormVideoPtz_3()
        {
            Text = "Video 3";
            TabText = Text;
            videoPtzControl1.VideoWindowName = Text;
        }
    }
}
