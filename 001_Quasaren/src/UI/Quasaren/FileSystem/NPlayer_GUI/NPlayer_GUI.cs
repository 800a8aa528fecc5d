/*
 * A dockable panel that drives every player in Root.PlaybackContainer.VirtualCameras together. The
 * date-time picker sets the position, the buttons play forward, reverse, pause or stop all
 * players, and the combo box sets their common speed. The field wanted remembers the last
 * requested state, so a camera added to the container later joins at the picker's time in that
 * state. A 250 ms timer shows the time and state of the first player that is not stopped. Closing
 * the form stops the timer and unsubscribes from the container's event.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Devices;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;

namespace Quasaren.FileSystem.NPlayer_GUI
{
    /// <summary>
    /// The playback navigator: the time to play from and play / reverse / pause / stop / speed
    /// for every virtual camera of Root.PlaybackContainer (the tiles in global playback).
    /// </summary>
    public class NPlayer_GUI : DockContent, IPlayerNavigator
    {
        private readonly DateTimePicker dateTimePicker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Width = 160 };
        private readonly ComboBox comboBoxSpeed = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
        private readonly Label labelTime = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 250 };
        /// <summary>
        /// The state last asked for by the buttons, GoTo or SetPlaybackStartStamp. Only
        /// PlaybackContainer_VirtualCameraAdded reads it.
        /// </summary>
        private PlayState wanted = PlayState.Stopped;
        /// <summary>
        /// True while SetPlaybackStartStamp writes the picker, so the ValueChanged handler does not
        /// call GoTo; the method calls GoTo itself right after.
        /// </summary>
        private bool settingTime;

        public NPlayer_GUI()
        {
            Text = "Player";
            TabText = Text;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            panel.Controls.Add(dateTimePicker);
            panel.Controls.Add(Button("<<", (s, e) => Play(PlayState.PlayingReverse)));
            panel.Controls.Add(Button(">", (s, e) => Play(PlayState.Playing)));
            panel.Controls.Add(Button("||", (s, e) => Pause()));
            panel.Controls.Add(Button("[]", (s, e) => Stop()));
            comboBoxSpeed.Items.AddRange(new object[] { "0.5", "1", "2", "4", "8" });
            // Index 1 is "1", so playback starts at normal speed.
            comboBoxSpeed.SelectedIndex = 1;
            comboBoxSpeed.SelectedIndexChanged += (s, e) => ForEach(p => p.Speed = Speed);
            panel.Controls.Add(comboBoxSpeed);
            panel.Controls.Add(labelTime);
            Controls.Add(panel);
            DefaultSize = new System.Drawing.Size(600, 60);

            dateTimePicker.ValueChanged += (s, e) => { if (!settingTime) GoTo(dateTimePicker.Value); };
            Common.Root.PlaybackContainer.VirtualCameraAdded += PlaybackContainer_VirtualCameraAdded;
            timer.Tick += (s, e) => ShowTime();
            timer.Start();
        }

        /// <summary>The time playback starts at.</summary>
        public DateTime StartStamp => dateTimePicker.Value;

        /// <summary>
        /// The items are written with a dot, so they are parsed with the invariant culture. Under a
        /// comma-decimal culture "0.5" would otherwise not parse as one half.
        /// </summary>
        private double Speed => double.Parse((string)comboBoxSpeed.SelectedItem, System.Globalization.CultureInfo.InvariantCulture);

        public void ShowForm(DockPanel dockPanel)
        {
            Show(dockPanel);
        }

        public void CloseForm()
        {
            Close();
        }

        public void SetPlaybackStartStamp(DateTime stamp, bool play)
        {
            if (InvokeRequired)
            {
                // Re-runs the call on the UI thread, because the picker and players are touched
                // below. Invoke waits until that call has finished.
                Invoke(new Action(() => SetPlaybackStartStamp(stamp, play)));
                return;
            }
            settingTime = true;
            // Clamps into the picker's range, because setting Value outside MinDate..MaxDate
            // throws ArgumentOutOfRangeException.
            dateTimePicker.Value = stamp < dateTimePicker.MinDate ? dateTimePicker.MinDate : stamp > dateTimePicker.MaxDate ? dateTimePicker.MaxDate : stamp;
            settingTime = false;
            // GoTo sets wanted to Paused. A camera added later therefore joins paused unless play
            // switches the state to Playing.
            GoTo(dateTimePicker.Value);
            if (play)
                Play(PlayState.Playing);
        }

        /// <summary>Places every camera at the time (paused there).</summary>
        private void GoTo(DateTime time)
        {
            wanted = PlayState.Paused;
            ForEach(p => p.Initialize(time));
        }

        private void Play(PlayState state)
        {
            wanted = state;
            ForEach(p =>
            {
                // A stopped player is first placed at the picker's time. A paused or playing one
                // carries on from its own position.
                if (p.State == PlayState.Stopped)
                    p.Initialize(dateTimePicker.Value);
                p.Speed = Speed;
                // Any state other than Playing plays in reverse; the buttons pass only Playing or
                // PlayingReverse.
                if (state == PlayState.Playing)
                    p.PlayForward();
                else
                    p.PlayReverse();
            });
        }

        private void Pause()
        {
            wanted = PlayState.Paused;
            ForEach(p => p.Pause());
        }

        private void Stop()
        {
            wanted = PlayState.Stopped;
            ForEach(p => p.Stop());
        }

        /// <summary>A camera put into global playback joins at the navigator's time and state.</summary>
        private void PlaybackContainer_VirtualCameraAdded(object sender, IPlaybackStream stream)
        {
            // While stopped, a new camera is left alone. While paused, it is initialized at the
            // picker's time and stays there.
            if (wanted == PlayState.Stopped)
                return;
            stream.Player.Initialize(dateTimePicker.Value);
            if (wanted == PlayState.Playing)
                stream.Player.PlayForward();
            else if (wanted == PlayState.PlayingReverse)
                stream.Player.PlayReverse();
        }

        private static void ForEach(Action<IPlayer> action)
        {
            foreach (IPlaybackStream stream in Common.Root.PlaybackContainer.VirtualCameras)
                action(stream.Player);
        }

        private void ShowTime()
        {
            // Only the first non-stopped player is shown. An empty label means there are no
            // players or every one is stopped.
            IPlayer player = Common.Root.PlaybackContainer.VirtualCameras.Select(s => s.Player).FirstOrDefault(p => p.State != PlayState.Stopped);
            labelTime.Text = player != null ? player.CurrentTime.ToString("yyyy-MM-dd HH:mm:ss") + "  " + player.State : "";
        }

        private static Button Button(string text, EventHandler click)
        {
            Button button = new Button { Text = text, Width = 36 };
            button.Click += click;
            return button;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer.Stop();
            // Without this, the container would keep a reference to the closed form and keep
            // calling its handler for new cameras.
            Common.Root.PlaybackContainer.VirtualCameraAdded -= PlaybackContainer_VirtualCameraAdded;
            base.OnFormClosed(e);
        }
    }
}
