using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quasaren.Forms.FileDialog;
using Xunit;

namespace Quasaren.Tests.UI
{
    [Collection("Modal windows")]
    public class NSaveFileDialogTests
    {
        /// <summary>Shows the dialog and, once it is open, lets the user's action run on it.</summary>
        private static bool ShowAndAct(NSaveFileDialog dialog, System.Action<Form> userAction)
        {
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (open == null)
                    return;
                timer.Stop();
                userAction(open);
            };
            timer.Start();
            try
            {
                return dialog.ShowDialog();
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void ShowDialog_answers_false_when_the_user_cancels_and_true_when_he_saves()
        {
            string dir = Path.Combine(Path.GetTempPath(), "quasaren-tests-savedialog");
            Directory.CreateDirectory(dir);
            using (var dialog = new NSaveFileDialog())
            {
                dialog.InitialDirectory = dir;
                dialog.FileName = "devices.xml";

                Assert.False(ShowAndAct(dialog, form => form.Close()));

                Assert.True(ShowAndAct(dialog, form => form.AcceptButton.PerformClick()));
                Assert.Equal("devices.xml", Path.GetFileName(dialog.FileName));
            }
        }
    }
}
