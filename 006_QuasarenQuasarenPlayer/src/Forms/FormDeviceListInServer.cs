/*
 * Docked window that hosts a CtrlDeviceListInServer and exposes it to the rest of the player.
 * Toolbar buttons pass their actions to that control. The add button either adds an IP device
 * directly or, in test mode, opens a menu built from the supported device types. Device and camera
 * selection events from the list turn the remove button on or off. The constructor applies palette
 * colours and then loads the translated captions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Base;
using Quasaren.Common.Base.Devices;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Forms;
using Quasaren.Forms.Controls;
using Quasaren.Forms.NBase_GUI.Controls;
using Quasaren.Forms.NBase_GUI.Controls.Menu;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid;
using Quasaren.Globalizator;
using Quasaren.QuasarenPlayer.Controls;
using Quasaren.QuasarenPlayer.Properties;

namespace Quasaren.QuasarenPlayer.Forms
{
    public partial class FormDeviceListInServer : DockContent, IPropertyDisplay, ISelectedElement, ICollapsingNodes
    {
        protected NPropertyGrid propertyWnd;

        delegate void ThSafeSelectObject(object sender, object obj);

        private string text_nToolStripButtonRemoveDevice = "Remove device";
        private string text_nToolStripButtonAddDevice = "Add device";
        private string text_nToolStripButtonSearchDevices = "Search devices";
        private string text_FormName = "Devices";
        
        public FormDeviceListInServer()
        {
            // Palette colours are set again here, after InitializeComponent, so the runtime
            // BasePalette values are the ones that stay on the controls.
            InitializeComponent();
            nToolStrip1.BackColor = BasePalette.Graphite;
            nToolStripButtonAddDevice.ImageTransparentColor = BasePalette.Transparent;
            nToolStripButtonRemoveDevice.ImageTransparentColor = BasePalette.Transparent;
            nToolStripButtonSearchDevices.ImageTransparentColor = BasePalette.Transparent;
            
            nToolStripMenuItemIP.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItemIP.OnSecondColorFont = BasePalette.LightGray;

            LoadText();
        }

        /// <summary>
        /// Translates the form and then copies the caption fields into the toolbar buttons, the
        /// form title and the dock tab.
        /// </summary>
        private void LoadText()
        {
            // The text_ fields are read only after this call returns. If the translation changes
            // them, the new values reach the controls; otherwise the English defaults are used.
            Globalizator.Globalizator.TranslateStrings(this, "");

            nToolStripButtonRemoveDevice.Text = text_nToolStripButtonRemoveDevice; 
            nToolStripButtonAddDevice.Text = text_nToolStripButtonAddDevice;
            nToolStripButtonSearchDevices.Text = text_nToolStripButtonSearchDevices;
            Text = text_FormName;
            TabText = text_FormName;
        }

        /// <summary>
        /// Gives other code direct access to the device list control.
        /// </summary>
        public CtrlDeviceListInServer DevicesControl
        {
            get { return ctrlDeviceList1; }
        }

        /// <summary>
        /// Passes the call to the list control, which decides which node stays expanded.
        /// </summary>
        public void OnlyOneExpand(object obj)
        {
            
            ctrlDeviceList1.OnlyOneExpand(obj);
        }

        public NPropertyGrid PropertyDisplay
        {
            get { return propertyWnd; }
            set { }
        }

        /// <summary>
        /// Rebuilds the list's nodes from its current data.
        /// </summary>
        public void UpdateData()
        {
            ctrlDeviceList1.UpdateNodes();
        }

        private void FormDeviceListInServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            var stringReason = e.CloseReason.ToString();
            
        }

        /// <summary>
        /// The list control decides which devices are selected and removed.
        /// </summary>
        private void nToolStripButtonRemoveDevice_Click(object sender, EventArgs e)
        {
            ctrlDeviceList1.RemoveSelectedDevices();
        }

        private void nToolStripButtonAddDevice_Click(object sender, EventArgs e)
        {
            // Outside test mode no menu is shown and an IP device is added straight away.
            if (Quasaren.Common.Static.Version.TestMode)
            {

                // Clearing first stops entries piling up over repeated clicks. It also removes the
                // designer's IP item, which is added back at the end.
                contextMenuAddDevice.Items.Clear();
                // Each supported PCI type gets its own menu item, with the enum value stored in
                // Tag so item_Click can read it back.
                var listSupportedPCIDevices = DeviceTypeSupported.GetSupportedPCIDevices();
                foreach (DeviceType deviceType in listSupportedPCIDevices)
                {
                    NToolStripMenuItem onewItemType = new NToolStripMenuItem();
                    onewItemType.Tag = deviceType;
                    onewItemType.Text = DeviceTypeSupported.Dictionary[deviceType];
                    onewItemType.Click += item_Click;
                    contextMenuAddDevice.Items.Add(onewItemType);
                }

                //Osobna obsluga plikow
                if (DeviceTypeSupported.Supported[DeviceType.FileReader])
                {
                    NToolStripMenuItem onewItemType = new NToolStripMenuItem();
                    onewItemType.Tag = DeviceType.FileReader;
                    onewItemType.Text = DeviceTypeSupported.Dictionary[DeviceType.FileReader];
                    onewItemType.Click += itemFileReader_Click;
                    contextMenuAddDevice.Items.Add(onewItemType);
                }

                // For example, if the supported list holds only PCIe202DA and the file reader is
                // supported, the menu reads: PCIe202DA, file reader, separator, IP.
                contextMenuAddDevice.Items.Add(new NToolStripSeparator());
                contextMenuAddDevice.Items.Add(nToolStripMenuItemIP);
                // Opens the menu just under the toolbar's left edge.
                contextMenuAddDevice.Show(nToolStrip1, new Point(0, nToolStrip1.Height));
                return;
            }
            ctrlDeviceList1.AddNewDeviceIP();
        }

        private void itemFileReader_Click(object sender, EventArgs e)
        {
            ctrlDeviceList1.AddNewDeviceFileReader();
        }

        /// <summary>
        /// Reads the DeviceType back from the clicked item's Tag. Only PCIe202DA leads to a device
        /// being added; any other type takes no action here.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            if (sender is NToolStripMenuItem)
            {
                if ((sender as NToolStripMenuItem).Tag is DeviceType)
                {
                    DeviceType type = (DeviceType)(sender as NToolStripMenuItem).Tag;
                    switch (type)
                    {
                        case DeviceType.PCIe202DA:
                            {
                                ctrlDeviceList1.AddNewDevicePCI(type);
                                break;
                            }
                    }
                }
            }
        }

        private void nToolStripButtonSearchDevices_Click(object sender, EventArgs e)
        {
        }

        private void frm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Turns the remove button off while a camera node is selected. Selecting a device node
        /// turns it back on.
        /// </summary>
        private void ctrlDeviceList1_CameraSelected(object sender, TreeGridNodeCameraEventArgs node)
        {
            nToolStripButtonRemoveDevice.Enabled = false;
        }

        private void ctrlDeviceList1_DeviceSelected(object sender, TreeGridNodeDeviceEventArgs node)
        {
            nToolStripButtonRemoveDevice.Enabled = true;
        }
        
        /// <summary>
        /// IP entry in the test-mode menu; it gives the same result as the direct add outside test
        /// mode.
        /// </summary>
        private void nToolStripMenuItemIP_Click(object sender, EventArgs e)
        {
            ctrlDeviceList1.AddNewDeviceIP();
        }

        /// <summary>
        /// Lets callers that only hold the interface check whether the form has been disposed.
        /// </summary>
        public bool IsDisposedObject
        {
            get
            {
                return IsDisposed;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
    }
}
