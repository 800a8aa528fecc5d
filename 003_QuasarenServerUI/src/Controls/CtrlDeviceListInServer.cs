/*
 * A server-side device list that extends CtrlDeviceList. It adds a "Device" submenu for adding and
 * removing devices and saves the tree-grid column layout to a config file. To add a device, the
 * menu opens CtrlAddDeviceIP in a modal FormControlDisplay. Its ApplyChanges event queues
 * AddDevice on the thread pool, which builds the device through NveCreator, SRtspDev or
 * HuntCreator and adds it to Root.RootObj.Devices. To remove devices, each selected device row is
 * queued to RemoveDevice, which drops the device from the root collection and marshals removal of
 * the grid node to the UI thread. Column widths are saved only after the Load event, so changes
 * made while the constructor restores the layout are not written back.
 */
using Quasaren.Common;
using Quasaren.Common.Base;
using Quasaren.Common.CtrlsProperty;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices.IP;
using Quasaren.Common.Static;
using Quasaren.Devices;
using Quasaren.Devices.CommonBase;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.Devices.Hunt.HuntIP;
using Quasaren.Devices.Nve;
using Quasaren.Forms;
using Quasaren.Forms.Controls;
using Quasaren.Forms.NBase_GUI;
using CalsavexPalette = Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls.Menu;
using Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid;
using Quasaren.Globalizator;
using Quasaren.Root;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Quasaren.ServerUI.Controls
{
  public class CtrlDeviceListInServer : CtrlDeviceList
    {
        /// <summary>
        /// File name joined to ConfigDirectoryPath() by both SaveTreeGridView and LoadTreeGridView.
        /// </summary>
        private const string TreeDeviceColumnFileName = "TreeDeviceListInserver.nconfig";
        /// <summary>
        /// Stays false until the Load event fires, and gates saving in
        /// treeGridView1_ColumnWidthChanged.
        /// </summary>
        private bool isLoad = false;
        /// <summary>
        /// Dialog created by AddNewDeviceIP. adrCtrl_ApplyChanges ignores events while this is
        /// still null.
        /// </summary>
        private FormControlDisplay frm;

        public static string ConfigDirectoryPath()
        {
            return Quasaren.Common.Static.Paths.ConfigurationDirectory;
        }

        public void SaveTreeGridView()
        {
            // The parts are joined with a backslash, giving "<config
            // dir>\TreeDeviceListInserver.nconfig".
            var path = ConfigDirectoryPath() + "\\" + CtrlDeviceListInServer.TreeDeviceColumnFileName;
            this.treeGridView1.SaveColumnsConfigure(path);
        }

        public void LoadTreeGridView()
        {
            var path = ConfigDirectoryPath() + "\\" + CtrlDeviceListInServer.TreeDeviceColumnFileName;
            this.treeGridView1.LoadColumnsConfigure(path);
        }

        #region text properties
        /// <summary>
        /// LoadText copies these defaults onto the menu items after Globalizator.TranslateStrings
        /// has been run on this control.
        /// </summary>
        private string text_nToolStripMenuItemAddDevice = "Add";
        private string text_nToolStripMenuItemRemoveDevice = "Remove";

        private string text_menuItemDviceManage = "Device";
        #endregion
        /// <summary>
        /// Empty at construction. The constructor fills it with the items of
        /// nContextMenuDeviceManage and appends it to cMenu after a separator.
        /// </summary>
        private NToolStripMenuItem menuDevice = new NToolStripMenuItem("Device", (Image)null);

        /// <summary>
        /// Set by treeGridView1_RowEnter only when the entered row is a camera node holding a
        /// CameraChannel. Entering any other row leaves the previous value.
        /// </summary>
        private Quasaren.Devices.CameraChannel selectCameraChanel = null;

        public CtrlDeviceListInServer()
        {
            this.isLoad = false;
            // Translation runs before InitializeComponent and LoadText, so the text fields hold
            // their final values when LoadText applies them.
            Globalizator.Globalizator.TranslateStrings(this, string.Empty);
            InitializeComponent();
            this.nToolStripMenuItemAddDevice.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            this.nToolStripMenuItemAddDevice.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            this.nToolStripMenuItemRemoveDevice.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            this.nToolStripMenuItemRemoveDevice.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            LoadText();

            // Count is captured first because each Add moves Items[0] out of
            // nContextMenuDeviceManage into the submenu, so the source shrinks. With two items,
            // the first pass moves "Add" and the second moves "Remove".
            int count = this.nContextMenuDeviceManage.Items.Count;
            for (int i = 0; i < count; i++)
            {
                this.menuDevice.DropDownItems.Add(this.nContextMenuDeviceManage.Items[0]);
            }
            this.cMenu.Items.Add(nToolStripSeparator1);
            this.cMenu.Items.Add(this.menuDevice);
            this.ColWatcherCount.Visible = false;
            ColOwner.Visible = false;
            // Runs while isLoad is still false, so column changes caused by applying the saved
            // layout do not trigger a save.
            LoadTreeGridView();
            // Refreshes each column menu item after the saved layout is loaded, so its check state
            // reflects the restored columns.
            foreach (NToolStripMenuItemGridColumn menu in this.contextMenuColumns.Items)
            {
                menu.UpdateChecked();
            }
        }

        private void LoadText()
        {
            this.nToolStripMenuItemAddDevice.Text = this.text_nToolStripMenuItemAddDevice; 
            this.nToolStripMenuItemRemoveDevice.Text = this.text_nToolStripMenuItemRemoveDevice;
            this.menuDevice.Text = this.text_menuItemDviceManage;
        }

        private void treeGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Rows that are not camera nodes yield null and are ignored.
            var node = this.treeGridView1.Rows[e.RowIndex] as TreeGridNodeCamera;
            if (node != null)
            {
                if (node.Camera is CameraChannel)
                    this.selectCameraChanel = (CameraChannel)node.Camera;
            }
        }

        private void nToolStripMenuItemAddDevice_Click(object sender, EventArgs e)
        {
            this.AddNewDeviceIP();
        }

        /// <summary>
        /// Runs on a Task started by adrCtrl_EnterKeyPressed and reads adrToCheck, which that
        /// handler sets just before starting it. The device type is detected by NveCreator, and a
        /// message box is shown on failure.
        /// </summary>
        private void TryAddNewDevice()
        {
            ReturnCode ret;

            IPAddress adrIp = new IPAddress(adrToCheck.ToLong());

                NveCreator nveCreator = new NveCreator();
                var device = nveCreator.CreateDevice(this.adrToCheck);
                if (device != null)
                {
                    Root.RootObj.Devices.Add(device);
                    ret = (ReturnCode)ReturnCode.Ok;
                }
                else
                    ret = (ReturnCode)ReturnCode.DeviceNotResponding;
                // Only the creator is disposed. A created device has already been handed to
                // Root.RootObj.Devices.
                nveCreator.Dispose();

            switch (ret)
            {
                case (ReturnCode)Quasaren.Common.Enums.ReturnCode.DeviceNotResponding:
                    Messager.MsgShow(null, "Device not responding");
                    return;
                case (ReturnCode)Quasaren.Common.Enums.ReturnCode.ETimeOut:
                    Messager.MsgShow(null, "Ping timeout on " + adrToCheck.ToString());
                    return;
            }
        }

        /// <summary>
        /// Thread-pool callback. prm is the object[] built in adrCtrl_ApplyChanges, and element 0
        /// is the DeviceInfoForFactory from the dialog.
        /// </summary>
        private void AddDevice(Object prm)
        {
            IDeviceIP device = null;
            ReturnCode ret = (ReturnCode)ReturnCode.Ok;
            var deviceinfo = (DeviceInfoForFactory)((object[])prm)[0];
            // In manual mode the factory is chosen by TypeOfDevice. A type not listed below leaves
            // device null and ends in "Device not responding".
            if (deviceinfo.IsManual)
            {
                switch (deviceinfo.TypeOfDevice)
                {
                    case DeviceType.DeviceIpNVE:
                    case DeviceType.DeviceIPDirext:
                    case DeviceType.DeviceIPOnvif:
                    case DeviceType.DeviceIPAutodetect:
                        device = NveCreator.CreateDevice(deviceinfo.Address, deviceinfo.TypeOfDevice);
                        break;
                    case DeviceType.RtspDevice:
                        device = new SRtspDev();
                        // The device is given a clone of the address rather than the instance held
                        // by deviceinfo.
                        device.Address = deviceinfo.Address.Clone();
                        break;
                    case DeviceType.SKDRev1:
                    case DeviceType.SKDRev2:
                    case DeviceType.KDRev1:
                        device = HuntCreator.CreateDevice(deviceinfo.Address, deviceinfo.TypeOfDevice);
                        break;
                }
            }
            else
            {
                // Outside manual mode, the instance CreateDevice overload detects the device at
                // the address.
                NveCreator nveCreator = new NveCreator();
                device = nveCreator.CreateDevice(deviceinfo.Address);
                nveCreator.Dispose();
            }

            if (device != null)
            {
                Root.RootObj.Devices.Add(device);
                // Short-circuit order: Connect is never called for manual devices. Cameras start
                // only when an autodetected device connects with Ok and IsRunChannels is set. If
                // connecting fails, the device stays in the collection.
                if (deviceinfo.IsManual == false && device.Connect() == ReturnCode.Ok && deviceinfo.IsRunChannels)
                    device.RunAllCameras();
                ret = (ReturnCode)ReturnCode.Ok;
            }
            else
                ret = (ReturnCode)ReturnCode.DeviceNotResponding;
            switch (ret)
            {
                case (ReturnCode)Quasaren.Common.Enums.ReturnCode.DeviceNotResponding:
                    Messager.MsgShow(null, "Device not responding");
                    return;
                case (ReturnCode)Quasaren.Common.Enums.ReturnCode.ETimeOut:
                    Messager.MsgShow(null, "Ping timeout on " + adrToCheck.ToString());
                    return;
            }
        }

        /// <summary>
        /// Returns Ok whatever the user does in the dialog. Device creation runs later on the
        /// thread pool and may still be in progress when this returns.
        /// </summary>
        public ReturnCode AddNewDeviceIP()
        {
            CtrlAddDeviceIP host = new CtrlAddDeviceIP();

            // Subscribed before ShowDialog so that Apply inside the modal dialog reaches
            // adrCtrl_ApplyChanges.
            host.ApplyChanges += adrCtrl_ApplyChanges;
            frm = new FormControlDisplay(host);
            frm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog(this);
            return (ReturnCode)ReturnCode.Ok;
        }

        public ReturnCode AddNewDevicePCI(DeviceType dt)
        {
            return (ReturnCode)ReturnCode.Error;
        }

        /// <summary>
        /// When OpenNewChannels returns null, the device is still added, with no file channels. The
        /// result depends only on whether Devices.Add returns true.
        /// </summary>
        public ReturnCode AddNewDeviceFileReader()
        {
            FilePlayerDevice dev = new SFilePlayerDevice();
            var chls = dev.OpenNewChannels();
            if (chls != null)
            {
                foreach (var ch in chls)
                    dev.AddFileChannel(ch);
            }


            if (Root.RootObj.Devices.Add(dev))
                return (ReturnCode)ReturnCode.Ok;
            return (ReturnCode)ReturnCode.Error;
        }
        private void adrCtrl_ApplyChanges(object sender, DeviceInfoForFactoryEventArgs e)
        {
            if (this.frm == null) return;

            if (sender is CtrlAddDeviceIP)
            {
                // Queued so that creating and connecting the device does not block the UI thread.
                // e.Diff is wrapped in object[] to match how AddDevice unpacks its argument.
                ThreadPool.QueueUserWorkItem(AddDevice, new object[] { e.Diff });
            }
        }

        private void adrCtrl_EscapeKeyPressed(object sender, KeyEventArgs e)
        {
            // Closes the hosting FormControlDisplay when Escape is pressed in an address control.
            var adrCtrl = (AddressIPBaseControl)sender;
            var f = adrCtrl.ParentForm as FormControlDisplay;
            if (f != null)
                f.Close();
        }
        /// <summary>
        /// Shared between adrCtrl_EnterKeyPressed and TryAddNewDevice. It must be set before the
        /// Task starts.
        /// </summary>
        private AddressIP adrToCheck;
        private void adrCtrl_EnterKeyPressed(object sender, KeyEventArgs e)
        {
            var ret = (ReturnCode)ReturnCode.Ok;
            var adrCtrl = (AddressIPBaseControl)sender;
            var f = adrCtrl.ParentForm as FormControlDisplay;
            if (adrCtrl != null)
            {
                // ApplyChanges is called before AddrIP is read so the address reflects the edited
                // text.
                adrCtrl.ApplyChanges();
                this.adrToCheck = adrCtrl.AddrIP;
                var worker = Task.Run(() => TryAddNewDevice());
                }
            else
                ret = (ReturnCode)ReturnCode.Invalid;
            if ((ReturnCode)ret == (ReturnCode)ReturnCode.Invalid)
            {
                Messager.MsgShow("Invalid operation");
            }
            // The form closes right after the Task starts, without waiting for the device to be
            // added.
            if (f != null)
                f.Close();
        }

        /// <summary>
        /// toRemove holds the number of queued removals. removedCnt is incremented once per
        /// RemoveDevice call, even when its node is null.
        /// </summary>
        private int removedCnt;
        private int toRemove = 0;
        public void RemoveSelectedDevices()
        {
            this.removedCnt = 0;
            this.toRemove = 0;
            List<TreeGridNodeDev> removeDevices = new List<TreeGridNodeDev>();
            // Only TreeGridNodeDev rows are collected. Selecting two device rows and one camera
            // row queues two removals, and toRemove becomes 2.
            foreach (var row in this.treeGridView1.SelectedRows)
            {
                if (row is TreeGridNodeDev)
                {
                    TreeGridNodeDev node = (TreeGridNodeDev)row;
                    removeDevices.Add(node);
                }             
            }
            this.toRemove = removeDevices.Count;
            foreach (var rd in removeDevices)
            {
                ThreadPool.QueueUserWorkItem(RemoveDevice, new object[] { rd });
            }
        
        }

        /// <summary>
        /// Consumes the list from the front, removing each device from the root collection and then
        /// its node, until the list is empty.
        /// </summary>
        private void RemoveDevices(object arg)
        {
            var nodes = ((object[])arg)[0] as List<TreeGridNodeDeviceIP>;
            if (nodes != null)
            {
                while (nodes.Count > 0)
                {
                    Root.RootObj.Devices.Remove((IDeviceIP)nodes[0].Device);
                    // Invoke blocks the worker until the UI thread has removed the node, because
                    // the grid may only be changed on its own thread.
                    if (this.treeGridView1.InvokeRequired)
                        this.treeGridView1.Invoke(new DelegateRemoveDeviceNode(RemoveDeviceNode), nodes[0]);
                    else
                        RemoveDeviceNode(nodes[0]);
                    nodes.RemoveAt(0);

                }
            }
        }

        private void RemoveDevice(object arg)
        {
            var node = ((object[])arg)[0] as TreeGridNodeDev;
            if (node != null)
            {
                // The device leaves Root.RootObj.Devices before its node is removed from the grid.
                Root.RootObj.Devices.Remove(node.Device);
                if (this.treeGridView1.InvokeRequired)
                    this.treeGridView1.Invoke(new DelegateRemoveDeviceNode(RemoveDeviceNode), node);
                else
                    RemoveDeviceNode(node);
            }
            ++this.removedCnt;
        }

        /// <summary>
        /// Runs on the UI thread. The node is detached from the grid before it is disposed.
        /// </summary>
        private void RemoveDeviceNode(TreeGridNodeDev node)
        {
            this.treeGridView1.Nodes.Remove(node);
            node.Dispose();
        }

        private void nToolStripMenuItemRemoveDevice_Click(object sender, EventArgs e)
        {
            RemoveSelectedDevices();
        }

        private void treeGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Saves on every width change once the control has loaded, so dragging a column writes
            // the file repeatedly.
            if (isLoad)
                this.SaveTreeGridView();
        }

        private void CtrlDeviceListInServer_Load(object sender, EventArgs e)
        {
            this.isLoad = true;
        }

        /// <summary>
        /// Signature used to marshal RemoveDeviceNode through treeGridView1.Invoke.
        /// </summary>
        private delegate void DelegateRemoveDeviceNode(TreeGridNodeDev node);

        private IContainer components = null;
        private NToolStripSeparator nToolStripSeparator1;
        private NContextMenu nContextMenuDeviceManage;
        private NToolStripMenuItem nToolStripMenuItemAddDevice;
        private NToolStripMenuItem nToolStripMenuItemRemoveDevice;

        /// <summary>
        /// Devices is cleared only when disposing and components exists, before the components are
        /// disposed and before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.Devices = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires ColumnWidthChanged, RowEnter, both menu Click handlers and
        /// Load, and places the Add and Remove items in nContextMenuDeviceManage, which the
        /// constructor later empties into menuDevice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            StringFormat stringFormat1 = new StringFormat();
            StringFormat stringFormat2 = new StringFormat();
            this.nToolStripSeparator1 = new NToolStripSeparator();
            this.nContextMenuDeviceManage = new NContextMenu(this.components);
            this.nToolStripMenuItemAddDevice = new NToolStripMenuItem();
            this.nToolStripMenuItemRemoveDevice = new NToolStripMenuItem();
            ((ISupportInitialize)(this.dt)).BeginInit();
            ((ISupportInitialize)(this.treeGridView1)).BeginInit();
            this.nContextMenuDeviceManage.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeGridView1
            // 
            this.treeGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.treeGridView1.ShowFormHint = true;
            this.treeGridView1.Size = new Size(498, 333);
            this.treeGridView1.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.treeGridView1_ColumnWidthChanged);
            this.treeGridView1.RowEnter += new DataGridViewCellEventHandler(this.treeGridView1_RowEnter);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            // 
            // nToolStripSeparator1
            // 
            this.nToolStripSeparator1.BackColor = Color.Black;
            this.nToolStripSeparator1.ForeColor = Color.White;
            this.nToolStripSeparator1.Name = "nToolStripSeparator1";
            this.nToolStripSeparator1.Size = new Size(136, 6);
            // 
            // nContextMenuDeviceManage
            // 
            this.nContextMenuDeviceManage.Items.AddRange(new ToolStripItem[] {
            this.nToolStripMenuItemAddDevice,
            this.nToolStripMenuItemRemoveDevice});
            this.nContextMenuDeviceManage.Name = "nContextMenuDevice";
            this.nContextMenuDeviceManage.Size = new Size(118, 48);
            // 
            // nToolStripMenuItemAddDevice
            // 
            this.nToolStripMenuItemAddDevice.Border1 = Color.Black;
            this.nToolStripMenuItemAddDevice.Border2 = Color.White;
            this.nToolStripMenuItemAddDevice.BorderAngle = 110F;
            this.nToolStripMenuItemAddDevice.Name = "nToolStripMenuItemAddDevice";
            this.nToolStripMenuItemAddDevice.OffAngle = 110F;
            this.nToolStripMenuItemAddDevice.OffAngleFont = 90F;
            this.nToolStripMenuItemAddDevice.OffEnabledFirstColorFont = Color.Black;
            this.nToolStripMenuItemAddDevice.OffEnabledSecondColorFont = Color.White;
            this.nToolStripMenuItemAddDevice.OffEnableFirstColor = Color.DarkGray;
            this.nToolStripMenuItemAddDevice.OffEnableSecondColor = Color.WhiteSmoke;
            this.nToolStripMenuItemAddDevice.OffFirstColor = Color.Black;
            this.nToolStripMenuItemAddDevice.OffFirstColorFont = Color.Gray;
            this.nToolStripMenuItemAddDevice.OffSecondColor = Color.Black;
            this.nToolStripMenuItemAddDevice.OffSecondColorFont = Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItemAddDevice.OnAngle = 110F;
            this.nToolStripMenuItemAddDevice.OnAngleFont = 90F;
            this.nToolStripMenuItemAddDevice.OnFirstColor = Color.Black;
            this.nToolStripMenuItemAddDevice.OnFirstColorFont = Color.White;
            this.nToolStripMenuItemAddDevice.OnSecondColor = Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemAddDevice.OnSecondColorFont = Color.FromArgb(211, 211, 211);
            stringFormat1.Alignment = StringAlignment.Far;
            stringFormat1.HotkeyPrefix = HotkeyPrefix.None;
            stringFormat1.LineAlignment = StringAlignment.Center;
            stringFormat1.Trimming = StringTrimming.Character;
            this.nToolStripMenuItemAddDevice.SF = stringFormat1;
            this.nToolStripMenuItemAddDevice.Size = new Size(117, 22);
            this.nToolStripMenuItemAddDevice.StaryImagePositionX = 5;
            this.nToolStripMenuItemAddDevice.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemAddDevice.StaryTextPositionX = 25;
            this.nToolStripMenuItemAddDevice.Text = "Add";
            this.nToolStripMenuItemAddDevice.TextOff = "Add";
            this.nToolStripMenuItemAddDevice.TextOn = "Add";
            this.nToolStripMenuItemAddDevice.Click += new EventHandler(this.nToolStripMenuItemAddDevice_Click);
            // 
            // nToolStripMenuItemRemoveDevice
            // 
            this.nToolStripMenuItemRemoveDevice.Border1 = Color.Black;
            this.nToolStripMenuItemRemoveDevice.Border2 = Color.White;
            this.nToolStripMenuItemRemoveDevice.BorderAngle = 110F;
            this.nToolStripMenuItemRemoveDevice.Name = "nToolStripMenuItemRemoveDevice";
            this.nToolStripMenuItemRemoveDevice.OffAngle = 110F;
            this.nToolStripMenuItemRemoveDevice.OffAngleFont = 90F;
            this.nToolStripMenuItemRemoveDevice.OffEnabledFirstColorFont = Color.Black;
            this.nToolStripMenuItemRemoveDevice.OffEnabledSecondColorFont = Color.White;
            this.nToolStripMenuItemRemoveDevice.OffEnableFirstColor = Color.DarkGray;
            this.nToolStripMenuItemRemoveDevice.OffEnableSecondColor = Color.WhiteSmoke;
            this.nToolStripMenuItemRemoveDevice.OffFirstColor = Color.Black;
            this.nToolStripMenuItemRemoveDevice.OffFirstColorFont = Color.Gray;
            this.nToolStripMenuItemRemoveDevice.OffSecondColor = Color.Black;
            this.nToolStripMenuItemRemoveDevice.OffSecondColorFont = Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItemRemoveDevice.OnAngle = 110F;
            this.nToolStripMenuItemRemoveDevice.OnAngleFont = 90F;
            this.nToolStripMenuItemRemoveDevice.OnFirstColor = Color.Black;
            this.nToolStripMenuItemRemoveDevice.OnFirstColorFont = Color.White;
            this.nToolStripMenuItemRemoveDevice.OnSecondColor = Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemRemoveDevice.OnSecondColorFont = Color.FromArgb(211, 211, 211);
            stringFormat2.Alignment = StringAlignment.Far;
            stringFormat2.HotkeyPrefix = HotkeyPrefix.None;
            stringFormat2.LineAlignment = StringAlignment.Center;
            stringFormat2.Trimming = StringTrimming.Character;
            this.nToolStripMenuItemRemoveDevice.SF = stringFormat2;
            this.nToolStripMenuItemRemoveDevice.Size = new Size(117, 22);
            this.nToolStripMenuItemRemoveDevice.StaryImagePositionX = 5;
            this.nToolStripMenuItemRemoveDevice.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemRemoveDevice.StaryTextPositionX = 25;
            this.nToolStripMenuItemRemoveDevice.Text = "Remove";
            this.nToolStripMenuItemRemoveDevice.TextOff = "Remove";
            this.nToolStripMenuItemRemoveDevice.TextOn = "Remove";
            this.nToolStripMenuItemRemoveDevice.Click += new EventHandler(this.nToolStripMenuItemRemoveDevice_Click);
            // 
            // CtrlDeviceListInServer
            // 
            this.AutoValidate = AutoValidate.EnablePreventFocusChange;
            this.Name = "CtrlDeviceListInServer";
            this.Size = new Size(498, 333);
            this.Load += new EventHandler(this.CtrlDeviceListInServer_Load);
            this.Controls.SetChildIndex(this.treeGridView1, 0);
            ((ISupportInitialize)(this.dt)).EndInit();
            ((ISupportInitialize)(this.treeGridView1)).EndInit();
            this.nContextMenuDeviceManage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
