using System.Drawing;
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms.NBase_GUI.Forms
{
    /// <summary>
    /// Small borderless window that shows a hint beside the mouse without taking the focus. Hints
    /// belong to DefaultOwner (the main window sets itself there), so they stay above it.
    /// </summary>
    public class FormHint : Form
    {
        private static FormHint hint;
        private readonly Label label;

        /// <summary>Owner window of the hints; null while no main window is open.</summary>
        public static Form DefaultOwner { get; set; }

        private FormHint()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = BasePalette.GraphiteLight;
            Padding = new Padding(1);
            label = new Label
            {
                AutoSize = true,
                ForeColor = BasePalette.TextLight,
                BackColor = BasePalette.BlackLight,
                Padding = new Padding(4, 2, 4, 2),
                Location = new Point(1, 1)
            };
            Controls.Add(label);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>Shows text at the screen point (below-right of it); empty text hides the hint.</summary>
        public static void ShowHint(string text, Point screenPoint)
        {
            if (string.IsNullOrEmpty(text))
            {
                HideHint();
                return;
            }
            if (hint == null || hint.IsDisposed)
                hint = new FormHint();
            hint.label.Text = text;
            hint.ClientSize = new Size(hint.label.PreferredWidth + 2, hint.label.PreferredHeight + 2);
            hint.Location = new Point(screenPoint.X + 12, screenPoint.Y + 16);
            Form owner = DefaultOwner != null && !DefaultOwner.IsDisposed ? DefaultOwner : null;
            if (hint.Owner != owner)
                hint.Owner = owner;
            if (!hint.Visible)
                hint.Show();
        }

        /// <summary>Hides the hint if it is shown.</summary>
        public static void HideHint()
        {
            if (hint != null && !hint.IsDisposed && hint.Visible)
                hint.Hide();
        }
    }
}
