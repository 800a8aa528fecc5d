using System.Windows.Forms;

namespace Quasaren.QuasarenSchedule.Forms
{
    /// <summary>The schedules window, kept by the server console's Root.</summary>
    public class FormSchedule : Form
    {
        public FormSchedule()
        {
            Text = "Schedule";
        }
    }
}
