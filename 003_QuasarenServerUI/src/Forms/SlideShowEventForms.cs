/*
 * Shows face temperature detection events as colored slides in a docked window. Inicialize builds
 * a SlideManager of fixed size, attaches it to the flow panel, replays the events already held by
 * Root.EventsImagesModule and then subscribes to new ones. Each event, old or new, goes through
 * manager.Add with a color picked from its temperature range. The subscription is removed when the
 * form closes, and the Clear button empties the slides.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common;
using Quasaren.Common.Static;

namespace Quasaren.ServerUI.Forms
{
    public partial class SlideShowEventForms : DockContent
    {
        /// <summary>
        /// Created by Inicialize and used by EventProcesing and btnClear_Click, so Inicialize must
        /// run before events arrive or Clear is clicked.
        /// </summary>
        private SlideManager<SlideImage> manager;
        public SlideShowEventForms()
        {
            InitializeComponent();
            this.Text = StaticTexts.text_TemperatureMeasurements;
        }
        /// <summary>
        /// Creates the slide manager, shows buffered events and subscribes for new ones
        /// </summary>
        /// <param name="numberOfImages">Number of images to store</param>
        public void Inicialize(int numberOfImages)
        {
            // numberOfImages is passed straight to the manager as the number of images it stores.
            manager = new SlideManager<SlideImage>(numberOfImages);
            manager.Connect(flPanel);
            // Buffered events are added before the handler is attached, so older slides go in
            // first and live events follow them.
            ShowBuffor();
            Subscribe();
        }
        /// <summary>
        /// Subscribe for events
        /// </summary>
        private void Subscribe()
        {
            Root.EventsImagesModule.EventOccurred += EventProcesing;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Detaching here stops the module from calling into a closed form and from keeping a
            // reference to it.
            Root.EventsImagesModule.EventOccurred -= EventProcesing;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Shows events from buffor
        /// </summary>
        private void ShowBuffor()
        {
            foreach (var currentEvent in Root.EventsImagesModule.VideoDetectionEvent)
            {
                //Temperature check
                manager.Add(currentEvent.Image, currentEvent.Message, GetAnalyticType(currentEvent.Ranges), currentEvent.TimeStamp);
            }
        }

        /// <summary>
        /// Adds an incoming event to the slides
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="vEvent"></param>
        private void EventProcesing(object sender, VideoDetectionEventArgs vEvent)
        {
            //Temperature check
            manager.Add(vEvent.Image, vEvent.Message, GetAnalyticType(vEvent.Ranges), vEvent.TimeStamp);
        }

        /// <summary>
        /// Maps a range to a slide color: SlightlyLow and Hight share one case and both give Plum,
        /// and any value not listed falls to the default and gives Gray.
        /// </summary>
        private static Color GetAnalyticType(FaceTemperatureRanges currentRange)
        {
            var faceTempToColor = new Color();
            //Temperature check
            switch (currentRange)
            {
                case FaceTemperatureRanges.Low: faceTempToColor = Color.Pink; break;
                case FaceTemperatureRanges.SlightlyLow:
                case FaceTemperatureRanges.Hight: faceTempToColor = Color.Plum; break;
                case FaceTemperatureRanges.Normal: faceTempToColor = Color.Blue; break;
                case FaceTemperatureRanges.Medium: faceTempToColor = Color.Green; break;
                case FaceTemperatureRanges.Critical: faceTempToColor = Color.Red; break;
                default: faceTempToColor = Color.Gray; break;
            }
            return faceTempToColor;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            manager.Clear();
        }
    }
}
