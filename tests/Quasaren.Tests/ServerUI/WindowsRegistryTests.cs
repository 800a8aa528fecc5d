using System.Windows.Forms;
using Quasaren.Common;
using Xunit;

namespace Quasaren.Tests.ServerUI
{
    public class WindowsRegistryTests
    {
        [Fact]
        public void ShowCreatesAWindowOnceWhileRunningAndStopClosesThem()
        {
            WindowsRegistry windows = new WindowsRegistry();
            int created = 0;
            windows.CreateFormLogs = () =>
            {
                if (windows.LogForm == null)
                {
                    created++;
                    windows.LogForm = new Form();
                    windows.LogForm.Show();
                }
                return true;
            };

            windows.ShowLogs();
            Assert.Equal(0, created);

            windows.Run();
            windows.ShowLogs();
            windows.ShowLogs();
            Assert.Equal(1, created);

            windows.LogForm.Close();
            Assert.Null(windows.LogForm);
            windows.ShowLogs();
            Assert.Equal(2, created);

            Form open = windows.LogForm;
            windows.Stop();
            Assert.True(open.IsDisposed);
            Assert.Null(windows.LogForm);
            windows.ShowLogs();
            Assert.Equal(2, created);
        }

        [Fact]
        public void AWindowTheGroupMayNotOpenIsNotShownAndVideo2IsOneSlot()
        {
            WindowsRegistry windows = new WindowsRegistry();
            windows.Run();
            windows.CreateFormConfiguration = () => false;
            windows.ShowConfiguration();
            Assert.Null(windows.ConfigForm);

            using (Form video2 = new Form())
            {
                windows.Video2Form = video2;
                Assert.Same(video2, windows.Video2Log);
            }
        }
    }
}
