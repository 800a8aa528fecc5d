/*
 * Shows a device container's devices in an inherited tree grid and adds a "Device" submenu with
 * Add and Remove entries to the inherited context menu. Assigning Devices rebuilds the nodes on
 * the UI thread. Add opens a modal dialog. When the dialog applies, a thread-pool worker creates
 * the device, registers it with the root object's device list and shows a message on failure.
 * Remove queues one pool work item per selected device row. Each item drops the device from the
 * root list, then removes and disposes its row on the UI thread. Column layout is loaded from a
 * config file at construction and saved on each width change after Load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasaren.Common.CtrlsProperty;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.Devices.IP;
using Quasaren.Common.Base;
using Quasaren.Common.Base.Events.Device;
using Quasaren.Common.Static;
using Quasaren.Devices.CommonBase;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.Devices.Hunt.HuntIP;
using Quasaren.Devices.Nve;
using Quasaren.Forms;
using Quasaren.Forms.Controls;
using Quasaren.Forms.NBase_GUI;
using Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid;
using Quasaren.Forms.NBase_GUI.Controls.Menu;
using CalsavexPalette = Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Globalizator;
using System.Net;
using Quasaren.Root;
using System.Threading.Tasks;
using System.Drawing;
using Quasaren.Common.Interfaces.Devices.Containers;
using Quasaren.Common.Enums;
using Quasaren.Devices;
using Quasaren.Devices.DeviceContainer;
using System.Threading;
using System.IO;

namespace Quasaren.QuasarenPlayer.Controls
{
    public class CtrlDeviceListInServer : CtrlDeviceList
    {
        /// <summary>
        /// File name joined to Paths.ConfigurationDirectory by both SaveTreeGridView and
        /// LoadTreeGridView, so the two always use the same path.
        /// </summary>
        const string TreeDeviceColumnFileName = "TreeDeviceListInserver.nconfig";
        #region properties

        /// <summary>
        /// Set by the Devices setter through an "as" cast, so any other IDevicesContainer
        /// implementation is stored as null and no device nodes are built for it.
        /// </summary>
        protected DevicesContainer devices;
        string text_nToolStripMenuItemAddDevice = "Add";
        string text_nToolStripMenuItemRemoveDevice = "Remove";
        string text_menuItemDviceManage = "Device";

        #endregion properties

        #region controls
        NToolStripSeparator nToolStripSeparator1;

        NContextMenu nContextMenuDeviceManage;
        NToolStripMenuItem nToolStripMenuItemAddDevice;
        NToolStripMenuItem nToolStripMenuItemRemoveDevice;
        /// <summary>
        /// Starts empty; the constructor moves the entries of nContextMenuDeviceManage into it.
        /// </summary>
        NToolStripMenuItem menuDevice = new NToolStripMenuItem("Device", (Image)null);

        private System.ComponentModel.IContainer components = null;

        #endregion controls

        /// <summary>
        /// Stays false until the Load event, so column width changes made earlier, including any
        /// from LoadTreeGridView in the constructor, do not overwrite the saved file.
        /// </summary>
        bool isLoad = false;
        public void SaveTreeGridView()
        {
            string columnConfigFilePath = Path.Combine(Paths.ConfigurationDirectory, TreeDeviceColumnFileName);
            treeGridView1.SaveColumnsConfigure(columnConfigFilePath);
        }

        public void LoadTreeGridView()
        {
            string columnConfigFilePath = Path.Combine(Paths.ConfigurationDirectory, TreeDeviceColumnFileName);
            treeGridView1.LoadColumnsConfigure(columnConfigFilePath);
        }

        /// <summary>
        /// Order matters: the menu items exist only after InitializeComponent, and LoadText then
        /// replaces the designer captions with the string fields.
        /// </summary>
        public CtrlDeviceListInServer()
        {
            isLoad = false;
            Globalizator.Globalizator.TranslateStrings(this);

            this.InitializeComponent();
            InitializeControlsColor();
            LoadText();

            // Count is read once because adding a ToolStripItem to another collection removes it
            // from its owner, so Items[0] is always the next item; with two items, Add moves first
            // and then Remove.
            int cnt = nContextMenuDeviceManage.Items.Count;
            for (int i = 0; i < cnt; ++i)
                menuDevice.DropDownItems.Add(nContextMenuDeviceManage.Items[0]);

            cMenu.Items.Add(nToolStripSeparator1);
            cMenu.Items.Add(menuDevice);
            // The foreach casts every entry, so an item of any other type in contextMenuColumns
            // throws InvalidCastException here.
            foreach (NToolStripMenuItemGridColumn item in contextMenuColumns.Items)
                item.UpdateChecked();

            ColWatcherCount.Visible = false;
            ColOwner.Visible = false;
            LoadTreeGridView();
        }

        private void InitializeControlsColor()
        {
            nToolStripMenuItemAddDevice.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            nToolStripMenuItemAddDevice.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            nToolStripMenuItemRemoveDevice.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            nToolStripMenuItemRemoveDevice.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
        }

        private void LoadText()
        {
            nToolStripMenuItemAddDevice.Text = text_nToolStripMenuItemAddDevice;
            nToolStripMenuItemRemoveDevice.Text = text_nToolStripMenuItemRemoveDevice;
            menuDevice.Text = text_menuItemDviceManage;
        }

        /// <summary>
        /// The setter always calls RecreateNodes, even for null (as Dispose does); with null the
        /// base rebuild runs but BuildDeviceNodes is skipped.
        /// </summary>
        public IDevicesContainer Devices
        {
            get { return devices; }
            set
            {
                devices = value as DevicesContainer;
                RecreateNodes();
            }
        }

        /// <summary>
        /// Scans only top-level nodes under a lock and matches the event's device by reference,
        /// taking the first match; the removal is posted with BeginInvoke, so it runs after this
        /// handler returns.
        /// </summary>
        private void devices_DeviceRemoving(object sender, DeviceEventArgs e)
        {
            // Проверка, не удалено-ли устройство:
            TreeGridNodeDev delDevicenode = null;
            if (treeGridView1.Nodes != null)
            {
                lock (treeGridView1.Nodes)
                {
                    foreach (object i in treeGridView1.Nodes)
                    {
                        if (i is TreeGridNodeDev)
                        {
                            TreeGridNodeDev trNode = (TreeGridNodeDev)i;
                            if ((object)trNode.Device == (object)e.Device)
                            {
                                delDevicenode = trNode;
                                break;
                            }
                        }
                    }
                }
            }

            if (delDevicenode != null)
            {
                if (treeGridView1.InvokeRequired)
                    treeGridView1.BeginInvoke(new DelegateRemoveDeviceNode(RemoveDeviceNode), delDevicenode);
                else
                    RemoveDeviceNode(delDevicenode);
            }
        }

        /// <summary>
        /// BeginInvoke is asynchronous, so when called off the UI thread this returns before the
        /// rebuild has happened.
        /// </summary>
        public override void RecreateNodes()
        {
            //Если конрол распулили бежим в другой поток
            if (InvokeRequired)
                BeginInvoke(new RunInvoke(InvokeRecreateNodes));
            else InvokeRecreateNodes();
        }

        /// <summary>
        /// The base rebuild runs first, then the container's devices are added with a null parent.
        /// </summary>
        void InvokeRecreateNodes()
        {
            base.RecreateNodes();
            if (devices != null) BuildDeviceNodes(devices.Devices, null);
        }

        /// <summary>
        /// Remembers the channel of the last camera row entered; entering a non-camera row keeps
        /// the earlier value.
        /// </summary>
        private void treeGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (treeGridView1.Rows[e.RowIndex] is TreeGridNodeCamera)
            {
                TreeGridNodeCamera node = (TreeGridNodeCamera) treeGridView1.Rows[e.RowIndex];
                if (node.Camera is CameraChannel)
                    _selectCameraChanel = (CameraChannel)node.Camera;
            }
        }

        private void nToolStripMenuItemAddDevice_Click(object sender, EventArgs e)
        {
            AddNewDeviceIP();
        }

        /// <summary>
        /// Create new device at the checked address
        /// </summary>
        private void TryAddNewDevice()
        {
            // Tries to detect a device at the shared adrToCheck, set by adrCtrl_EnterKeyPressed
            // before this runs on a separate task.
            ReturnCode rc = ReturnCode.Ok;

            IPAddress address = new IPAddress(adrToCheck.ToLong());

            NveCreator creator = new NveCreator();
            // A null result means no device was detected and is reported as
            // ImpossibleToDetectDevice.
            IDeviceIP devIp = creator.CreateDevice(adrToCheck);
            if (devIp != null)
            {
                ((Quasaren.Root.QuasarenRoot)Root.RootObj).Devices.Add(devIp);
                rc = ReturnCode.Ok;
            }
            else
                rc = ReturnCode.ImpossibleToDetectDevice;
            creator.Dispose();

            switch (rc)
            {
                case ReturnCode.ImpossibleToDetectDevice:
                    Messager.MsgShow(null, "Device not responding", MessageType.Error);
                    break;
                case ReturnCode.PingTimeout:
                    Messager.MsgShow(null, "Ping timeout on " + adrToCheck.ToString(), MessageType.Error);
                    break;
                case ReturnCode.Ok:break;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; prm must be an object[] whose first element is a
        /// DeviceInfoForFactory, as queued by adrCtrl_ApplyChanges.
        /// </summary>
        private void AddDevice(object prm)
        {
            IDeviceIP devIp = null;
            ReturnCode rc = ReturnCode.Ok;
            DeviceInfoForFactory deviceInfo = (DeviceInfoForFactory)((object[])prm)[0];

            // Manual entries are built for the listed device types; any other type leaves devIp
            // null and ends in the "Device not responding" message.
            if (deviceInfo.IsManual)
            {
                switch (deviceInfo.TypeOfDevice)
                {
                    case DeviceType.NveAmix5200:
                    case DeviceType.NveAmix6200:
                    case DeviceType.FirA3:
                    case DeviceType.FirA3_Plus:
                        devIp = NveCreator.CreateDevice(deviceInfo.Address, deviceInfo.TypeOfDevice);
                        break;
                    case DeviceType.GenicamRtsp:
                        devIp = new SRtspDev();
                        devIp.Address = deviceInfo.Address.Clone();
                        break;
                    case DeviceType.HuntA3:
                    case DeviceType.HuntStat2:
                    case DeviceType.HuntStat2_Plus:
                        devIp = HuntCreator.CreateDevice(deviceInfo.Address, deviceInfo.TypeOfDevice);
                        break;
                }
            }
            else
            {
                // Non-manual entries rely on NveCreator to detect the device at the address.
                NveCreator creator = new NveCreator();
                devIp = creator.CreateDevice(deviceInfo.Address);
                creator.Dispose();
            }

            if (devIp != null)
            {
                ((Quasaren.Root.QuasarenRoot)Root.RootObj).Devices.Add(devIp);
                // Only detected devices are connected here, and channels are started only when
                // Connect returns Ok and IsRunChannels is set.
                if (!deviceInfo.IsManual)
                    if (devIp.Connect() == ReturnCode.Ok)
                        if (deviceInfo.IsRunChannels)
                            devIp.RunAllCameras();
                rc = ReturnCode.Ok;
            }
            else
                rc = ReturnCode.ImpossibleToDetectDevice;

            switch (rc)
            {
                case ReturnCode.ImpossibleToDetectDevice:
                    Messager.MsgShow(null, "Device not responding", MessageType.Error);
                    break;
                case ReturnCode.PingTimeout:
                    Messager.MsgShow(null, "Ping timeout on " + adrToCheck.ToString(), MessageType.Error);
                    break;
                case ReturnCode.Ok: break;
            }
        }

        protected void EnableSafe(bool val)
        {
        }

        private delegate void RunInvoke();

        /// <summary>
        /// Dialog host kept by AddNewDeviceIP; adrCtrl_ApplyChanges ignores the event while it is
        /// null.
        /// </summary>
        private FormControlDisplay frm = null;
        private CameraChannel _selectCameraChanel = null;

        /// <summary>
        /// Each call builds a new dialog and handler, and ShowDialog blocks until it closes; the
        /// result is Ok whether or not a device was added, because creation happens later on a
        /// worker.
        /// </summary>
        public ReturnCode AddNewDeviceIP()
        {
            CtrlAddDeviceIP adrCtrl = new CtrlAddDeviceIP();
            adrCtrl.ApplyChanges += new DeviceInfoForFactoryEventHandler(adrCtrl_ApplyChanges);
            frm = new FormControlDisplay(adrCtrl);
            frm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog(this);
            return ReturnCode.Ok;
        }

        public ReturnCode AddNewDevicePCI(DeviceType dt)
        {
            return ReturnCode.GeneralError;
        }

        /// <summary>
        /// Добавление файлового проигрывателя без показа окна
        /// </summary>
        /// <returns></returns>
        public ReturnCode AddNewDeviceFileReader()
        {
            // A null channel list is treated as no channels; the device is still added, and the
            // result follows the bool from Devices.Add.
            FilePlayerDevice device = new SFilePlayerDevice();
            List<IFilePlayerChannel> lst = device.OpenNewChannels();
            if (lst != null)
            {
                foreach (var ch in lst)
                    device.AddFileChannel(ch);
            }
            if (((Quasaren.Root.QuasarenRoot)Root.RootObj).Devices.Add(device) == true)
                return ReturnCode.Ok;
            return ReturnCode.GeneralError;
        }

        /// <summary>
        /// e.Diff is wrapped in an object[] to match how AddDevice unpacks its parameter; events
        /// from senders other than CtrlAddDeviceIP are ignored.
        /// </summary>
        private void adrCtrl_ApplyChanges(object sender, DeviceInfoForFactoryEventArgs e)
        {
            if (frm == null) return;
            CtrlAddDeviceIP ctrl = sender as CtrlAddDeviceIP;
            if (ctrl != null)
                // Создание экземпляра параллельно, чтобы создание устройства не привело к задержке закрытия окна
                ThreadPool.QueueUserWorkItem(AddDevice, new object[] { e.Diff });
        }

        /// <summary>
        /// Closes the hosting window only when the sender's parent form is a FormControlDisplay.
        /// </summary>
        private void adrCtrl_EscapeKeyPressed(object sender, KeyEventArgs e)
        {
            AddressIPBaseControl adrCtrl = (AddressIPBaseControl)sender;
            FormControlDisplay frm = null;
            frm = adrCtrl.ParentForm as FormControlDisplay;
            if (frm != null)
                frm.Close();
        }

        private void adrCtrl_EnterKeyPressed(object sender, KeyEventArgs e)
        {
            ReturnCode rc = ReturnCode.Ok;
            AddressIPBaseControl adrCtrl = (AddressIPBaseControl)sender;
            FormControlDisplay frm = null;
            frm = adrCtrl.ParentForm as FormControlDisplay;
            if (adrCtrl != null)
            {
                adrCtrl.ApplyChanges();
                // adrToCheck is set before Task.Run so TryAddNewDevice reads this address; the
                // form is then closed without waiting for detection.
                adrToCheck = adrCtrl.AddrIP;
                Task.Run(() => TryAddNewDevice());
            }
            else
                rc = ReturnCode.GeneralError;

            switch (rc)
            {
                case ReturnCode.GeneralError:
                    Messager.MsgShow("Invalid operation", MessageType.Error);
                    break;
            }

            if (frm != null)
                frm.Close();
        }

        /// <summary>
        /// Reset by RemoveSelectedDevices; toRemove holds the number of queued rows and removedCnt
        /// grows once per finished RemoveDevice call.
        /// </summary>
        private int removedCnt = 0;
        private int toRemove = 0;

        private Quasaren.Common.Base.AddressIP adrToCheck = null;

        /// <summary>
        /// Удалить устройства, выделенные в таблице
        /// </summary>
        public void RemoveSelectedDevices()
        {

            // Selected device rows are copied into a list first, so the rows the workers remove
            // from the grid do not change the collection while it is enumerated; rows that are not
            // device nodes are skipped.
            removedCnt = 0;
            toRemove = 0;
            List<TreeGridNodeDev> nodesToRemove = new List<TreeGridNodeDev>();
            foreach (TreeGridNode n in treeGridView1.SelectedRows)
            {
                if (n is TreeGridNodeDev)
                {
                    TreeGridNodeDev  devNode = (TreeGridNodeDev)n;
                    nodesToRemove.Add(devNode);
                }
            }
            toRemove = nodesToRemove.Count;

            foreach (TreeGridNodeDev node in nodesToRemove)
            {
                ThreadPool.QueueUserWorkItem(RemoveDevice, new object[] { node });
            }
        }

        /// <summary>
        /// Removes from the front until the list is empty; Invoke waits for the UI thread, so each
        /// row is gone before the next device is handled.
        /// </summary>
        private void RemoveDevices(object arg)
        {
            List<TreeGridNodeDeviceIP> lst = ((object[])arg)[0] as List<TreeGridNodeDeviceIP>;
            if (lst != null)
            {
                while (lst.Count > 0)
                {
                    ((Quasaren.Root.QuasarenRoot)Root.RootObj).Devices.Remove(lst[0].Device as IDeviceIP);
                    if (treeGridView1.InvokeRequired)
                        treeGridView1.Invoke(new DelegateRemoveDeviceNode(RemoveDeviceNode), lst[0]);
                    else
                        RemoveDeviceNode(lst[0]);
                    lst.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Invoke blocks this pool thread until the row is removed on the UI thread; removedCnt is
        /// incremented even when arg holds no device node.
        /// </summary>
        private void RemoveDevice(object arg)
        {
            TreeGridNodeDev node = ((object[])arg)[0] as TreeGridNodeDev;
            if (node != null)
            {
                ((Quasaren.Root.QuasarenRoot)Root.RootObj).Devices.Remove((IDevice)node.Device);
                if (treeGridView1.InvokeRequired)
                    treeGridView1.Invoke(new DelegateRemoveDeviceNode(RemoveDeviceNode), node);
                else
                    RemoveDeviceNode(node);
            }
            ++removedCnt;
        }

        private delegate void DelegateRemoveDeviceNode(TreeGridNodeDev node);

        /// <summary>
        /// The node is taken out of the grid before being disposed, so the grid never holds a
        /// disposed row.
        /// </summary>
        private void RemoveDeviceNode(TreeGridNodeDev node)
        {
            treeGridView1.Nodes.Remove(node);
            node.Dispose();
        }

        private void nToolStripMenuItemRemoveDevice_Click(object sender, EventArgs e)
        {
            RemoveSelectedDevices();
        }

        /// <summary>
        /// Writes the whole column layout on every width change once Load has run.
        /// </summary>
        private void treeGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (isLoad)
                SaveTreeGridView();
        }

        private delegate void EnableSafeDelegate(bool val);

        private void CtrlDeviceListInServer_Load(object sender, EventArgs e)
        {
            isLoad = true;
        }

        /// <summary>
        /// Clearing Devices triggers RecreateNodes before the components are disposed; that step
        /// runs only when disposing and components is set, which InitializeComponent always does.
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
        /// treeGridView1, dt and timer1 come from the base control; here they get handlers for
        /// RowEnter, ColumnWidthChanged and Load, and the Add and Remove items are created inside
        /// nContextMenuDeviceManage with their click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            StringFormat stringFormat1 = new StringFormat();
            StringFormat stringFormat2 = new StringFormat();
            this.nToolStripSeparator1 = new NToolStripSeparator();
            this.nContextMenuDeviceManage = new NContextMenu(this.components);
            this.nToolStripMenuItemAddDevice = new NToolStripMenuItem();
            this.nToolStripMenuItemRemoveDevice = new NToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.treeGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt)).BeginInit();
            this.nContextMenuDeviceManage.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeGridView1
            // 
            this.treeGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.treeGridView1.ShowFormHint = true;
            this.treeGridView1.Size = new Size(498, 333);
            this.treeGridView1.RowEnter += new DataGridViewCellEventHandler(this.treeGridView1_RowEnter);
            this.treeGridView1.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.treeGridView1_ColumnWidthChanged);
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
            this.nToolStripMenuItemAddDevice.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            this.nToolStripMenuItemAddDevice.OnAngle = 110F;
            this.nToolStripMenuItemAddDevice.OnAngleFont = 90F;
            this.nToolStripMenuItemAddDevice.OnFirstColor = Color.Black;
            this.nToolStripMenuItemAddDevice.OnFirstColorFont = Color.White;
            this.nToolStripMenuItemAddDevice.OnSecondColor = Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemAddDevice.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            stringFormat1.Alignment = StringAlignment.Far;
            stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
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
            this.nToolStripMenuItemRemoveDevice.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            this.nToolStripMenuItemRemoveDevice.OnAngle = 110F;
            this.nToolStripMenuItemRemoveDevice.OnAngleFont = 90F;
            this.nToolStripMenuItemRemoveDevice.OnFirstColor = Color.Black;
            this.nToolStripMenuItemRemoveDevice.OnFirstColorFont = Color.White;
            this.nToolStripMenuItemRemoveDevice.OnSecondColor = Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemRemoveDevice.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            stringFormat2.Alignment = StringAlignment.Far;
            stringFormat2.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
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
            ((System.ComponentModel.ISupportInitialize)(this.treeGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt)).EndInit();
            this.nContextMenuDeviceManage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
