/*
 * Titles the window "Video 2" and copies that title to its tab and its tile control's window name.
 */
using Quasaren.Forms;

namespace Quasaren.Video.VideoLog
{
    /// <summary>
    /// The second video window.
    /// </summary>
    public class VideoForm : FormVideoWindow
    {
        public VideoForm()
        {
            Text = "Video 2";
            TabText = Text;
            videoPtzControl1.VideoWindowName = Text;
        }
    }
}
