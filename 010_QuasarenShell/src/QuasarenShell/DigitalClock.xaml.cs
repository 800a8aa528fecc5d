/*
 * Shows the current local time and date in two labels, refreshed once a second by a dispatcher
 * timer whose ticks run on the UI thread, so the labels can be set directly.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace QuasarenShell
{
    /// <summary>
    /// Interaction logic for DigitalClock.xaml
    /// </summary>
    public partial class DigitalClock : UserControl
    {
        DispatcherTimer timer = new DispatcherTimer();

        public DigitalClock()
        {
            InitializeComponent();
            // Outside the designer only, the labels are filled once right away so they are not
            // blank for the first second, then the timer takes over.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                UpdateClock();
                timer.Interval = TimeSpan.FromSeconds(1d);
                timer.Tick += new EventHandler(timer_Tick);
                timer.Start();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            UpdateClock();
        }

        void UpdateClock()
        {
            DateTime t = DateTime.Now;

            // T and d are the culture's long time and short date patterns.
            labTime.Content = t.ToString("T");
            labDate.Content = t.Date.ToString("d");
        }
    }
}
