/*
 * Runs application startup behind a splash window and reports whether the program may continue. On
 * Load it creates a QuasarenLauncher, routes its log messages to DisplayInformation and its result
 * to Callback, and starts it. Each log line is written to the text box through Invoke and raises
 * the progress bar by 5. The final result code sets Progress to 100, decides RunPermission and,
 * for errors or warnings, shows the Abort and Start buttons. SplashClose then starts a timer that
 * fills a second bar and closes the form, after which callers read InitComplet and ErrorList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Quasaren.ServerUI.TOMOVE;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Static;
using Quasaren.Common;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.Controls;

namespace Quasaren.ServerUI.Forms
{
    public partial class StartSplashForm : Quasaren.Forms.NBase_GUI.Forms.NBaseForm
    {
        QuasarenLauncher quasarenLauncher;
        /// <summary>
        /// Set false on Load, then set by Callback from the result code and cleared again by Abort;
        /// InitComplet exposes it.
        /// </summary>
        bool RunPermission;

        private string text_loadingSuccesfull = "Loading succesfull."; 
        /// <summary>
        /// Gets one entry per ERROR message passed to AddTextNoInvoke, prefixed with its source
        /// when a Parent is given.
        /// </summary>
        private List<string> errorList = new List<string>();
        private int progress;

        #region Synchronize

        /// <summary>
        /// Check if esecution can be contunue
        /// </summary>
        public bool InitComplet { get { return RunPermission; } }

        /// <summary>
        /// List of ocured errors
        /// </summary>
        public List<string> ErrorList { get { return errorList; } }

        #endregion

        #region Constructor

        public StartSplashForm()
        {
            InitializeComponent();
            this.Text = Root.AppNameWithVersion;
            InitializeControlsColorsAndImages();
        }

        private void InitializeControlsColorsAndImages()
        {
            rbText_cmd.BackColor = BasePalette.Graphite;
            rbText_cmd.ForeColor = BasePalette.Gainsboro;

            btnAbort_close.BackColor = BasePalette.DimGray;
            btnClose.BackColor = BasePalette.DimGray;

            // These files from the layout folder replace the images the designer set from embedded
            // resources.
            pictureCalsavex.BackgroundImage = Bitmap.FromFile(Quasaren.Forms.NBase_GUI.PaletteSingleton.LayoutPath + "calsavex_black.png");
            pictureQUASAREN.BackgroundImage = Bitmap.FromFile(Quasaren.Forms.NBase_GUI.PaletteSingleton.LayoutPath + "quasaren_logo_start.png");

            panel1.BackColor = BasePalette.GraphiteLight;
            panel2.BackColor = BasePalette.GraphiteLight;

            progressBar.BackColor = BasePalette.Progressbar_dark69;
            progressBar.Color1 = BasePalette.Progressbar_light99;
            progressBar.Color2 = BasePalette.Progressbar_light99;
            progressBar.ForeColor = BasePalette.Progressbar_dark69;
        }

        #endregion

        #region Queue quests - CALLBACK IMPLEMENTATION

        /// <summary>
        /// Only ERROR, WARNING_WITH_BUTTONS and Success change state here; any other code leaves
        /// RunPermission and Progress as they are but still starts the close sequence.
        /// </summary>
        public void Callback(WarningsCode resultCode)
        {
            if (resultCode == WarningsCode.ERROR)
            {
                SetButtonssVisibility(WarningsCode.ERROR);
                Progress = 100;
                RunPermission = false;
            }
            else if (resultCode == WarningsCode.WARNING_WITH_BUTTONS)
            {
                SetButtonssVisibility(WarningsCode.WARNING_WITH_BUTTONS);
                Progress = 100;
                RunPermission = true;
            }
            else if (resultCode == WarningsCode.Success)
            {
                RunPermission = true;
                Progress = 100;
            }

            SplashCloseInvoke(resultCode);
        }

        public void SplashCloseInvoke(WarningsCode resultCode)
        {
            try
            {
                // BeginInvoke queues SplashClose on the UI thread without waiting for it; if the
                // call throws, the exception is swallowed and the close sequence does not start.
                BeginInvoke(new CloseDelegate(SplashClose), resultCode);
            }
            catch { }
        }

        public delegate void CloseDelegate(WarningsCode resultCode);

        public void SplashClose(WarningsCode resultCode)
        {
            if (resultCode == WarningsCode.ERROR)
                Text = "E R R O R";

            else Text = text_loadingSuccesfull;

            // The close timer is started for every result code, so the form closes itself unless a
            // button closes it first.
            btnClose.Enabled = true;
            timer_close.Start();
        }

        #endregion

        /// <summary>
        /// For extern load progress
        /// </summary>
        public int Progress { get { return progress; } set { if (value > 100) value = 100; if (value < 0) value = 0; progress = value; progressBar.SetValueSave(value); } }

        #region Add Information
        /// <summary>
        /// Shows the information in the text window and advances the progress
        /// </summary>
        /// <param name="info"></param>
        /// <param name="code"></param>
        private void DisplayInformation(string info, WarningsCode code)
        {
            AddTextInvoke(info, code);
            // The Progress setter clamps to 0..100, so for example 98 plus 5 gives 100, and twenty
            // messages starting from zero fill the bar.
            Progress += 5;
        }

        /// <summary>
        /// Add message to main richtext
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="code"></param>
        /// <param name="Parent"></param>
        public void AddTextInvoke(string Text, WarningsCode code, object Parent = null)
        {
            // Invoke blocks the calling thread until the UI thread has written the line.
            Invoke(new AddTextDelegate(AddTextNoInvoke), Text, code, Parent);
        }

        public delegate void AddTextDelegate(string text, WarningsCode code, object Parent);

        public void AddTextNoInvoke(string Text, WarningsCode code, object Parent)
        {
            string prefix = "";
            try
            {
                this.rbText_cmd.SelectionAlignment = HorizontalAlignment.Left;
                string shift = "  ";
                // Each code writes its own prefix: ERROR a red caption plus a list entry, WARNING
                // a two-space indent, NONE an arrow, OK and WARNING_WITH_BUTTONS colored captions;
                // codes not listed get no prefix.
                switch (code)
                {
                    case WarningsCode.ERROR:
                        prefix = "[ " + StaticTexts.text_CaptionError + " ] ";
                        this.rbText_cmd.SelectionColor = Color.Red;
                        
                        string error = "";
                        if (Parent != null)
                            error = StaticTexts.text_from + ": " + Parent.ToString() + "\t" + Text;
                        else
                            error = Text;

                        errorList.Add(error);
                        this.rbText_cmd.AppendText(prefix);
                        break;

                    case WarningsCode.WARNING:
                        this.rbText_cmd.AppendText(shift);
                        break;

                    case WarningsCode.NONE:
                        prefix = ">> ";
                        this.rbText_cmd.AppendText(prefix);
                        break;

                    case WarningsCode.OK:
                        prefix = "[ " + StaticTexts.text_OK + " ] ";
                        this.rbText_cmd.SelectionColor = BasePalette.Silver;
                        this.rbText_cmd.AppendText(prefix);
                        break;

                    case WarningsCode.WARNING_WITH_BUTTONS:
                        prefix = "[ " + StaticTexts.text_CaptionWarning + " ] ";
                        this.rbText_cmd.SelectionColor = BasePalette.extra40;
                        this.rbText_cmd.AppendText(prefix);
                        break;
                }

                // Resetting the color here limits the caption color to the prefix, so the message
                // text itself is drawn in Silver.
                this.rbText_cmd.SelectionColor = BasePalette.Silver;
                this.rbText_cmd.AppendText(Text);              
                this.rbText_cmd.AppendText(Environment.NewLine);
            }
            catch { }
            Invalidate();
        }

        #endregion

        #region Show buttons
        /// <summary>
        /// Set visible, enabled loading buttons.
        /// </summary>
        /// <param name="warningOrError">Warning:1 ::: Error:2</param>
        public void SetButtonssVisibility(WarningsCode warningOrError)
        {
            try
            {
                // When called off the UI thread, the method runs itself again there through Invoke
                // and returns.
                if (InvokeRequired)
                {
                    Invoke(new Action<WarningsCode>(SetButtonssVisibility), warningOrError);
                    return;
                }

                // ERROR shows only Abort and turns the close bar red; WARNING_WITH_BUTTONS also
                // shows Start and turns the bar orange.
                if (warningOrError == WarningsCode.ERROR)
                {
                    btnAbort_close.Visible = true;
                    progressBar_close.Color1 = Color.Red;
                    progressBar_close.Color2 = Color.Red;
                }
                else if (warningOrError == WarningsCode.WARNING_WITH_BUTTONS)
                {
                    btnAbort_close.Visible = true;
                    btnClose.Visible = true;
                    progressBar_close.Color1 = Color.FromArgb(255, 210, 122, 0);
                    progressBar_close.Color2 = Color.FromArgb(255, 210, 122, 0);
                }
            }
            catch { }
        }
        #endregion

        #region Events

        private void FormSplash_Load(object sender, EventArgs e)
        {
            this.Refresh();

            // Cleared before the launcher runs, so InitComplet stays false until Callback reports
            // Success or a warning with buttons.
            RunPermission = false;

            quasarenLauncher = new QuasarenLauncher();
            // The log handler and the callback are attached before Run, so they are in place when
            // the launcher starts reporting.
            quasarenLauncher.EventLog += DisplayInformation;
            quasarenLauncher.AddCallback(Callback);
            quasarenLauncher.Run();
        }

        private void FormSplash_FormClosing(object sender, FormClosingEventArgs e)
        {
            quasarenLauncher.Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            rbText_cmd.Text = null;
        }

        private void FormSplash_KeyDown(object sender, KeyEventArgs e)
        {
            // In test mode Escape toggles the Start button, which is enabled only when startup has
            // granted permission to run.
            if (Quasaren.Common.Static.Version.TestMode && e.KeyCode == Keys.Escape)
            {
                btnClose.Enabled = RunPermission;
                btnClose.Visible = !btnClose.Visible;
            }
        }

        private void timer_close_Tick(object sender, EventArgs e)
        {
            // At the 400 ms interval, a bar starting at 0 reaches 100 on the tenth tick, about
            // four seconds, and the form closes.
            progressBar_close.Value += 10;
            if (progressBar_close.Value >= 99)
                this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Start leaves RunPermission as Callback set it.
            this.Close();
        }

        private void btnAbort_close_Click(object sender, EventArgs e)
        {
            // Abort closes the form with InitComplet false, even after a warning that had allowed
            // running.
            RunPermission = false;
            this.Close();
        }

        #endregion
    }
}
