/*
 * Shows a splash window while the server shuts down, and runs the shutdown on a background thread.
 * The constructor recreates StopScreen.txt in the log directory, styles the controls, marks the
 * setup as gracefully shut down and saves it. When the form loads, LoadProgram runs on its own
 * thread. It counts Progress down from 100 while it stops the watchdog, closes each module in
 * Root.InitList and then the log system, and finally posts Close to the UI thread. Status lines
 * reach the rich text box and the file through AddTextInvoke, which marshals the call to the UI
 * thread. Closing the form closes the file.
 */
using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Common;                                      // Root
using Quasaren.Common.Interfaces;                           // IInit etc
using Quasaren.Common.Interfaces.Users;
using Quasaren.Forms.Controls;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using System.Collections.Generic;
using Quasaren.Forms.NBase_GUI;
using Quasaren.Forms.QuasarenBase_GUI;
using Quasaren.Common.Static;
using TalraRo.Enums;
using Quasaren.Common.Enums.LogSystem;
using Quasaren.Globalizator;

namespace Quasaren.ServerUI
{
  public class FormSplashClosing : FormBase, ICmd
  {
    #region Defines
    /// <summary>
    /// Matches AddTextNoInvoke so that method can be queued with BeginInvoke from a worker thread.
    /// </summary>
    public delegate void MyDelegateAddText(string text, WarningsCode code, object Parent);
    public delegate void MyDelegateClose(Int32 value);
    private delegate void SetColorProgressbarDelegate();
    #endregion Defines

    #region Variables, Properties and Instances

    private FileStream fs;
    private StreamWriter sw;
    private String text_formSplashClosedSuccessful = "Closed succesfull";
    private String text_closingServer = "Closing: TALRARO SERVER version ";
    private Thread thWatchDogClosing;
    private DateTime timestampClosing;
    private bool isClosed = false;
    private string text_LogAplicationOff = "Application turn off";
    private int progress = 0;
    private String fileName = @"StopScreen.txt";
    private Thread thr;
    private String text_Initializeinitlist = "Initialize init list.";
    private String text_Createinitlist = "Create init list.";
    private String text_Writingsettings = "Writing settings.nconf";
    private bool initComplet = false;

    private System.ComponentModel.IContainer components = null;
    private Panel panel2;
    private Panel panel1;
    private Label label_procent;
    private PictureBox pictureBox2;
    private PictureBox pictureBox_logo;
    private NProgressBar nProgressBar1;
    private RichTextBox richTextBox_cmd;
    private Panel panel3;

    #endregion Variables, Properties and Instances

    #region Constructors and Destructors

