/*
 * Hosts the server's device tree in a dockable panel, with a toolbar that adds, removes and
 * searches for devices. The constructor builds the designer layout, reapplies palette colors and
 * then sets translated captions. Toolbar and menu clicks pass the work to the embedded
 * CtrlDeviceListInServer. Tree selection turns the Remove button on or off. Closing the panel
 * makes the list save its settings and tree view.
 */
using Quasaren.Globalizator;
using Quasaren.Common.Base;
using Quasaren.Common.Base.Devices;
using Quasaren.Common.Base.Events;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Static;
using Quasaren.Forms.Controls;
using Quasaren.Forms.NBase_GUI;
using Quasaren.Forms.NBase_GUI.Controls;
using Quasaren.Forms.NBase_GUI.Controls.Menu;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid;
using Quasaren.ServerUI.Controls;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using Quasaren.Forms;

using Quasaren.ServerUI.Properties;

namespace Quasaren.ServerUI.Forms
{
    public partial class FormDeviceListInServer : DockContent, IPropertyDisplay ,  ISelectedElement , ICollapsingNodes
    {
        /// <summary>
        /// Default captions: LoadText calls TranslateStrings on this form, then copies these fields
        /// to the buttons and to the form and tab titles.
        /// </summary>
        string text_nToolStripButtonRemoveDevice = "Remove device";
        string text_nToolStripButtonAddDevice="Add device";
        string text_nToolStripButtonSearchDevices="Search devices";

        string text_FormName = "Devices";

        public FormDeviceListInServer()
        {
            // InitializeComponent must run first, because the two calls after it use the controls
            // it creates.
            InitializeComponent();
            InitializeControlsColors();
            LoadText();
        }
        /// <summary>
        /// Sets the BasePalette colors at runtime, including the device list's back and fore
        /// colors, which the designer section leaves unset.
        /// </summary>
        private void InitializeControlsColors()
        {
            nToolStrip1.BackColor = BasePalette.Graphite;
            nToolStripButtonAddDevice.ImageTransparentColor = BasePalette.Transparent;
            nToolStripButtonRemoveDevice.ImageTransparentColor = BasePalette.Transparent;
            nToolStripButtonSearchDevices.ImageTransparentColor = BasePalette.Transparent;

            nToolStripMenuItemIP.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItemIP.OnSecondColorFont = BasePalette.LightGray;

            ctrlDeviceList1.BackColor=BasePalette.Graphite;
         
            ctrlDeviceList1.ForeColor=BasePalette.Gainsboro;
        }
        private void LoadText()
        {
            Globalizator.Globalizator.TranslateStrings(this, "");
            nToolStripButtonRemoveDevice.Text = text_nToolStripButtonRemoveDevice;
            nToolStripButtonAddDevice.Text = text_nToolStripButtonAddDevice;
            nToolStripButtonSearchDevices.Text = text_nToolStripButtonSearchDevices;
            Text = text_FormName;
            TabText = text_FormName;
        }
        private void ctrlDeviceList1_ObjectSelectedChanged(object sender, ObjectSelectedEventArgs e)
        {
        }
        public CtrlDeviceListInServer DevicesControl
        {
            get
            {
                return ctrlDeviceList1;
            }
        }
        public void OnlyOneExpand(object obj)
        {
            ctrlDeviceList1.OnlyOneExpand(obj);
        }
        public NPropertyGrid PropertyDisplay
        {
            get
            {
                return propertyWnd;
            }
            set
            {
            }
        }
        public void UpdateData()
        {
            ctrlDeviceList1.UpdateNodes();
        }
        /// <summary>
        /// Before the panel closes, the list saves its user form settings and then its tree grid
        /// view.
        /// </summary>
        private void FormDeviceListInServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            ctrlDeviceList1.SaveUserFormsSettings();
            ctrlDeviceList1.SaveTreeGridView();

