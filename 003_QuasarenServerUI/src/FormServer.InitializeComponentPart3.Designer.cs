namespace Quasaren.ServerUI
{
    public partial class FormServer
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormServer));
            this.menuItemTreeUserManager.Visible = false;

            // 
            // menuItemPlayerNavigator2
            // 
            this.menuItemPlayerNavigator2.Border1 = System.Drawing.Color.Black;
            this.menuItemPlayerNavigator2.Border2 = System.Drawing.Color.White;
            this.menuItemPlayerNavigator2.BorderAngle = 110F;
            this.menuItemPlayerNavigator2.Name = "menuItemPlayerNavigator2";
            this.menuItemPlayerNavigator2.OffAngle = 110F;
            this.menuItemPlayerNavigator2.OffAngleFont = 90F;
            this.menuItemPlayerNavigator2.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemPlayerNavigator2.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemPlayerNavigator2.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemPlayerNavigator2.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemPlayerNavigator2.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemPlayerNavigator2.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemPlayerNavigator2.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemPlayerNavigator2.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemPlayerNavigator2.OnAngle = 110F;
            this.menuItemPlayerNavigator2.OnAngleFont = 90F;
            this.menuItemPlayerNavigator2.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemPlayerNavigator2.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemPlayerNavigator2.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemPlayerNavigator2.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1904 = new global::System.Drawing.StringFormat();
            StringFormat1904.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1904.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1904.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1904.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemPlayerNavigator2.SF = StringFormat1904;
            this.menuItemPlayerNavigator2.Size = new System.Drawing.Size(188, 30);
            this.menuItemPlayerNavigator2.StaryImagePositionX = 5;
            this.menuItemPlayerNavigator2.StaryShutCatPositionX = 120;
            this.menuItemPlayerNavigator2.StaryTextPositionX = 25;
            this.menuItemPlayerNavigator2.Text = "Playback 2";
            this.menuItemPlayerNavigator2.TextOff = "Playback 2";
            this.menuItemPlayerNavigator2.TextOn = "Playback 2";
            this.menuItemPlayerNavigator2.Click += new System.EventHandler(this.menuItemPlayerNavigator2_Click);
            // 
            // nToolStripMenuItem_recorder
            // 
            this.nToolStripMenuItem_recorder.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItem_recorder.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItem_recorder.BorderAngle = 110F;
            this.nToolStripMenuItem_recorder.Image = ((System.Drawing.Image)(resources.GetObject("nToolStripMenuItem_recorder.Image")));
            this.nToolStripMenuItem_recorder.Name = "nToolStripMenuItem_recorder";
            this.nToolStripMenuItem_recorder.OffAngle = 110F;
            this.nToolStripMenuItem_recorder.OffAngleFont = 90F;
            this.nToolStripMenuItem_recorder.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItem_recorder.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_recorder.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItem_recorder.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItem_recorder.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_recorder.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItem_recorder.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_recorder.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nToolStripMenuItem_recorder.OnAngle = 110F;
            this.nToolStripMenuItem_recorder.OnAngleFont = 90F;
            this.nToolStripMenuItem_recorder.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_recorder.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_recorder.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.nToolStripMenuItem_recorder.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1902 = new global::System.Drawing.StringFormat();
            StringFormat1902.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1902.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1902.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1902.Trimming = global::System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItem_recorder.SF = StringFormat1902;
            this.nToolStripMenuItem_recorder.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItem_recorder.StaryImagePositionX = 5;
            this.nToolStripMenuItem_recorder.StaryShutCatPositionX = 120;
            this.nToolStripMenuItem_recorder.StaryTextPositionX = 25;
            this.nToolStripMenuItem_recorder.Text = "Recorder 1";
            this.nToolStripMenuItem_recorder.TextOff = "Recorder 1";
            this.nToolStripMenuItem_recorder.TextOn = "Recorder 1";
            this.nToolStripMenuItem_recorder.Visible = false;
            // 
            // nToolStripMenuItem_form_ptz_control
            // 
            this.nToolStripMenuItem_form_ptz_control.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItem_form_ptz_control.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItem_form_ptz_control.BorderAngle = 110F;
            this.nToolStripMenuItem_form_ptz_control.Name = "nToolStripMenuItem_form_ptz_control";
            this.nToolStripMenuItem_form_ptz_control.OffAngle = 110F;
            this.nToolStripMenuItem_form_ptz_control.OffAngleFont = 90F;
            this.nToolStripMenuItem_form_ptz_control.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItem_form_ptz_control.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_form_ptz_control.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItem_form_ptz_control.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItem_form_ptz_control.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_form_ptz_control.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItem_form_ptz_control.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_form_ptz_control.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nToolStripMenuItem_form_ptz_control.OnAngle = 110F;
            this.nToolStripMenuItem_form_ptz_control.OnAngleFont = 90F;
            this.nToolStripMenuItem_form_ptz_control.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_form_ptz_control.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_form_ptz_control.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.nToolStripMenuItem_form_ptz_control.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1900 = new global::System.Drawing.StringFormat();
            StringFormat1900.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1900.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1900.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1900.Trimming = global::System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItem_form_ptz_control.SF = StringFormat1900;
            this.nToolStripMenuItem_form_ptz_control.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItem_form_ptz_control.StaryImagePositionX = 5;
            this.nToolStripMenuItem_form_ptz_control.StaryShutCatPositionX = 120;
            this.nToolStripMenuItem_form_ptz_control.StaryTextPositionX = 25;
            this.nToolStripMenuItem_form_ptz_control.Text = "PTZ";
            this.nToolStripMenuItem_form_ptz_control.TextOff = "PTZ";
            this.nToolStripMenuItem_form_ptz_control.TextOn = "PTZ";
            this.nToolStripMenuItem_form_ptz_control.Click += new System.EventHandler(this.nToolStripMenuItem_form_ptz_control_Click);
            // 
            // scheduleToolStripMenuItem
            // 
            this.scheduleToolStripMenuItem.Image = global::Quasaren.ServerUI.Properties.Resources.toolbar_harmonogram1;
            this.scheduleToolStripMenuItem.Name = "scheduleToolStripMenuItem";
            this.scheduleToolStripMenuItem.Size = new System.Drawing.Size(188, 30);
            this.scheduleToolStripMenuItem.Text = "Schedule";
            this.scheduleToolStripMenuItem.Visible = false;
            // 
            // menuItem_users
            // 
            this.menuItem_users.Border1 = System.Drawing.Color.Black;
            this.menuItem_users.Border2 = System.Drawing.Color.White;
            this.menuItem_users.BorderAngle = 110F;
            this.menuItem_users.Name = "menuItem_users";
            this.menuItem_users.OffAngle = 110F;
            this.menuItem_users.OffAngleFont = 90F;
            this.menuItem_users.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItem_users.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItem_users.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItem_users.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItem_users.OffFirstColor = System.Drawing.Color.Black;
            this.menuItem_users.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItem_users.OffSecondColor = System.Drawing.Color.Black;
            this.menuItem_users.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItem_users.OnAngle = 110F;
            this.menuItem_users.OnAngleFont = 90F;
            this.menuItem_users.OnFirstColor = System.Drawing.Color.Black;
            this.menuItem_users.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItem_users.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItem_users.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1898 = new global::System.Drawing.StringFormat();
            StringFormat1898.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1898.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1898.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1898.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItem_users.SF = StringFormat1898;
            this.menuItem_users.Size = new System.Drawing.Size(188, 30);
            this.menuItem_users.StaryImagePositionX = 5;
            this.menuItem_users.StaryShutCatPositionX = 120;
            this.menuItem_users.StaryTextPositionX = 25;
            this.menuItem_users.Text = "Users";
            this.menuItem_users.TextOff = "Users";
            this.menuItem_users.TextOn = "Users";
            this.menuItem_users.Visible = false;
            // 
            // menuItemEventList
            // 
            this.menuItemEventList.Border1 = System.Drawing.Color.Black;
            this.menuItemEventList.Border2 = System.Drawing.Color.White;
            this.menuItemEventList.BorderAngle = 110F;
            this.menuItemEventList.Name = "menuItemEventList";
            this.menuItemEventList.OffAngle = 110F;
            this.menuItemEventList.OffAngleFont = 90F;
            this.menuItemEventList.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemEventList.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemEventList.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemEventList.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemEventList.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemEventList.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemEventList.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemEventList.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemEventList.OnAngle = 110F;
            this.menuItemEventList.OnAngleFont = 90F;
            this.menuItemEventList.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemEventList.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemEventList.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemEventList.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat109 = new global::System.Drawing.StringFormat();
            StringFormat109.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat109.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat109.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat109.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemEventList.SF = StringFormat109;
            this.menuItemEventList.Size = new System.Drawing.Size(188, 30);
            this.menuItemEventList.StaryImagePositionX = 5;
            this.menuItemEventList.StaryShutCatPositionX = 120;
            this.menuItemEventList.StaryTextPositionX = 25;
            this.menuItemEventList.Text = "Logs";
            this.menuItemEventList.TextOff = "Logs";
            this.menuItemEventList.TextOn = "Logs";
            this.menuItemEventList.Click += new System.EventHandler(this.menuItemEventList_Click);
            // 
            // menuItemCurrentEventList
            // 
            this.menuItemCurrentEventList.Border1 = System.Drawing.Color.Black;
            this.menuItemCurrentEventList.Border2 = System.Drawing.Color.White;
            this.menuItemCurrentEventList.BorderAngle = 110F;
            this.menuItemCurrentEventList.Name = "menuItemCurrentEventList";
            this.menuItemCurrentEventList.OffAngle = 110F;
            this.menuItemCurrentEventList.OffAngleFont = 90F;
            this.menuItemCurrentEventList.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemCurrentEventList.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemCurrentEventList.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemCurrentEventList.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemCurrentEventList.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemCurrentEventList.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemCurrentEventList.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemCurrentEventList.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemCurrentEventList.OnAngle = 110F;
            this.menuItemCurrentEventList.OnAngleFont = 90F;
            this.menuItemCurrentEventList.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemCurrentEventList.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemCurrentEventList.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemCurrentEventList.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1770 = new global::System.Drawing.StringFormat();
            StringFormat1770.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1770.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1770.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1770.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemCurrentEventList.SF = StringFormat1770;
            this.menuItemCurrentEventList.Size = new System.Drawing.Size(188, 30);
            this.menuItemCurrentEventList.StaryImagePositionX = 5;
            this.menuItemCurrentEventList.StaryShutCatPositionX = 120;
            this.menuItemCurrentEventList.StaryTextPositionX = 25;
            this.menuItemCurrentEventList.Text = "Current event Logs";
            this.menuItemCurrentEventList.TextOff = "Current event Logs";
            this.menuItemCurrentEventList.TextOn = "Current event Logs";
            this.menuItemCurrentEventList.Click += new System.EventHandler(this.menuItemCurrentEventList_Click);
            // 
            // nToolStripMenuItem_network
            // 
            this.nToolStripMenuItem_network.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItem_network.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItem_network.BorderAngle = 110F;
            this.nToolStripMenuItem_network.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nToolStripMenuItem_network_properties});
            this.nToolStripMenuItem_network.Name = "nToolStripMenuItem_network";
            this.nToolStripMenuItem_network.OffAngle = 110F;
            this.nToolStripMenuItem_network.OffAngleFont = 90F;
            this.nToolStripMenuItem_network.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItem_network.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_network.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItem_network.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItem_network.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_network.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItem_network.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_network.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nToolStripMenuItem_network.OnAngle = 110F;
            this.nToolStripMenuItem_network.OnAngleFont = 90F;
            this.nToolStripMenuItem_network.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_network.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_network.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.nToolStripMenuItem_network.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1768 = new global::System.Drawing.StringFormat();
            StringFormat1768.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1768.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1768.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1768.Trimming = global::System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItem_network.SF = StringFormat1768;
            this.nToolStripMenuItem_network.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItem_network.StaryImagePositionX = 5;
            this.nToolStripMenuItem_network.StaryShutCatPositionX = 120;
            this.nToolStripMenuItem_network.StaryTextPositionX = 25;
            this.nToolStripMenuItem_network.Text = "Network";
            this.nToolStripMenuItem_network.TextOff = "Network";
            this.nToolStripMenuItem_network.TextOn = "Network";
            this.nToolStripMenuItem_network.Visible = false;
            // 
            // nToolStripMenuItem_network_properties
            // 
            this.nToolStripMenuItem_network_properties.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItem_network_properties.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItem_network_properties.BorderAngle = 110F;
            this.nToolStripMenuItem_network_properties.Name = "nToolStripMenuItem_network_properties";
            this.nToolStripMenuItem_network_properties.OffAngle = 110F;
            this.nToolStripMenuItem_network_properties.OffAngleFont = 90F;
            this.nToolStripMenuItem_network_properties.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItem_network_properties.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_network_properties.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItem_network_properties.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItem_network_properties.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_network_properties.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItem_network_properties.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_network_properties.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nToolStripMenuItem_network_properties.OnAngle = 110F;
            this.nToolStripMenuItem_network_properties.OnAngleFont = 90F;
            this.nToolStripMenuItem_network_properties.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_network_properties.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_network_properties.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.nToolStripMenuItem_network_properties.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1766 = new global::System.Drawing.StringFormat();
            StringFormat1766.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1766.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1766.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1766.Trimming = global::System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItem_network_properties.SF = StringFormat1766;
            this.nToolStripMenuItem_network_properties.Size = new System.Drawing.Size(67, 22);
            this.nToolStripMenuItem_network_properties.StaryImagePositionX = 5;
            this.nToolStripMenuItem_network_properties.StaryShutCatPositionX = 120;
            this.nToolStripMenuItem_network_properties.StaryTextPositionX = 25;
            this.nToolStripMenuItem_network_properties.TextOff = "";
            this.nToolStripMenuItem_network_properties.TextOn = "";
            this.nToolStripMenuItem_network_properties.Click += new System.EventHandler(this.nToolStripMenuItem_network_properties_Click);
            // 
            // nToolStripSeparator3
            // 
            this.nToolStripSeparator3.BackColor = System.Drawing.Color.Black;
            this.nToolStripSeparator3.ForeColor = System.Drawing.Color.White;
            this.nToolStripSeparator3.Name = "nToolStripSeparator3";
            this.nToolStripSeparator3.Size = new System.Drawing.Size(185, 6);
            // 
            // menuItemToolBar
            // 
            this.menuItemToolBar.Border1 = System.Drawing.Color.Black;
            this.menuItemToolBar.Border2 = System.Drawing.Color.White;
            this.menuItemToolBar.BorderAngle = 110F;
            this.menuItemToolBar.Checked = true;
            this.menuItemToolBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemToolBar.Name = "menuItemToolBar";
            this.menuItemToolBar.OffAngle = 110F;
            this.menuItemToolBar.OffAngleFont = 90F;
            this.menuItemToolBar.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemToolBar.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemToolBar.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemToolBar.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemToolBar.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemToolBar.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemToolBar.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemToolBar.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemToolBar.OnAngle = 110F;
            this.menuItemToolBar.OnAngleFont = 90F;
            this.menuItemToolBar.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemToolBar.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemToolBar.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemToolBar.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1895 = new global::System.Drawing.StringFormat();
            StringFormat1895.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1895.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1895.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1895.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemToolBar.SF = StringFormat1895;
            this.menuItemToolBar.Size = new System.Drawing.Size(188, 30);
            this.menuItemToolBar.StaryImagePositionX = 5;
            this.menuItemToolBar.StaryShutCatPositionX = 120;
            this.menuItemToolBar.StaryTextPositionX = 25;
            this.menuItemToolBar.Text = "ToolBar";
            this.menuItemToolBar.TextOff = "ToolBar";
            this.menuItemToolBar.TextOn = "ToolBar";
            this.menuItemToolBar.Click += new System.EventHandler(this.menuItemToolBar_Click);
            // 
            // nToolStripMenuItemDIO
            // 
            this.nToolStripMenuItemDIO.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItemDIO.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItemDIO.BorderAngle = 110F;
            this.nToolStripMenuItemDIO.Name = "nToolStripMenuItemDIO";
            this.nToolStripMenuItemDIO.OffAngle = 110F;
            this.nToolStripMenuItemDIO.OffAngleFont = 90F;
            this.nToolStripMenuItemDIO.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItemDIO.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemDIO.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItemDIO.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItemDIO.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemDIO.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItemDIO.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemDIO.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nToolStripMenuItemDIO.OnAngle = 110F;
            this.nToolStripMenuItemDIO.OnAngleFont = 90F;
            this.nToolStripMenuItemDIO.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemDIO.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemDIO.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.nToolStripMenuItemDIO.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1908 = new global::System.Drawing.StringFormat();
            StringFormat1908.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1908.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1908.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1908.Trimming = global::System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItemDIO.SF = StringFormat1908;
            this.nToolStripMenuItemDIO.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItemDIO.StaryImagePositionX = 5;
            this.nToolStripMenuItemDIO.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemDIO.StaryTextPositionX = 25;
            this.nToolStripMenuItemDIO.Text = "IO";
            this.nToolStripMenuItemDIO.TextOff = "IO";
            this.nToolStripMenuItemDIO.TextOn = "IO";
            this.nToolStripMenuItemDIO.Click += new System.EventHandler(this.nToolStripMenuItemIO_Click_1);
            // 
            // nToolStripMenuItem_maps_viewer
            // 
            this.nToolStripMenuItem_maps_viewer.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItem_maps_viewer.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItem_maps_viewer.BorderAngle = 110F;
            this.nToolStripMenuItem_maps_viewer.Name = "nToolStripMenuItem_maps_viewer";
            this.nToolStripMenuItem_maps_viewer.OffAngle = 110F;
            this.nToolStripMenuItem_maps_viewer.OffAngleFont = 90F;
            this.nToolStripMenuItem_maps_viewer.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItem_maps_viewer.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_maps_viewer.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItem_maps_viewer.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItem_maps_viewer.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_maps_viewer.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItem_maps_viewer.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_maps_viewer.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nToolStripMenuItem_maps_viewer.OnAngle = 110F;
            this.nToolStripMenuItem_maps_viewer.OnAngleFont = 90F;
            this.nToolStripMenuItem_maps_viewer.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_maps_viewer.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_maps_viewer.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.nToolStripMenuItem_maps_viewer.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1888 = new global::System.Drawing.StringFormat();
            StringFormat1888.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1888.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1888.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1888.Trimming = global::System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItem_maps_viewer.SF = StringFormat1888;
            this.nToolStripMenuItem_maps_viewer.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItem_maps_viewer.StaryImagePositionX = 5;
            this.nToolStripMenuItem_maps_viewer.StaryShutCatPositionX = 120;
            this.nToolStripMenuItem_maps_viewer.StaryTextPositionX = 25;
            this.nToolStripMenuItem_maps_viewer.Text = "Map Viewer";
            this.nToolStripMenuItem_maps_viewer.TextOff = "Map Viewer";
            this.nToolStripMenuItem_maps_viewer.TextOn = "Map Viewer";
            this.nToolStripMenuItem_maps_viewer.Click += new System.EventHandler(this.nToolStripMenuItem_maps_viewer_Click);
            // 
            // nToolStripMenuItem1
            // 
            this.nToolStripMenuItem1.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItem1.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItem1.BorderAngle = 110F;
            this.nToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addressIPToolStripMenuItem,
            this.menuItemUserManager,
            this.menuItemCameraList,
            this.menuItemClients,
            this.menuItemVideoD3D,
            this.menuItemVideo,
            this.menuItemEventsConfirmation,
            this.menuItemAccessRigths});
            this.nToolStripMenuItem1.Name = "nToolStripMenuItem1";
            this.nToolStripMenuItem1.OffAngle = 110F;
            this.nToolStripMenuItem1.OffAngleFont = 90F;
            this.nToolStripMenuItem1.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItem1.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem1.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItem1.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItem1.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem1.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItem1.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem1.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nToolStripMenuItem1.OnAngle = 110F;
            this.nToolStripMenuItem1.OnAngleFont = 90F;
            this.nToolStripMenuItem1.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem1.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem1.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.nToolStripMenuItem1.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1890 = new global::System.Drawing.StringFormat();
            StringFormat1890.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1890.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1890.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1890.Trimming = global::System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItem1.SF = StringFormat1890;
            this.nToolStripMenuItem1.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItem1.StaryImagePositionX = 5;
            this.nToolStripMenuItem1.StaryShutCatPositionX = 120;
            this.nToolStripMenuItem1.StaryTextPositionX = 25;
            this.nToolStripMenuItem1.TextOff = "";
            this.nToolStripMenuItem1.TextOn = "";
            this.nToolStripMenuItem1.Visible = false;
            // 
            // addressIPToolStripMenuItem
            // 
            this.addressIPToolStripMenuItem.Border1 = System.Drawing.Color.Black;
            this.addressIPToolStripMenuItem.Border2 = System.Drawing.Color.White;
            this.addressIPToolStripMenuItem.BorderAngle = 110F;
            this.addressIPToolStripMenuItem.Name = "addressIPToolStripMenuItem";
            this.addressIPToolStripMenuItem.OffAngle = 110F;
            this.addressIPToolStripMenuItem.OffAngleFont = 90F;
            this.addressIPToolStripMenuItem.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.addressIPToolStripMenuItem.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.addressIPToolStripMenuItem.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.addressIPToolStripMenuItem.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.addressIPToolStripMenuItem.OffFirstColor = System.Drawing.Color.Black;
            this.addressIPToolStripMenuItem.OffFirstColorFont = System.Drawing.Color.Gray;
            this.addressIPToolStripMenuItem.OffSecondColor = System.Drawing.Color.Black;
            this.addressIPToolStripMenuItem.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.addressIPToolStripMenuItem.OnAngle = 110F;
            this.addressIPToolStripMenuItem.OnAngleFont = 90F;
            this.addressIPToolStripMenuItem.OnFirstColor = System.Drawing.Color.Black;
            this.addressIPToolStripMenuItem.OnFirstColorFont = System.Drawing.Color.White;
            this.addressIPToolStripMenuItem.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.addressIPToolStripMenuItem.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1814 = new global::System.Drawing.StringFormat();
            StringFormat1814.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1814.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1814.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1814.Trimming = global::System.Drawing.StringTrimming.Character;
            this.addressIPToolStripMenuItem.SF = StringFormat1814;
            this.addressIPToolStripMenuItem.Size = new System.Drawing.Size(67, 22);
            this.addressIPToolStripMenuItem.StaryImagePositionX = 5;
            this.addressIPToolStripMenuItem.StaryShutCatPositionX = 120;
            this.addressIPToolStripMenuItem.StaryTextPositionX = 25;
            this.addressIPToolStripMenuItem.TextOff = "";
            this.addressIPToolStripMenuItem.TextOn = "";
            // 
            // menuItemUserManager
            // 
            this.menuItemUserManager.Border1 = System.Drawing.Color.Black;
            this.menuItemUserManager.Border2 = System.Drawing.Color.White;
            this.menuItemUserManager.BorderAngle = 110F;
            this.menuItemUserManager.Name = "menuItemUserManager";
            this.menuItemUserManager.OffAngle = 110F;
            this.menuItemUserManager.OffAngleFont = 90F;
            this.menuItemUserManager.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemUserManager.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemUserManager.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemUserManager.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemUserManager.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemUserManager.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemUserManager.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemUserManager.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemUserManager.OnAngle = 110F;
            this.menuItemUserManager.OnAngleFont = 90F;
            this.menuItemUserManager.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemUserManager.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemUserManager.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemUserManager.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1816 = new global::System.Drawing.StringFormat();
            StringFormat1816.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1816.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1816.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1816.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemUserManager.SF = StringFormat1816;
            this.menuItemUserManager.Size = new System.Drawing.Size(67, 22);
            this.menuItemUserManager.StaryImagePositionX = 5;
            this.menuItemUserManager.StaryShutCatPositionX = 120;
            this.menuItemUserManager.StaryTextPositionX = 25;
            this.menuItemUserManager.TextOff = "";
            this.menuItemUserManager.TextOn = "";
            // 
            // menuItemCameraList
            // 
            this.menuItemCameraList.Border1 = System.Drawing.Color.Black;
            this.menuItemCameraList.Border2 = System.Drawing.Color.White;
            this.menuItemCameraList.BorderAngle = 110F;
            this.menuItemCameraList.Name = "menuItemCameraList";
            this.menuItemCameraList.OffAngle = 110F;
            this.menuItemCameraList.OffAngleFont = 90F;
            this.menuItemCameraList.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemCameraList.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemCameraList.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemCameraList.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemCameraList.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemCameraList.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemCameraList.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemCameraList.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemCameraList.OnAngle = 110F;
            this.menuItemCameraList.OnAngleFont = 90F;
            this.menuItemCameraList.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemCameraList.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemCameraList.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemCameraList.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1818 = new global::System.Drawing.StringFormat();
            StringFormat1818.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1818.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1818.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1818.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemCameraList.SF = StringFormat1818;
            this.menuItemCameraList.Size = new System.Drawing.Size(67, 22);
            this.menuItemCameraList.StaryImagePositionX = 5;
            this.menuItemCameraList.StaryShutCatPositionX = 120;
            this.menuItemCameraList.StaryTextPositionX = 25;
            this.menuItemCameraList.TextOff = "";
            this.menuItemCameraList.TextOn = "";
            // 
            // menuItemClients
            // 
            this.menuItemClients.Border1 = System.Drawing.Color.Black;
            this.menuItemClients.Border2 = System.Drawing.Color.White;
            this.menuItemClients.BorderAngle = 110F;
            this.menuItemClients.Name = "menuItemClients";
            this.menuItemClients.OffAngle = 110F;
            this.menuItemClients.OffAngleFont = 90F;
            this.menuItemClients.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemClients.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemClients.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemClients.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemClients.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemClients.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemClients.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemClients.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemClients.OnAngle = 110F;
            this.menuItemClients.OnAngleFont = 90F;
            this.menuItemClients.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemClients.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemClients.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemClients.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1820 = new global::System.Drawing.StringFormat();
            StringFormat1820.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1820.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1820.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1820.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemClients.SF = StringFormat1820;
            this.menuItemClients.Size = new System.Drawing.Size(67, 22);
            this.menuItemClients.StaryImagePositionX = 5;
            this.menuItemClients.StaryShutCatPositionX = 120;
            this.menuItemClients.StaryTextPositionX = 25;
            this.menuItemClients.TextOff = "";
            this.menuItemClients.TextOn = "";
            // 
            // menuItemVideoD3D
            // 
            this.menuItemVideoD3D.Border1 = System.Drawing.Color.Black;
            this.menuItemVideoD3D.Border2 = System.Drawing.Color.White;
            this.menuItemVideoD3D.BorderAngle = 110F;
            this.menuItemVideoD3D.Name = "menuItemVideoD3D";
            this.menuItemVideoD3D.OffAngle = 110F;
            this.menuItemVideoD3D.OffAngleFont = 90F;
            this.menuItemVideoD3D.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemVideoD3D.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemVideoD3D.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemVideoD3D.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemVideoD3D.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemVideoD3D.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemVideoD3D.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemVideoD3D.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemVideoD3D.OnAngle = 110F;
            this.menuItemVideoD3D.OnAngleFont = 90F;
            this.menuItemVideoD3D.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemVideoD3D.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemVideoD3D.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemVideoD3D.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1824 = new global::System.Drawing.StringFormat();
            StringFormat1824.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1824.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1824.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1824.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemVideoD3D.SF = StringFormat1824;
            this.menuItemVideoD3D.Size = new System.Drawing.Size(67, 22);
            this.menuItemVideoD3D.StaryImagePositionX = 5;
            this.menuItemVideoD3D.StaryShutCatPositionX = 120;
            this.menuItemVideoD3D.StaryTextPositionX = 25;
            this.menuItemVideoD3D.TextOff = "";
            this.menuItemVideoD3D.TextOn = "";
            // 
            // menuItemVideo
            // 
            this.menuItemVideo.Border1 = System.Drawing.Color.Black;
            this.menuItemVideo.Border2 = System.Drawing.Color.White;
            this.menuItemVideo.BorderAngle = 110F;
            this.menuItemVideo.Name = "menuItemVideo";
            this.menuItemVideo.OffAngle = 110F;
            this.menuItemVideo.OffAngleFont = 90F;
            this.menuItemVideo.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemVideo.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemVideo.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemVideo.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemVideo.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemVideo.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemVideo.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemVideo.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemVideo.OnAngle = 110F;
            this.menuItemVideo.OnAngleFont = 90F;
            this.menuItemVideo.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemVideo.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemVideo.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemVideo.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1826 = new global::System.Drawing.StringFormat();
            StringFormat1826.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1826.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1826.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1826.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemVideo.SF = StringFormat1826;
            this.menuItemVideo.Size = new System.Drawing.Size(67, 22);
            this.menuItemVideo.StaryImagePositionX = 5;
            this.menuItemVideo.StaryShutCatPositionX = 120;
            this.menuItemVideo.StaryTextPositionX = 25;
            this.menuItemVideo.TextOff = "";
            this.menuItemVideo.TextOn = "";
            // 
            // menuItemEventsConfirmation
            // 
            this.menuItemEventsConfirmation.Border1 = System.Drawing.Color.Black;
            this.menuItemEventsConfirmation.Border2 = System.Drawing.Color.White;
            this.menuItemEventsConfirmation.BorderAngle = 110F;
            this.menuItemEventsConfirmation.Name = "menuItemEventsConfirmation";
            this.menuItemEventsConfirmation.OffAngle = 110F;
            this.menuItemEventsConfirmation.OffAngleFont = 90F;
            this.menuItemEventsConfirmation.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemEventsConfirmation.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemEventsConfirmation.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemEventsConfirmation.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemEventsConfirmation.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemEventsConfirmation.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemEventsConfirmation.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemEventsConfirmation.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemEventsConfirmation.OnAngle = 110F;
            this.menuItemEventsConfirmation.OnAngleFont = 90F;
            this.menuItemEventsConfirmation.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemEventsConfirmation.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemEventsConfirmation.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemEventsConfirmation.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1828 = new global::System.Drawing.StringFormat();
            StringFormat1828.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1828.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1828.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1828.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemEventsConfirmation.SF = StringFormat1828;
            this.menuItemEventsConfirmation.Size = new System.Drawing.Size(67, 22);
            this.menuItemEventsConfirmation.StaryImagePositionX = 5;
            this.menuItemEventsConfirmation.StaryShutCatPositionX = 120;
            this.menuItemEventsConfirmation.StaryTextPositionX = 25;
            this.menuItemEventsConfirmation.TextOff = "";
            this.menuItemEventsConfirmation.TextOn = "";
            // 
            // menuItemAccessRigths
            // 
            this.menuItemAccessRigths.Border1 = System.Drawing.Color.Black;
            this.menuItemAccessRigths.Border2 = System.Drawing.Color.White;
            this.menuItemAccessRigths.BorderAngle = 110F;
            this.menuItemAccessRigths.Name = "menuItemAccessRigths";
            this.menuItemAccessRigths.OffAngle = 110F;
            this.menuItemAccessRigths.OffAngleFont = 90F;
            this.menuItemAccessRigths.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemAccessRigths.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemAccessRigths.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemAccessRigths.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemAccessRigths.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemAccessRigths.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemAccessRigths.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemAccessRigths.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemAccessRigths.OnAngle = 110F;
            this.menuItemAccessRigths.OnAngleFont = 90F;
            this.menuItemAccessRigths.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemAccessRigths.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemAccessRigths.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemAccessRigths.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1830 = new global::System.Drawing.StringFormat();
            StringFormat1830.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1830.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1830.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1830.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemAccessRigths.SF = StringFormat1830;
            this.menuItemAccessRigths.Size = new System.Drawing.Size(67, 22);
            this.menuItemAccessRigths.StaryImagePositionX = 5;
            this.menuItemAccessRigths.StaryShutCatPositionX = 120;
            this.menuItemAccessRigths.StaryTextPositionX = 25;
            this.menuItemAccessRigths.TextOff = "";
            this.menuItemAccessRigths.TextOn = "";
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(188, 30);
            this.testToolStripMenuItem.Text = "TEST";
            this.testToolStripMenuItem.Visible = false;
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // nToolStripMenuItem_form_pos_control
            // 
            this.nToolStripMenuItem_form_pos_control.Name = "nToolStripMenuItem_form_pos_control";
            this.nToolStripMenuItem_form_pos_control.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItem_form_pos_control.Text = "POS";
            this.nToolStripMenuItem_form_pos_control.Click += new System.EventHandler(this.nToolStripMenuItem_form_pos_control_Click);
            // 
            // recordingsInfoToolStripMenuItem
            // 
            this.recordingsInfoToolStripMenuItem.Name = "recordingsInfoToolStripMenuItem";
            this.recordingsInfoToolStripMenuItem.Size = new System.Drawing.Size(188, 30);
            this.recordingsInfoToolStripMenuItem.Text = "RecordingsInfo";
            this.recordingsInfoToolStripMenuItem.Click += new System.EventHandler(this.recordingsInfoToolStripMenuItem_Click);
            // 
            // menuItemTools
            // 
            this.menuItemTools.Border1 = System.Drawing.Color.Black;
            this.menuItemTools.Border2 = System.Drawing.Color.White;
            this.menuItemTools.BorderAngle = 110F;
            this.menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDockingMdi,
            this.menuItemDockingSdi,
            this.menuItemDockingWindow,
            this.menuItemShowDocumentIcon,
            this.menuItemSystemMdi,
            this.menuItem5,
            this.nToolStripMenuItem_AviBackup,
            this.recordsExportToolStripMenuItem,
            this.nToolStripMenuItem_ExportToAvi,
            this.exportToDatToolStripMenuItem,
            this.nToolStripMenuItem_checkSystem,
            this.nToolStripMenuItem_WaterMark,
            this.nToolStripMenuItem_saveConfiguration,
            this.nToolStripDiag,
            this.nToolStripMenuItem_maps_editor,
            this.configurationBackupToolStripMenuItem,
            this.nToolStripMenuItem_Editros,
            this.wizardToolStripMenuItem,
            this.screenshotsViewerToolStripMenuItem});
            this.menuItemTools.MergeIndex = 2;
            this.menuItemTools.Name = "menuItemTools";
            this.menuItemTools.OffAngle = 110F;
            this.menuItemTools.OffAngleFont = 90F;
            this.menuItemTools.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemTools.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemTools.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemTools.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemTools.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemTools.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemTools.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemTools.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemTools.OnAngle = 110F;
            this.menuItemTools.OnAngleFont = 90F;
            this.menuItemTools.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemTools.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemTools.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemTools.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1832 = new global::System.Drawing.StringFormat();
            StringFormat1832.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1832.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1832.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1832.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemTools.SF = StringFormat1832;
            this.menuItemTools.ShowShortcutKeys = false;
            this.menuItemTools.Size = new System.Drawing.Size(42, 25);
            this.menuItemTools.StaryImagePositionX = 5;
            this.menuItemTools.StaryShutCatPositionX = 120;
            this.menuItemTools.StaryTextPositionX = 5;
            this.menuItemTools.Text = "Tool";
            this.menuItemTools.TextOff = "Tool";
            this.menuItemTools.TextOn = "Tool";
            // 
            // menuItemDockingMdi
            // 
            this.menuItemDockingMdi.Border1 = System.Drawing.Color.Black;
            this.menuItemDockingMdi.Border2 = System.Drawing.Color.White;
            this.menuItemDockingMdi.BorderAngle = 110F;
            this.menuItemDockingMdi.Checked = true;
            this.menuItemDockingMdi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemDockingMdi.Name = "menuItemDockingMdi";
            this.menuItemDockingMdi.OffAngle = 110F;
            this.menuItemDockingMdi.OffAngleFont = 90F;
            this.menuItemDockingMdi.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemDockingMdi.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemDockingMdi.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemDockingMdi.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemDockingMdi.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemDockingMdi.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemDockingMdi.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemDockingMdi.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemDockingMdi.OnAngle = 110F;
            this.menuItemDockingMdi.OnAngleFont = 90F;
            this.menuItemDockingMdi.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemDockingMdi.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemDockingMdi.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.menuItemDockingMdi.OnSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            global::System.Drawing.StringFormat StringFormat1836 = new global::System.Drawing.StringFormat();
            StringFormat1836.Alignment = global::System.Drawing.StringAlignment.Far;
            StringFormat1836.HotkeyPrefix = global::System.Drawing.Text.HotkeyPrefix.None;
            StringFormat1836.LineAlignment = global::System.Drawing.StringAlignment.Center;
            StringFormat1836.Trimming = global::System.Drawing.StringTrimming.Character;
            this.menuItemDockingMdi.SF = StringFormat1836;
            this.menuItemDockingMdi.Size = new System.Drawing.Size(190, 22);
            this.menuItemDockingMdi.StaryImagePositionX = 5;
            this.menuItemDockingMdi.StaryShutCatPositionX = 120;
            this.menuItemDockingMdi.StaryTextPositionX = 25;
            this.menuItemDockingMdi.Text = "Mdi";
            this.menuItemDockingMdi.TextOff = "Mdi";
            this.menuItemDockingMdi.TextOn = "Mdi";
            this.menuItemDockingMdi.Visible = false;
            this.menuItemDockingMdi.Click += new System.EventHandler(this.SetDocumentStyle);
            // 
            // menuItemDockingSdi
            // 
            this.menuItemDockingSdi.Border1 = System.Drawing.Color.Black;
            this.menuItemDockingSdi.Border2 = System.Drawing.Color.White;
            this.menuItemDockingSdi.BorderAngle = 110F;
            this.menuItemDockingSdi.Name = "menuItemDockingSdi";
            this.menuItemDockingSdi.OffAngle = 110F;
            this.menuItemDockingSdi.OffAngleFont = 90F;
            this.menuItemDockingSdi.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemDockingSdi.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemDockingSdi.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemDockingSdi.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemDockingSdi.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemDockingSdi.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemDockingSdi.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemDockingSdi.OffSecondColorFont = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.menuItemDockingSdi.OnAngle = 110F;
            this.menuItemDockingSdi.OnAngleFont = 90F;
            this.menuItemDockingSdi.OnFirstColor = System.Drawing.Color.Black;
        }
    }
}
