/*
 * Shows an error message through Messager.MsgShow and answers it as a user would: a timer, run by
 * the box's modal loop, reads the caption and text and then clicks OK.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.Controls;
using Xunit;

namespace Quasaren.Tests.UI
{
    [Collection("Modal windows")]
    public class MessagerTests
    {
        [Fact]
        public void Error_message_shows_its_text_under_an_error_caption_until_OK_is_clicked()
        {
            string caption = null, text = null;
            // MsgShow blocks until the box closes, so the check runs from a WinForms timer whose
            // ticks the modal loop delivers. A tick that finds no modal form yet just waits; the
            // timer stops itself once the box is found.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box == null)
                    return;
                timer.Stop();
                caption = box.Text;
                text = box.Controls.OfType<Label>().Single().Text;
                // The user clicks OK.
                CtrlNPicture ok = box.Controls.OfType<CtrlNPicture>().Single(b => b.Text == "OK");
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ok, new object[] { EventArgs.Empty });
            };
            timer.Start();

            DialogResult result = Messager.MsgShow("Device not responding", MessageType.Error);
            timer.Dispose();

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("Error", caption);
            Assert.Equal("Device not responding", text);
        }
    }
}