            e.CloseReason.ToString();
        }
        private void nToolStripButtonRemoveDevice_Click(object sender, EventArgs e)
        {
            ctrlDeviceList1.RemoveSelectedDevices();
        }
        /// <summary>
        /// In test mode this shows a device-type menu. Otherwise it adds an IP device straight
        /// away, as the IP menu item does.
        /// </summary>
        private void nToolStripButtonAddDevice_Click(object sender, EventArgs e)
        {           
            if (Quasaren.Common.Static.Version.TestMode)
            {
                // The menu is rebuilt on every click, so clearing it first keeps items from piling
                // up.
                contextMenuAddDevice.Items.Clear();
                // Each PCI item is tagged with its DeviceType so item_Click can read it back.
                foreach (DeviceType dt in DeviceTypeSupported.GetSupportedPCIDevices())
                {
                    NToolStripMenuItem menuItem = new NToolStripMenuItem();                        
                    menuItem.Tag = dt;
                    menuItem.Text = DeviceTypeSupported.Dictionary[dt];
                    menuItem.Click += new System.EventHandler(this.item_Click);
                    contextMenuAddDevice.Items.Add(menuItem);                   
                }

                // The file-reader entry is added only when its Supported flag is set, and it uses
                // its own click handler.
                if (DeviceTypeSupported.Supported[DeviceType.FileReader])
                { 
                    NToolStripMenuItem menuItem2 = new NToolStripMenuItem();
                    menuItem2.Tag = DeviceType.FileReader;
                    menuItem2.Text = DeviceTypeSupported.Dictionary[DeviceType.FileReader];
                    menuItem2.Click += new System.EventHandler(this.itemFileReader_Click);
                    contextMenuAddDevice.Items.Add(menuItem2);
                }

                contextMenuAddDevice.Items.Add(new NToolStripSeparator());

                // The designer-created IP item is added again after the clear, so it is always the
                // last entry, below the separator.
                contextMenuAddDevice.Items.Add(nToolStripMenuItemIP);

                // Opens the menu just below the toolbar. With the designer height of 28, it
                // appears at (0, 28) relative to nToolStrip1.
                contextMenuAddDevice.Show(nToolStrip1, new Point(0, nToolStrip1.Height));
            }
            else
                ctrlDeviceList1.AddNewDeviceIP();
        }

        private void itemFileReader_Click(object sender, EventArgs e)
        {
            ctrlDeviceList1.AddNewDeviceFileReader();
        }

        private void item_Click(object sender, EventArgs e)
        {
            NToolStripMenuItem menuItem = sender as NToolStripMenuItem;
            // The type check guards against a sender that is not an NToolStripMenuItem and against
            // a missing or foreign Tag.
            if (menuItem != null && menuItem.Tag is DeviceType)
            {
                DeviceType dt = (DeviceType)menuItem.Tag;

                // Only PCICard leads to an add call; any other tagged type does nothing here.
                if (dt == DeviceType.PCICard)
                    ctrlDeviceList1.AddNewDevicePCI(dt);
            }
        }
        private void nToolStripButtonSearchDevices_Click(object sender, EventArgs e)
        {
            // The search control is shown in a generic dialog with only a Close button. ShowDialog
            // blocks until the dialog closes, with DockPanel as its owner.
            Form frm = new FormControlDisplay(new CtrlSearchDevices(), FormControlDisplay.Buttons.Close);
            frm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_FormClosing);
            frm.ShowDialog(DockPanel);
        }

        /// <summary>
        /// The casts rely on the sender being the FormControlDisplay built above, hosting a
        /// CtrlSearchDevices; Deinit runs as that dialog closes.
        /// </summary>
        private void frm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            (((sender as FormControlDisplay).Control as CtrlSearchDevices)).Deinit();
        }

        private void ctrlDeviceList1_CameraSelected(object sender, TreeGridNodeCameraEventArgs node)
        {
            // A camera node cannot be removed from here, so Remove is disabled until a device node
            // is selected again.
            nToolStripButtonRemoveDevice.Enabled = false;
        }

        private void ctrlDeviceList1_DeviceSelected(object sender, TreeGridNodeDeviceEventArgs node)
        {
            nToolStripButtonRemoveDevice.Enabled = true;
        }

        private void ctrlDeviceList1_Resize(object sender, EventArgs e)
        {

        }

        private void nToolStripMenuItemIP_Click(object sender, EventArgs e)
        {
            ctrlDeviceList1.AddNewDeviceIP();  
        }

        public bool IsDisposedObject
        {
            get { return IsDisposed; }
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        #region Components
        private delegate void ThSafeSelectObject(object sender, object obj);
        #endregion

    }
}