    public FormSplashClosing()
    {
      // Blocks the constructing thread for one second before the form is built.
      System.Threading.Thread.Sleep(1000);

      // Deleting and recreating the file means each shutdown log starts empty. The form owns fs
      // and sw until FormSplashClosing_FormClosing closes them.
      FileInfo fi = new FileInfo(Path.Combine(Paths.LogDirectory, fileName));
      if (fi.Exists)
      {
        fi.Delete();
      }
      fs = fi.Create();
      sw = new StreamWriter(fs);
      
      // String translation runs before InitializeComponent, and control translation runs after it,
      // because controls exist only once InitializeComponent has run.
      Globalizator.Globalizator.TranslateStrings(this);
      // Set the various strings
      InitializeComponent();

      panel2.BackColor = BasePalette.GraphiteLight;
      panel1.BackColor = BasePalette.GraphiteLight;
      label_procent.BackColor = BasePalette.Transparent;
      // These files replace the designer's embedded images. Image.FromFile throws if a file is
      // missing from the layout path, which stops the constructor.
      pictureBox2.BackgroundImage = Image.FromFile(PaletteSingleton.LayoutPath + "calsavex_black.png");
      pictureBox_logo.BackgroundImage = Image.FromFile(PaletteSingleton.LayoutPath + "quasaren_logo_start.png");
      richTextBox_cmd.BackColor = BasePalette.Graphite;
      richTextBox_cmd.ForeColor = BasePalette.Gainsboro;
      this.nProgressBar1.BackColor = BasePalette.Progressbar_dark69;
      this.nProgressBar1.Color1 = BasePalette.Progressbar_light99;
      this.nProgressBar1.Color2 = BasePalette.Progressbar_light99;
      this.nProgressBar1.ForeColor = BasePalette.Progressbar_dark69;

      Globalizator.Globalizator.TranslateControls(this);

      text_closingServer += Quasaren.Common.Static.Version.GetVersion();
      this.Text = StaticTexts.text_Close_Closing + " " + Root.AppNameWithVersion;

      // The graceful-shutdown flag is saved before any module is closed, so it is already on disk
      // if closing later hangs.
      Root.Setup.WasShutDownGracefully = true;
      Root.Setup.SaveToFile();
      if (Root.LogSystemObject != null)
      {
        Root.LogSystemObject.AddLogApplication(text_LogAplicationOff, Priority.Low, LogType.ApplicationOff, null, null);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Constructors and Destructors

    #region Private Methods

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSplashClosing));
      this.panel2 = new Panel();
      this.panel1 = new Panel();
      this.label_procent = new Label();
      this.pictureBox2 = new PictureBox();
      this.pictureBox_logo = new PictureBox();
      this.richTextBox_cmd = new RichTextBox();
      this.nProgressBar1 = new NProgressBar();
      this.panel3 = new Panel();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
      this.panel3.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel2
      // 
      this.panel2.Location = new Point(12, 295);
      this.panel2.Name = "panel2";
      this.panel2.Size = new Size(359, 1);
      this.panel2.TabIndex = 31;
      // 
      // panel1
      // 
      this.panel1.Location = new Point(12, 77);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(359, 1);
      this.panel1.TabIndex = 30;
      // 
      // label_procent
      // 
      this.label_procent.Location = new Point(316, 304);
      this.label_procent.Margin = new Padding(0);
      this.label_procent.Name = "label_procent";
      this.label_procent.Size = new Size(55, 10);
      this.label_procent.TabIndex = 27;
      this.label_procent.Text = "100 %";
      this.label_procent.TextAlign = ContentAlignment.MiddleRight;
      // 
      // pictureBox2
      // 
      this.pictureBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.pictureBox2.BackColor = Color.Transparent;
      this.pictureBox2.BackgroundImage = Quasaren.ServerUI.Properties.Resources.calsavex_black;
      this.pictureBox2.BackgroundImageLayout = ImageLayout.Zoom;
      this.pictureBox2.Location = new Point(250, 3);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new Size(121, 68);
      this.pictureBox2.TabIndex = 29;
      this.pictureBox2.TabStop = false;
      // 
      // pictureBox_logo
      // 
      this.pictureBox_logo.BackColor = Color.Transparent;
      this.pictureBox_logo.BackgroundImage = Quasaren.ServerUI.Properties.Resources.quasaren_logo_start;
      this.pictureBox_logo.BackgroundImageLayout = ImageLayout.Zoom;
      this.pictureBox_logo.Location = new Point(12, 3);
      this.pictureBox_logo.Name = "pictureBox_logo";
      this.pictureBox_logo.Size = new Size(198, 77);
      this.pictureBox_logo.TabIndex = 28;
      this.pictureBox_logo.TabStop = false;
      // 
      // richTextBox_cmd
      // 
      this.richTextBox_cmd.AutoWordSelection = true;
      this.richTextBox_cmd.BorderStyle = BorderStyle.None;
      this.richTextBox_cmd.HideSelection = false;
      this.richTextBox_cmd.Location = new Point(12, 86);
      this.richTextBox_cmd.MaxLength = 21474;
      this.richTextBox_cmd.Name = "richTextBox_cmd";
      this.richTextBox_cmd.ReadOnly = true;
      this.richTextBox_cmd.ScrollBars = RichTextBoxScrollBars.None;
      this.richTextBox_cmd.ShowSelectionMargin = true;
      this.richTextBox_cmd.Size = new Size(359, 203);
      this.richTextBox_cmd.TabIndex = 25;
      this.richTextBox_cmd.Text = "";
      // 
      // nProgressBar1
      // 
      this.nProgressBar1.Angle = 85F;
      this.nProgressBar1.Color1 = Color.Red;
      this.nProgressBar1.Color2 = Color.Black;
      this.nProgressBar1.Location = new Point(12, 304);
      this.nProgressBar1.Name = "nProgressBar1";
      this.nProgressBar1.Rec = new Rectangle(0, 0, 298, 10);
      this.nProgressBar1.ShowValue = false;
      this.nProgressBar1.Size = new Size(298, 10);
      this.nProgressBar1.TabIndex = 26;
      this.nProgressBar1.Value = 100;
      // 
      // panel3
      // 
      this.panel3.BackgroundImage = Quasaren.ServerUI.Properties.Resources.TalraRoBackground;
      this.panel3.Controls.Add(this.pictureBox2);
      this.panel3.Controls.Add(this.pictureBox_logo);
      this.panel3.Location = new Point(0, 0);
      this.panel3.Name = "panel3";
      this.panel3.Size = new Size(385, 80);
      this.panel3.TabIndex = 32;
      // 
      // FormSplashClosing
      // 
      this.ClientSize = new Size(386, 321);
      this.ControlBox = false;
      this.Controls.Add(this.panel3);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.label_procent);
      this.Controls.Add(this.nProgressBar1);
      this.Controls.Add(this.richTextBox_cmd);
      this.DoubleBuffered = true;
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormSplashClosing";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Closing ...";
      this.FormClosing += new FormClosingEventHandler(this.FormSplashClosing_FormClosing);
      this.Load += new EventHandler(this.FormSplash_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
      this.panel3.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Replaces Root.InitList with a new empty list, reporting before and after the replacement.
    /// </summary>
    private void InitializeRootObjInitList()
    {
      AddTextInvoke(text_Initializeinitlist, WarningsCode.Normal, null);
      Root.InitList = new List<IInit>();
      AddTextInvoke(text_Createinitlist, WarningsCode.Normal, null);
    }

    private void SetColorProgressbar()
    {
      this.nProgressBar1.Color1 = System.Drawing.Color.Orange;
    }
    /// <summary>
    /// Polls isClosed every 500 ms and gives up once the counted time exceeds 30 s, after 61 polls
    /// or about 30.5 s. If closing has not finished by then, it logs the hang, turns the bar orange
    /// on the UI thread and posts Close anyway.
    /// </summary>
    private void WatchdogClosing()
    {
      // do nothing on start
      try
      {
        double count = 0;
        while (!isClosed)
        {
          Thread.Sleep(500);
          count = count + 0.5;
          if (count > 30)
          {
            break;
          }
        }
        // if it's still closing, do something !!!!!!
        if (isClosed == false)
        {
          try
          {


            Root.LogException("Apllication has been killed by watchdog. Probably hangs on closing.");

            // Control members may only be touched on the UI thread, so from a worker thread the
            // color change is queued with BeginInvoke.
            if (this.nProgressBar1.InvokeRequired)
            {
              this.nProgressBar1.BeginInvoke(new SetColorProgressbarDelegate(SetColorProgressbar));

            }
            else
            {
              this.nProgressBar1.Color1 = System.Drawing.Color.Orange;
            }


          }
          catch { }


          MyCloseInvoke(0);
        }
      }
      catch
      {
      }
    }


    bool PerformClose()
    {
      int count = 0;
      int subProgress = 0;
      int allCount = Root.InitList.Count;

      // Walks the list from its last entry downward, so later modules are closed before earlier
      // ones.
      for (int i = Root.InitList.Count - 1; i > 0; i--)
      {
        if (count < Root.InitList.Count)
        {
          // Spreads the progress left above 20 across the remaining modules. Example with 5
          // modules after LoadProgram's three small steps: (97 - 20) / (5 - 0) = 15, so Progress
          // drops to 82. The next share is (82 - 20) / 4 = 15.
          subProgress = (Progress - 20) / (Root.InitList.Count - count);
        }
        // Once Progress is at or below 20 the share would be zero or negative, so each module
        // still takes at least 1 step.
        if (subProgress < 1)
        {
          subProgress = 1;
        }
        try
        {
          count++;

          timestampClosing = DateTime.Now;
          IInit iInitObj = Root.InitList[i];
          if (iInitObj != null)
          {
            AddTextInvoke(String.Format("{0} {1}: {2}", StaticTexts.text_Module, count, iInitObj.GetType().Name), WarningsCode.ModuleName, null);

            // Passing this form lets the module report back through the ICmd members, such as
            // AddText.
            iInitObj.CloseInit(this);

            AddTextInvoke(String.Format("{0}: {1}", StaticTexts.text_Closed, count, iInitObj.GetType().Name), WarningsCode.Normal, null);
          }
        }
        catch (Exception ex)
        {
          // A failing module is reported as an Error line and the loop moves on to the next one.
          AddTextInvoke(String.Format("{0}: {1}", StaticTexts.text_Failed + Environment.NewLine, ex.ToString()),
            WarningsCode.Error, null);
        }

        Progress = Progress - subProgress;

      }



      return true;
    }

    /// <summary>
    /// Runs on the background thread started in FormSplash_Load. The outer catch swallows any
    /// failure, and isClosed then stays false.
    /// </summary>
    void LoadProgram()
    {
      this.initComplet = false;
      int IncrSmall = 1;

      try
      {
        timestampClosing = DateTime.Now;
        // Progress counts down from 100 to 0 during closing, the reverse of a start-up bar.
        Progress = 100;

        AddTextInvoke(text_closingServer, WarningsCode.Normal, null);
        System.Threading.Thread.Sleep(500);
        Progress = Progress - IncrSmall;

        AddTextInvoke(text_Writingsettings, WarningsCode.Normal, null);
        System.Threading.Thread.Sleep(500);
        Progress = Progress - IncrSmall;

        // watchdog

        if (Root.WatchDog != null)
        {
          Root.WatchDog.Stop();
        }
        Progress = Progress - IncrSmall;

        PerformClose();


        if (Root.LogSystemObject != null)
        { 
          timestampClosing = DateTime.Now;
          Root.LogSystemObject.CloseInit(this);
          Progress = Progress - IncrSmall;

        }
        Progress = Progress - IncrSmall;
        timestampClosing = DateTime.Now;
        System.Threading.Thread.Sleep(1000);
        Progress = 0;

        // Only queues Close on the UI thread, so isClosed is set right after, while the form may
        // still be open.
        MyCloseInvoke(0);

        isClosed = true;
      }
      catch
      {
      }
    }

    private void RemoveInitElement(int proc, IInit obj)
    {
      obj.CloseInit(this);
    }

    /// <summary>
    /// Runs on the UI thread. It writes a colored prefix chosen by code, then the text in silver,
    /// and appends a tab-separated line to the log file.
    /// </summary>
    public void AddTextNoInvoke(string Text, WarningsCode code, object Parent)
    {
      string codeText = "";

      string codeTextPrefix = "  ";

      try
      {
        richTextBox_cmd.SelectionColor = BasePalette.Silver;
        richTextBox_cmd.SelectionAlignment = HorizontalAlignment.Left;


        // Error, Normal and Warning get a bracketed caption in red, silver or yellow. ModuleName
        // gets ">> ", Succes gets a two-space indent and an empty codeText for the file, and any
        // other code gets no prefix.
        switch (code)
        {
          case WarningsCode.Error:
            codeText = String.Format("[ {0} ] ", StaticTexts.text_CaptionError);
            richTextBox_cmd.SelectionColor = Color.Red;
            richTextBox_cmd.AppendText(codeText);
            break;
          case WarningsCode.Succes:
            richTextBox_cmd.AppendText(codeTextPrefix);
            break;
          case WarningsCode.ModuleName:
            codeText = ">> ";
            richTextBox_cmd.AppendText(codeText);
            break;
          case WarningsCode.Normal:
            codeText = String.Format("[ {0} ] ", StaticTexts.text_OK);
            richTextBox_cmd.SelectionColor = BasePalette.Silver;
            richTextBox_cmd.AppendText(codeText);
            break;
          case WarningsCode.Warning:
            codeText = String.Format("[ {0} ] ", StaticTexts.text_CaptionWarning);
            richTextBox_cmd.SelectionColor = Color.Yellow;
            richTextBox_cmd.AppendText(codeText);
            break;
        }
        richTextBox_cmd.SelectionColor = BasePalette.Silver;

        richTextBox_cmd.AppendText(Text);
        richTextBox_cmd.AppendText(Environment.NewLine);
      }
      catch
      {
      }
      // Progress is read when this runs on the UI thread, not when the line was queued. Once the
      // form has closed the writer, this write throws and the catch swallows it.
      try
      {
        sw.WriteLine(codeText + "\t" + Text + "\t" + Progress.ToString());
      }
      catch
      {
      }

    }

    public void AddTextInvoke(string text, WarningsCode code, object Parent)
    {
      try
      {
        // BeginInvoke does not wait, so the worker keeps going while lines are shown in queue
        // order. A failure, for example when the window handle does not exist yet, is swallowed.
        this.BeginInvoke(new MyDelegateAddText(AddTextNoInvoke), new object[] { text, code, Parent });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Empties the bar, retitles the window, waits 800 ms and plays the shrinking close animation.
    /// The value argument is not read.
    /// </summary>
    public void MyClose(Int32 value)
    {
      nProgressBar1.Value = 0;
      this.Text = text_formSplashClosedSuccessful;
      System.Threading.Thread.Sleep(800);
      CloseAnimation();
    }

    /// <summary>
    /// Removes all controls, then shrinks the height by 6 px a step while moving the top down 3 px,
    /// and then the width the same way. This keeps the window centered until it is about 7 px wide.
    /// The sleeps block the calling thread for the whole animation.
    /// </summary>
    private void CloseAnimation()
    {
      this.FormBorderStyle = FormBorderStyle.None;
      this.Controls.Clear();

      this.richTextBox_cmd.Visible = false;
      this.pictureBox_logo.Visible = false;
      this.nProgressBar1.Visible = false;
      this.BackColor = Color.Black;
      Point pos = this.Location;
      for (int i = this.Height; i > 7; i = i - 6)
      {
        this.Height = i;
        pos.Y = pos.Y + 3;
        this.Location = pos;
        System.Threading.Thread.Sleep(12);
      }
      for (int i = this.Width; i > 7; i = i - 6)
      {
        this.Width = i;
        pos.X = pos.X + 3;
        this.Location = pos;
        System.Threading.Thread.Sleep(3);
      }
      this.BackColor = Color.White;
      System.Threading.Thread.Sleep(120);

      this.Close();
    }

    private void UpdateProgress()
    {
      this.nProgressBar1.Value = Progress;
      this.label_procent.Text = Progress.ToString() + " %";
      this.nProgressBar1.Invalidate();
      this.label_procent.Invalidate();
    }

    /// <summary>
    /// Uses the synchronous Invoke, so a worker setting Progress waits until the bar and label have
    /// been updated.
    /// </summary>
    private void UpdateProgressSafe()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(UpdateProgress));
        return;
      }
      UpdateProgress();
    }


