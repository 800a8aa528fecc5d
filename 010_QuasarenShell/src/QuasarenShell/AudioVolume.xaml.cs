/*
 * Shows and controls the master volume and mute state of the default multimedia playback endpoint.
 * The constructor fills the slider from the endpoint's 0..1 level scaled to 0..100, slider changes
 * write the level back, and the Mute dependency property pushes mute to the endpoint and hides or
 * shows the slider. A one-second DispatcherTimer, restarted whenever the slider is used or the
 * mouse leaves, hides the slider once the pointer is outside and the slider has no focus. While
 * device is null, as in design mode, each handler that needs the endpoint skips its work.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CoreAudioApi;
using System.Windows.Threading;
using TimeSpan = System.TimeSpan;
using EventArgs = System.EventArgs;

namespace QuasarenShell
{
    /// <summary>
    /// Interaction logic for AudioVolume.xaml
    /// </summary>
    public partial class AudioVolume : UserControl
    {
        public AudioVolume()
        {
            this.InitializeComponent();
            // This equals the property's default, so no change callback fires; device is still
            // null at this point anyway.
            this.Mute = false;
            
            try
            {
                // Skips the COM audio calls in the designer, leaving device null there.
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    MMDeviceEnumerator devEnum = new MMDeviceEnumerator();
                    device = devEnum.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);
                    // Scales the 0..1 level to the slider's range, e.g. 0.35 becomes 35.
                    this.volSlider.Value = (int)(device.AudioEndpointVolume.MasterVolumeLevelScalar * 100);
                    device.AudioEndpointVolume.OnVolumeNotification += AudioEndpointVolume_OnVolumeNotification;

                }

            }
            catch(Exception ex)
            {
                // A failure is only logged, and the constructor still sets up the timer and hides
                // the slider below.
                Quasaren.Common.Root.LogException("QuasarenShell:AudioVolume " + ex.ToString());
            }
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += timer_Tick;
            // The control starts with the slider hidden; it is shown by hovering the toggle or
            // focusing the slider.
            HideSlider();

        }

        public bool Mute
        {
            get { return (bool)GetValue(MuteProperty); }
            set { SetValue(MuteProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Mute.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MuteProperty =
            DependencyProperty.Register("Mute", typeof(bool), typeof(AudioVolume), new FrameworkPropertyMetadata(OnMuteChanged));




        /// <summary>
        /// The static callback required by the property metadata forwards to the instance method so
        /// subclasses can override it.
        /// </summary>
        private static void OnMuteChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as AudioVolume).OnMuteChanged(e);
        }
        protected virtual void OnMuteChanged(DependencyPropertyChangedEventArgs e)
        {
            if (device != null)
            {
                // The endpoint's Mute is read back afterwards, so the label and slider follow the
                // state the endpoint actually reports.
                device.AudioEndpointVolume.Mute = (bool)e.NewValue;
                if (device.AudioEndpointVolume.Mute)
                {
                    labVal.Visibility = Visibility.Collapsed;
                    HideSlider();
                }
                else
                {
                    labVal.Visibility = Visibility.Visible;
                    ShowSlider();
                }
            }
        }

        DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// The slider hides only when the pointer is outside and the slider has no focus; otherwise
        /// the timer keeps running and checks again each second.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.IsMouseOver && !volSlider.IsFocused)
            {
                HideSlider();
                timer.Stop();
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control starts the hide countdown.
            timer.Start();
        }

        private void AudioEndpointVolume_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            
        }

        /// <summary>
        /// Shows nothing while muted or without a device, and starts the timer so the slider hides
        /// again later.
        /// </summary>
        private void ShowSlider()
        {
            if (device != null)
                if (!device.AudioEndpointVolume.Mute)
                {
                    VisualStateManager.GoToState(this, "show", true);
                    timer.Start();
                }
            
        }
        private void HideSlider()
        {
            VisualStateManager.GoToState(this, "hide", true);
        }


        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if(device!=null) 
            {
                // Converts the slider value back to a scalar, e.g. 50 becomes 0.5, which the label
                // shows as about 50 percent using the "P0" format of the current culture.
                device.AudioEndpointVolume.MasterVolumeLevelScalar = (float)volSlider.Value / 100;
                // Stopping and restarting resets the one-second countdown, so the slider stays
                // visible while it is being dragged.
                timer.Stop();
                timer.Start();
                labVal.Content = device.AudioEndpointVolume.MasterVolumeLevelScalar.ToString("P0");
            }
                
        }

        private void btnMute_MouseMove(object sender, MouseEventArgs e)
        {
            
        }

        private void volSlider_MouseMove(object sender, MouseEventArgs e)
        {
            // Restarts the hide countdown while the pointer moves over the slider.
            timer.Stop();
            timer.Start();

        }

        /// <summary>
        /// The default playback endpoint found in the constructor; it stays null in design mode or
        /// if the lookup fails early.
        /// </summary>
        CoreAudioApi.MMDevice device;
        private void btnMute_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void btnMute_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void btnToggle_Checked(object sender, RoutedEventArgs e)
        {
            // Goes through the Mute property so OnMuteChanged updates the endpoint and the slider
            // visibility.
            this.Mute = true;
        }

        private void btnToggle_Unchecked(object sender, RoutedEventArgs e)
        {
            this.Mute = false;
        }

        private void btnToggle_MouseMove(object sender, MouseEventArgs e)
        {
            ShowSlider();
        }

        private void btnToggle_MouseEnter(object sender, MouseEventArgs e)
        {
            ShowSlider();
        }

        private void volSlider_GotFocus(object sender, RoutedEventArgs e)
        {
            ShowSlider();
        }

        private void volSlider_LostFocus(object sender, RoutedEventArgs e)
        {
        }
    }
}
