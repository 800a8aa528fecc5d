using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Quasaren.Forms.Controls
{
    /// <summary>
    /// Progress bar of the skin: Value (0-100 %) fills Rec, the bar's rectangle, with a gradient from
    /// Color1 to Color2 at Angle over BackColor; ShowValue writes the percentage in ForeColor.
    /// </summary>
    public class NProgressBar : Control
    {
        private int value;
        private Color color1 = SystemColors.WindowFrame;
        private Color color2 = SystemColors.WindowFrame;
        private float angle = 90F;
        private bool showValue;
        private Rectangle rec = new Rectangle(0, 0, 1, 10);

        public NProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint, true);
        }

        /// <summary>Progress in percent; values outside 0-100 are clamped.</summary>
        public int Value
        {
            get { return value; }
            set
            {
                this.value = Math.Max(0, Math.Min(100, value));
                UpdateRec();
                Invalidate();
            }
        }

        /// <summary>Sets Value from any thread (on the control's thread once its window exists).</summary>
        public void SetValueSave(int value)
        {
            if (InvokeRequired)
                BeginInvoke(new Action<int>(SetValueSave), value);
            else
                Value = value;
        }

        public Color Color1
        {
            get { return color1; }
            set { color1 = value; Invalidate(); }
        }

        public Color Color2
        {
            get { return color2; }
            set { color2 = value; Invalidate(); }
        }

        /// <summary>Angle of the fill gradient in degrees.</summary>
        public float Angle
        {
            get { return angle; }
            set { angle = value; Invalidate(); }
        }

        public bool ShowValue
        {
            get { return showValue; }
            set { showValue = value; Invalidate(); }
        }

        /// <summary>The filled part of the bar; its width follows Value.</summary>
        public Rectangle Rec
        {
            get { return rec; }
            set { rec = value; Invalidate(); }
        }

        private void UpdateRec()
        {
            rec = new Rectangle(0, 0, Math.Max(1, ClientSize.Width * value / 100), Math.Max(1, ClientSize.Height));
        }

        protected override void OnResize(EventArgs e)
        {
            UpdateRec();
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (var back = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(back, ClientRectangle);
            if (value > 0 && rec.Width > 0 && rec.Height > 0)
            {
                using (var fill = new LinearGradientBrush(rec, color1, color2, angle))
                    e.Graphics.FillRectangle(fill, rec);
            }
            if (showValue)
                TextRenderer.DrawText(e.Graphics, value + " %", Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
