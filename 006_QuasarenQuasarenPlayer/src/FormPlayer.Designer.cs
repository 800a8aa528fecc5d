using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using Quasaren.Common.Interfaces.Devices;
using Quasaren.Forms.NBase_GUI.Controls.Menu;
using Quasaren.Globalizator;
using Quasaren.QuasarenPlayer.Properties;
using Quasaren.Video.VideoLog;

namespace Quasaren.QuasarenPlayer
{
    partial class FormPlayer
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                try
                {
                    if (avDecoder != null)
                    {
                        avDecoder.Dispose();
                        avDecoder = null;
                    }
                }
                catch (Exception) { }
            }
            base.Dispose(disposing);
        }

        #region formDesigner

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlayer));
            DockPanelSkin dockPanelSkin1 = new DockPanelSkin();
            AutoHideStripSkin autoHideStripSkin1 = new AutoHideStripSkin();
            DockPanelGradient dockPanelGradient1 = new DockPanelGradient();
            TabGradient tabGradient1 = new TabGradient();
            DockPaneStripSkin dockPaneStripSkin1 = new DockPaneStripSkin();
            DockPaneStripGradient dockPaneStripGradient1 = new DockPaneStripGradient();
            TabGradient tabGradient2 = new TabGradient();
            DockPanelGradient dockPanelGradient2 = new DockPanelGradient();
            TabGradient tabGradient3 = new TabGradient();
            DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new DockPaneStripToolWindowGradient();
            TabGradient tabGradient4 = new TabGradient();
            TabGradient tabGradient5 = new TabGradient();
            DockPanelGradient dockPanelGradient3 = new DockPanelGradient();
            TabGradient tabGradient6 = new TabGradient();
            TabGradient tabGradient7 = new TabGradient();
            panel1 = new Panel();
            nToolStrip1 = new NToolStrip();
            nToolStripButtonVideo = new NToolStripButton();
            nToolStripButtonPlayer = new NToolStripButton();
            nToolStripButtonDevices = new NToolStripButton();
            nToolStripButton_Clean = new NToolStripButton();
            nToolStripButton_File = new NToolStripButton();
            nToolStripButton_Folder = new NToolStripButton();
            imageList = new ImageList(this.components);
            timer1 = new Timer(this.components);
            dockPanel = new DockPanel();
            panel1.SuspendLayout();
            nToolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(nToolStrip1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(885, 52);
            panel1.TabIndex = 11;
            // 
            // nToolStrip1
            // 
            nToolStrip1.AutoSize = false;
            nToolStrip1.BackgroundImage = Resources.gradient;
            nToolStrip1.BackgroundImageLayout = ImageLayout.Stretch;
            nToolStrip1.GripMargin = new Padding(0);
            nToolStrip1.Items.AddRange(new ToolStripItem[] { nToolStripButtonVideo, nToolStripButtonPlayer, nToolStripButtonDevices, nToolStripButton_Clean, nToolStripButton_File, nToolStripButton_Folder });
            nToolStrip1.Location = new System.Drawing.Point(0, 0);
            nToolStrip1.Name = "nToolStrip1";
            nToolStrip1.Padding = new Padding(0);
            nToolStrip1.Size = new System.Drawing.Size(885, 52);
            nToolStrip1.TabIndex = 13;
            nToolStrip1.Text = "nToolStrip1";
            // 
            // nToolStripButtonVideo
            // 
            nToolStripButtonVideo.AutoSize = false;
            nToolStripButtonVideo.CheckOnClick = true;
            nToolStripButtonVideo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            nToolStripButtonVideo.Image = Resources.podzialy_normal;
            nToolStripButtonVideo.ImageActive = Resources.podzialy_on;
            nToolStripButtonVideo.ImageDisabled = Resources.podzialy_unactive;
            nToolStripButtonVideo.ImageNormal = Resources.podzialy_normal;
            nToolStripButtonVideo.ImageOver = Resources.podzialy_over;
            nToolStripButtonVideo.ImageScaling = ToolStripItemImageScaling.None;
            nToolStripButtonVideo.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonVideo.Name = "nToolStripButtonVideo";
            nToolStripButtonVideo.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonVideo.Text = "Video 1";
            nToolStripButtonVideo.Click += nToolStripButtonVideo_Click;
            // 
            // nToolStripButtonPlayer
            // 
            nToolStripButtonPlayer.AutoSize = false;
            nToolStripButtonPlayer.CheckOnClick = true;
            nToolStripButtonPlayer.DisplayStyle = ToolStripItemDisplayStyle.Image;
            nToolStripButtonPlayer.Image = Resources.player_normal;
            nToolStripButtonPlayer.ImageActive = Resources.player_on;
            nToolStripButtonPlayer.ImageDisabled = Resources.player_unactive;
            nToolStripButtonPlayer.ImageNormal = Resources.player_normal;
            nToolStripButtonPlayer.ImageOver = Resources.player_over;
            nToolStripButtonPlayer.ImageScaling = ToolStripItemImageScaling.None;
            nToolStripButtonPlayer.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonPlayer.Name = "nToolStripButtonPlayer";
            nToolStripButtonPlayer.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonPlayer.Text = "Player";
            nToolStripButtonPlayer.ToolTipText = "Player";
            nToolStripButtonPlayer.Click += nToolStripButtonPlayer_Click;
            // 
            // nToolStripButtonDevices
            // 
            nToolStripButtonDevices.AutoSize = false;
            nToolStripButtonDevices.CheckOnClick = true;
            nToolStripButtonDevices.DisplayStyle = ToolStripItemDisplayStyle.Image;
            nToolStripButtonDevices.Image = Resources.urzadzenia_normal;
            nToolStripButtonDevices.ImageActive = Resources.urzadzenia_on;
            nToolStripButtonDevices.ImageDisabled = Resources.urzadzenia_unactive;
            nToolStripButtonDevices.ImageNormal = Resources.urzadzenia_normal;
            nToolStripButtonDevices.ImageOver = Resources.urzadzenia_over;
            nToolStripButtonDevices.ImageScaling = ToolStripItemImageScaling.None;
            nToolStripButtonDevices.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonDevices.Name = "nToolStripButtonDevices";
            nToolStripButtonDevices.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonDevices.Text = "Devices ";
            nToolStripButtonDevices.ToolTipText = "Devices";
            nToolStripButtonDevices.Click += nToolStripButtonDevices_Click;
            // 
            // nToolStripButton_Clean
            // 
            nToolStripButton_Clean.Alignment = ToolStripItemAlignment.Right;
            nToolStripButton_Clean.AutoSize = false;
            nToolStripButton_Clean.DisplayStyle = ToolStripItemDisplayStyle.Image;
            nToolStripButton_Clean.Image = Resources.playclear_normal1;
            nToolStripButton_Clean.ImageActive = Resources.playclear_on;
            nToolStripButton_Clean.ImageDisabled = Resources.playclear_unactive1;
            nToolStripButton_Clean.ImageNormal = Resources.playclear_normal1;
            nToolStripButton_Clean.ImageOver = Resources.playclear_over;
            nToolStripButton_Clean.ImageScaling = ToolStripItemImageScaling.None;
            nToolStripButton_Clean.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButton_Clean.Name = "nToolStripButton_Clean";
            nToolStripButton_Clean.Size = new System.Drawing.Size(40, 40);
            nToolStripButton_Clean.Text = "Devices ";
            nToolStripButton_Clean.ToolTipText = "Devices";
            nToolStripButton_Clean.Click += nToolStripButton_Clean_Click;
            // 
            // nToolStripButton_File
            // 
            nToolStripButton_File.Alignment = ToolStripItemAlignment.Right;
            nToolStripButton_File.AutoSize = false;
            nToolStripButton_File.DisplayStyle = ToolStripItemDisplayStyle.Image;
            nToolStripButton_File.Image = Resources.playfile_normal1;
            nToolStripButton_File.ImageActive = Resources.playfile_on;
            nToolStripButton_File.ImageDisabled = Resources.playfile_unactive;
            nToolStripButton_File.ImageNormal = Resources.playfile_normal1;
            nToolStripButton_File.ImageOver = Resources.playfile_over;
            nToolStripButton_File.ImageScaling = ToolStripItemImageScaling.None;
            nToolStripButton_File.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButton_File.Name = "nToolStripButton_File";
            nToolStripButton_File.Size = new System.Drawing.Size(40, 40);
            nToolStripButton_File.Text = "Devices ";
            nToolStripButton_File.ToolTipText = "Devices";
            nToolStripButton_File.Click += nToolStripButton_File_Click;
            // 
            // nToolStripButton_Folder
            // 
            nToolStripButton_Folder.Alignment = ToolStripItemAlignment.Right;
            nToolStripButton_Folder.AutoSize = false;
            nToolStripButton_Folder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            nToolStripButton_Folder.Image = Resources.playdir_normal1;
            nToolStripButton_Folder.ImageActive = Resources.playdir_on;
            nToolStripButton_Folder.ImageDisabled = Resources.playclear_unactive;
            nToolStripButton_Folder.ImageNormal = Resources.playdir_normal1;
            nToolStripButton_Folder.ImageOver = Resources.playdir_over;
            nToolStripButton_Folder.ImageScaling = ToolStripItemImageScaling.None;
            nToolStripButton_Folder.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButton_Folder.Name = "nToolStripButton_Folder";
            nToolStripButton_Folder.Size = new System.Drawing.Size(40, 40);
            nToolStripButton_Folder.Text = "Devices ";
            nToolStripButton_Folder.ToolTipText = "Devices";
            nToolStripButton_Folder.Click += nToolStripButton_Folder_Click;
            // 
            // imageList
            // 
            imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "");
            imageList.Images.SetKeyName(1, "");
            imageList.Images.SetKeyName(2, "");
            imageList.Images.SetKeyName(3, "");
            imageList.Images.SetKeyName(4, "");
            imageList.Images.SetKeyName(5, "");
            imageList.Images.SetKeyName(6, "");
            imageList.Images.SetKeyName(7, "");
            imageList.Images.SetKeyName(8, "");

            //dockPanel
            dockPanel.ActiveAutoHideContent = null;
            dockPanel.Dock = DockStyle.Fill;
            dockPanel.DockBackColor = System.Drawing.SystemColors.Control;
            dockPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dockPanel.Location = new System.Drawing.Point(0, 52);
            dockPanel.Name = "dockPanel";
            dockPanel.Size = new System.Drawing.Size(885, 481);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            tabGradient7.StartColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel.Skin = dockPanelSkin1;
            this.dockPanel.TabIndex = 14;
            // 
            // FormPlayer
            // 
            this.ClientSize = new System.Drawing.Size(885, 533);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "FormPlayer";
            this.Text = "player";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormServer_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormServer_FormClosed);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FormServer_MouseClick);
            panel1.ResumeLayout(false);
            nToolStrip1.ResumeLayout(false);
            nToolStrip1.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