    /// <summary>
    /// Ignores value and posts Close to the UI thread. Errors, such as a handle that is already
    /// gone, are swallowed.
    /// </summary>
    public void MyCloseInvoke(Int32 value)
    {
      try
      {
        this.BeginInvoke(new MethodInvoker(this.Close));
      }
      catch { }
    }

    private void FormSplash_Load(object sender, EventArgs e)
    {
      thr = new Thread(LoadProgram);
      // A background thread does not keep the process alive if the form's thread ends first.
      thr.IsBackground = true;
      thr.Start();
    }

    #endregion Private Methods

    #region Public properties
    public bool InitComplet
    {
      get
      {
        return initComplet;
      }
    }
    #endregion Public properties

    #region Public methods
    /// <summary>
    /// Same as AddTextInvoke, but without the try/catch, so a BeginInvoke failure reaches the
    /// caller.
    /// </summary>
    public void AddText(string Text, WarningsCode code, object Parent)
    {
      this.BeginInvoke(new MyDelegateAddText(AddTextNoInvoke), new object[] { Text, code, Parent });
    }

    /// <summary>
    /// Gets or sets splash progress.
    /// </summary>
    public int Progress
    {
      get
      {
        return progress;
      }
      set
      {
        // Clamps to 0..100 before storing; for example, 105 becomes 100 and -3 becomes 0.
        if (value > 100)
        {
          value = 100;
        }
        else if (value < 0)
        {
          value = 0;
        }
        progress = value;

        UpdateProgressSafe();
      }
    }

    #endregion Public methods

    #region Form Events
    private void ctrlNPicture_close_Click(object sender, EventArgs e)
    {
      this.Close();
    }
    /// <summary>
    /// Closes the writer before the stream underneath it. Later queued AddTextNoInvoke calls then
    /// fail their file write silently.
    /// </summary>
    private void FormSplashClosing_FormClosing(object sender, FormClosingEventArgs e)
    {
      this.sw.Close();
      this.fs.Close();
    }

    #endregion Form Events
  }
}
