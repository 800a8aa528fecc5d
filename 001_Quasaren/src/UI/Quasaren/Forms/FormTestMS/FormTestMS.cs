using Quasaren.Forms.NBase_GUI;

namespace Quasaren.Forms
{
    /// <summary>
    /// Test window of the main window's test menu (the first commit gives it no content).
    /// </summary>
    public class FormTestMS : FormBase
    {
        public FormTestMS()
        {
            Name = "FormTestMS";
            Text = "FormTestMS";
            ClientSize = new System.Drawing.Size(400, 300);
        }
    }
}
