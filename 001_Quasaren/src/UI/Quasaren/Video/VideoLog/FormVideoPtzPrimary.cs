using Quasaren.Forms;

namespace Quasaren.Video.VideoLog
{
    /// <summary>
    /// The first (main) video window of the server console.
    /// </summary>
    public class FormVideoPtzPrimary : FormVideoWindow
    {
        public FormVideoPtzPrimary()
        {
            Text = "Video 1";
            TabText = Text;
            videoPtzControl1.VideoWindowName = Text;
        }
    }
}
