/*
 * Single docked playback video window, created lazily and shared through Instance. The constructor
 * names the window and tab and sets the stream limit on the video control. Once TrashInstance has
 * run, Instance stops creating new windows and returns null.
 */
using Quasaren.Common.Enums;
using Quasaren.Forms;
using Quasaren.Forms.Controls;
using Quasaren.Video;

namespace Quasaren.QuasarenPlayer.Forms
{
    public partial class FormVideoForPlayer : FormVideoWindow, IQuasarenVideoPlayerForm
    {
        private static string VideoWindowName = "Playback";

        /// <summary>
        /// Volatile, so a thread that reads instance outside the lock in CreateInstance sees a
        /// fully published reference.
        /// </summary>
        static volatile FormVideoForPlayer instance;
        /// <summary>
        /// While this is true, Instance returns null instead of building a new window.
        /// CreateInstance does not check it.
        /// </summary>
        static bool trashedInstance = false;
        static object syncRoot = new object();

        private WindowParams windowParams;
        
        public FormVideoForPlayer()
        {
            VideoControl.VideoWindowName = VideoWindowName;
            VideoControl.WindowActive.Name = VideoWindowName;
            TabText = VideoWindowName;
            VideoControl.MaxStreams = 42;
            Text = TabText;
        }
        public VideoPtzControl1 VideoControl
        {
            get { return videoPtzControl1; }
            set { videoPtzControl1 = value; }    
        }
        
        /// <summary>
        /// Double-checked locking: the second null test inside the lock stops two threads from each
        /// building a window.
        /// </summary>
        public static void CreateInstance()
        {
            if (instance == null)
                lock (syncRoot)
                {
                    if (instance == null)
                        instance = new FormVideoForPlayer();
                }
        }

        /// <summary>
        /// Creates the window if needed, or reuses the existing one, and then docks it into the
        /// given panel.
        /// </summary>
        public static void CreateInstance(WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel)
        {
            CreateInstance();
            Instance.Show(dockPanel);
        }

        public static void TrashInstance()
        {
            instance = null;
            trashedInstance = true;
        }
        
        public static FormVideoForPlayer Instance
        {
            get
            {
                if ((instance == null) && !trashedInstance)
                    CreateInstance();
                return instance;
            }
        }

        /// <summary>
        /// Declared with new, so only calls made through a FormVideoForPlayer reference land here.
        /// It wraps the division in WindowParams, applies it to the video control and always
        /// returns true.
        /// </summary>
        public new bool SetDivision(Division div)
        {
            windowParams = new WindowParams(div);

            videoPtzControl1.DivisionSet(windowParams);

            return true;
        }
    }
}
