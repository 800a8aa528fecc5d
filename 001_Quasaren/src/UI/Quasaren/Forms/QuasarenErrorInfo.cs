/*
 * A fixed-size window that lists error texts in a filling list box, with an OK button in a bottom
 * strip that closes it. Setting ErrorList replaces the shown lines with a copy of the given
 * strings.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.Forms
{
    /// <summary>Window listing the errors met while the program started, one per line.</summary>
    public class QuasarenErrorInfo : FormBase
    {
        private readonly ListBox listErrors;
        private List<string> errorList;

        public QuasarenErrorInfo()
        {
            // Layout is suspended while the controls are built. ResumeLayout(false) ends it
            // without forcing an immediate layout pass.
            SuspendLayout();
            Text = "Errors";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(520, 300);
            MinimizeBox = false;
            listErrors = new ListBox
            {
                Dock = DockStyle.Fill,
                BackColor = BasePalette.BlackLight,
                ForeColor = BasePalette.TextLight,
                BorderStyle = BorderStyle.None,
                HorizontalScrollbar = true
            };
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 34 };
            var ok = new CtrlNPicture { Text = "OK", Size = new Size(78, 22), Anchor = AnchorStyles.Top | AnchorStyles.Right, Status = CtrlNPicture.ctrlState.Focused };
            // The button is placed 8 pixels from the right, at 520 - 78 - 8 = 434. Its right
            // anchor keeps it there when the window is resized.
            ok.Location = new Point(ClientSize.Width - ok.Width - 8, 6);
            ok.Click += (s, e) => Close();
            panel.Controls.Add(ok);
            // The panel is added after the list, so the bottom strip is docked first and the list
            // fills the space that remains.
            Controls.Add(listErrors);
            Controls.Add(panel);
            ResumeLayout(false);
        }

        /// <summary>The errors shown; null clears the list.</summary>
        public List<string> ErrorList
        {
            get { return errorList; }
            set
            {
                // The stored list is not watched. Later changes to it show only when it is
                // assigned again, because its items are copied here.
                errorList = value;
                listErrors.Items.Clear();
                if (value != null)
                    listErrors.Items.AddRange(value.ToArray());
            }
        }
    }
}
