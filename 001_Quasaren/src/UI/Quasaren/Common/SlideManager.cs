/*
 * Keeps a strip of framed image slides in a FlowLayoutPanel, newest first and limited in number.
 * SlideManager creates one SlideImage per Add, puts it at the front and disposes the oldest slides
 * beyond its capacity. Connect must come before Add or Clear, because both use the panel directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quasaren.Common
{
    /// <summary>One slide: an image framed in the colour of its kind, with its text and time below.</summary>
    public class SlideImage : Panel
    {
        public SlideImage()
        {
            Size = new Size(180, 170);
            // The padding lets the back colour show around the picture as its frame.
            Padding = new Padding(4);
        }

        public void SetSlide(Image image, string text, Color color, DateTime time)
        {
            BackColor = color;
            // The label is added last, so it docks first and claims the bottom 32 pixels; the
            // picture fills the rest.
            Controls.Add(new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.Zoom, Dock = DockStyle.Fill });
            Controls.Add(new Label { Text = time.ToString("G") + Environment.NewLine + text, Dock = DockStyle.Bottom, Height = 32, ForeColor = Color.White });
        }
    }

    /// <summary>Shows the newest slides first in a panel, at most the given number.</summary>
    public class SlideManager<T> where T : SlideImage, new()
    {
        private readonly int capacity;
        private FlowLayoutPanel panel;

        public SlideManager(int capacity)
        {
            // A capacity of 0 or less becomes 1.
            this.capacity = Math.Max(1, capacity);
        }

        public void Connect(FlowLayoutPanel panel)
        {
            this.panel = panel;
        }

        public void Add(Image image, string text, Color color, DateTime time)
        {
            if (panel.InvokeRequired)
            {
                // Calls from other threads are queued to the panel's thread, so Add returns before
                // the slide appears.
                panel.BeginInvoke(new Action(() => Add(image, text, color, time)));
                return;
            }
            T slide = new T();
            slide.SetSlide(image, text, color, time);
            panel.Controls.Add(slide);
            // Index 0 is the first place in the flow, which puts the newest slide first.
            panel.Controls.SetChildIndex(slide, 0);
            // Disposing a control removes it from the panel, so the count falls. With capacity 3,
            // a fourth slide disposes the last, oldest one.
            while (panel.Controls.Count > capacity)
                panel.Controls[panel.Controls.Count - 1].Dispose();
        }

        public void Clear()
        {
            while (panel.Controls.Count > 0)
                panel.Controls[0].Dispose();
        }
    }
}
