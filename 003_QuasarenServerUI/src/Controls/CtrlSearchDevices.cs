/*
 * Shows the devices reported by a network device search in a grid and keeps running totals of
 * devices and channels. The constructor binds an in-memory DataTable (dtFounded) to the grid. It
 * starts a timer that copies the counters into the labels, and it starts the searcher once the
 * window handle exists. Searcher callbacks can arrive off the UI thread, so each one is marshalled
 * with Invoke before it touches the table. DeviceFound appends a row, and DeviceUpdateInfo
 * rewrites the row with the same IP address. Row colours are recomputed on every grid paint from
 * the state stored in each row. Refresh clears the table and restarts the same searcher, and
 * Deinit stops the timer and the searcher and disposes them.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

using System.Net;
using System.Threading;
using System.Timers;

using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices.Nve;
using Quasaren.Common;
using Quasaren.Common.Base;

using Quasaren.Root;
using Quasaren.Common.Interfaces.Devices.IP;
using Quasaren.Devices.Nve.NveSearch;
using Quasaren.Common.Base.Devices;
using Quasaren.Common.Enums;
using Quasaren.Common.Static;

using Quasaren.Forms.NBase_GUI;
using CalsavexPalette = Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls.DataGrid;

namespace Quasaren.ServerUI.Controls
{
    /// <summary>
    /// Control for device search
    /// </summary>
    public partial class CtrlSearchDevices : UserControl
    {
        /// <summary>
        /// Used here only by Deinit, which disposes it.
        /// </summary>
        NveCreator nveCreator = new NveCreator();
        /// <summary>
        /// The one search source for the whole life of the control. InitSearch attaches the
        /// handlers to it once, and Refresh calls Start on it again without attaching them a second
        /// time.
        /// </summary>
        IDeviceSearch searcher = new RsDeviceSearch();
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
        /// timerRefresh_Elapsed checks InvokeRequired. The constructor replaces the 1000 ms given
        /// here with 500 ms.
        /// </summary>
        System.Timers.Timer timerRefresh = new System.Timers.Timer(1000);

        /// <summary>
        /// The number of all devices found while searching.
        /// </summary>
        int cntTotalDevs;

        /// <summary>
        /// The number of all channels found while searching.
        /// </summary>
        int cntTotalChns;

        /// <summary>
        /// The number of all devices scanned while searching.
        /// </summary>
        int cntScanedDevices;

        #region Localization text
        /// <summary>
        /// Default header texts. LoadText passes this control to Globalizator.TranslateStrings and
        /// then copies these fields into the grid column headers.
        /// </summary>
        protected string text_ColName                   = "Name";
        protected string text_ColAddress                = "Address IP";
        protected string text_ColDeviceType             = "Device type";
        protected string text_ColFirmwareVersion        = "Firmware version";
        protected string text_ColHardwareVersion        = "Hardware version";
        protected string text_ColState                  = "State";
        protected string text_ColChannelsCount          = "Channels count";

        /// <summary>
        /// Value returned by the Text override at the end of the class.
        /// </summary>
        protected string text_Text             = "Device search";
        #endregion

        #region Data table and column declaration
        /// <summary>
        /// Each DataColumn name equals the Name of a designer grid column, and the constructor
        /// binds the two through DataPropertyName. The address and state cells hold objects
        /// (IPAddress and DetectingStates), not text.
        /// </summary>
        protected System.Data.DataColumn dcAddress     = new System.Data.DataColumn("clAddress", typeof(System.Net.IPAddress));
        protected System.Data.DataColumn dcDeviceType  = new System.Data.DataColumn("clDeviceType", typeof(DeviceTypeSupported));
        protected System.Data.DataColumn dcState       = new System.Data.DataColumn("clState", typeof(DetectingStates));
        protected System.Data.DataColumn dcHwVer       = new System.Data.DataColumn("clHWVersion", typeof(string));
        protected System.Data.DataColumn dcFirmwareVer = new System.Data.DataColumn("clFWVersion", typeof(string));
        /// <summary>
        /// No type is given, so the column has the DataColumn default type, string. Channel counts
        /// written into it are therefore stored as text.
        /// </summary>
        protected System.Data.DataColumn dcCamCount    = new System.Data.DataColumn("clCameraCount");
        protected System.Data.DataColumn dcName        = new System.Data.DataColumn("clName", typeof(string));

        /// <summary>
        /// Backing store for the grid. Rows are added and rewritten on the UI thread through the
        /// Invoke wrappers below.
        /// </summary>
        protected System.Data.DataTable dtFounded      = new System.Data.DataTable("FoundedDevices");
        #endregion

        /// <summary>
        /// Class for data representation in DataGridView
        /// </summary>
        internal class DetectingStates
        {
            /// <summary>
            /// Read by UdateRowColor to choose the background colour of the row.
            /// </summary>
            public DetectigState state;

            /// <summary>
            /// Translation table taken from DeviceSearch.DetectigStateTranslations. ToString looks
            /// the state up in it, so the text shown in the State column comes from that table.
            /// </summary>
            IDictionary<DetectigState, string> dictionary;

            public DetectingStates(DetectigState state)
            {
                this.state = state;
                dictionary = Common.Base.Devices.DeviceSearch.DetectigStateTranslations;
            }

            /// <summary>
            /// The State column stores this object itself, and this override supplies the text the
            /// cell displays.
            /// </summary>
            public override string ToString()
            {
                return dictionary[state];
            }
        }

        /// <summary>
        /// CtrlSearchDevices constructor. For initializing component.
        /// </summary>
        public CtrlSearchDevices()
        {
            // Must run first, because it creates every control that the lines below configure.
            InitializeComponent();

            var def = nDataGridView1.ColumnHeadersBorderStyle;
            // These palette colours override the designer values. The default cell style becomes
            // BlackLight with TextLight text, instead of the GrayLight with TextDark set in
            // InitializeComponent.
            nDataGridView1.ColumnHeadersDefaultCellStyle.BackColor = CalsavexPalette.BasePalette.BlackLight;
            nDataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = CalsavexPalette.BasePalette.TextLight;
            if (nDataGridView1.DefaultCellStyle != null)
            {
                nDataGridView1.DefaultCellStyle.BackColor = CalsavexPalette.BasePalette.BlackLight;
                nDataGridView1.DefaultCellStyle.ForeColor = CalsavexPalette.BasePalette.TextLight;
                nDataGridView1.DefaultCellStyle.SelectionBackColor = CalsavexPalette.BasePalette.extra29;
                nDataGridView1.DefaultCellStyle.SelectionForeColor = CalsavexPalette.BasePalette.TextDark;
            }

            nButtonAddSelected.BackColor = CalsavexPalette.BasePalette.DimGray;
            nButtonSelectAll.BackColor = CalsavexPalette.BasePalette.DimGray;
            nButtonDeselect.BackColor = CalsavexPalette.BasePalette.DimGray;
            nButtonRefresh.BackColor = CalsavexPalette.BasePalette.DimGray;

            LoadText();

            // The table's column order differs from the grid's. Binding goes by DataPropertyName,
            // not by position, so this order does not affect what is displayed.
            dtFounded.Columns.AddRange(new DataColumn[] { dcAddress, dcName, dcDeviceType, dcState, dcCamCount, dcFirmwareVer, dcHwVer });
            clAddress.DataPropertyName = dcAddress.ColumnName;
            clDeviceType.DataPropertyName = dcDeviceType.ColumnName;
            clState.DataPropertyName = dcState.ColumnName;
            clCameraCount.DataPropertyName = dcCamCount.ColumnName;
            clHWVersion.DataPropertyName = dcHwVer.ColumnName;
            clFWVersion.DataPropertyName = dcFirmwareVer.ColumnName;
            clName.DataPropertyName = dcName.ColumnName;

            // Switched off before DataSource is set, so the grid shows only the seven designer
            // columns bound above.
            nDataGridView1.AutoGenerateColumns = false;
            nDataGridView1.DataSource = dtFounded;
            nDataGridView1.Sorted += new System.EventHandler(this.nDataGridView1_Sorted);
            // Every paint recolours every row from its stored state. Because of this, a state
            // change shows up as soon as the grid repaints.
            nDataGridView1.Paint += new PaintEventHandler(nDataGridView1_Paint);
            // An empty handler is enough to stop the grid from showing its default error dialog
            // for cell formatting or data errors.
            nDataGridView1.DataError += new DataGridViewDataErrorEventHandler(nDataGridView1_DataError);

            // TableCleared is what resets the two counters whenever the table is cleared.
            dtFounded.RowChanged += new DataRowChangeEventHandler(dtFounded_RowChanged);
            dtFounded.TableCleared += new DataTableClearEventHandler(dtFounded_TableCleared);

            //sorting biggest ip at first
            nDataGridView1.Sort(clAddress, ListSortDirection.Descending);

            timerRefresh.Elapsed += new System.Timers.ElapsedEventHandler(timerRefresh_Elapsed);
            // Labels are refreshed twice a second.
            timerRefresh.Interval = 500;
            timerRefresh.Start();
            // The search starts only once a handle exists. The search callbacks call Invoke on the
            // grid, and Invoke needs a window handle to marshal work to the UI thread.
            HandleCreated += (s, e) => InitSearch(searcher);
        }

        /// <summary>
        /// Update row colors while repainting
        /// </summary>
        private void nDataGridView1_Paint(object sender, PaintEventArgs e)
        {
            // for changing colors in nDataGridView1
            foreach (DataGridViewRow row in nDataGridView1.Rows)
            {
                // Colours are applied per cell, so they win over the grid's default cell style.
                UdateRowColor(row);
            }
        }

        /// <summary>
        /// Refreshing labels with number of found devices and channels
        /// </summary>
        private void timerRefresh_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // BeginInvoke queues the label update and returns at once, so the timer thread does
            // not wait on the UI. The label shows the counter value as it stands when the queued
            // call runs.
            if (labelDevCounter.InvokeRequired == true)
                labelDevCounter.BeginInvoke(new MethodInvoker(UpdateCntTotalDevs));

            else
                UpdateCntTotalDevs();

            if (labelChnCounter.InvokeRequired == true)
                labelChnCounter.BeginInvoke(new MethodInvoker(UpdateCntTotalChns));

            else
                UpdateCntTotalChns();
        }

        /// <summary>
        /// Event handler for data error while updating data grid
        /// Just suppress errors
        /// </summary>
        void nDataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Event hadler for data table cleared - update counters
        /// </summary>
        void dtFounded_TableCleared(object sender, DataTableClearEventArgs e)
        {
            // Both counters go to zero here. The labels show the zeros on the next timer tick, at
            // most 500 ms later.
            this.CntTotalChns = 0;
            this.CntTotalDevs = 0;
        }

        /// <summary>
        /// Property for manipulating with number of total devices
        /// </summary>
        protected int CntTotalDevs
        {
            get
            {
                return this.cntTotalDevs;
            }

            set
            {
                this.cntTotalDevs = value;
            }
        }

        /// <summary>
        /// Show number of total devices 
        /// </summary>
        private void UpdateCntTotalDevs()
        {
            // Runs on the UI thread, either directly or through the BeginInvoke in
            // timerRefresh_Elapsed.
            labelDevCounter.Text = this.CntTotalDevs.ToString();
        }

        /// <summary>
        /// Property for manipulating with number of total channels
        /// </summary>
        protected int CntTotalChns
        {
            get
            {
                return this.cntTotalChns;
            }

            set
            {
                this.cntTotalChns = value;
            }
        }
        /// <summary>
        /// Show number of total channels
        /// </summary>
        private void UpdateCntTotalChns()
        {
            labelChnCounter.Text = this.CntTotalChns.ToString();
        }
        
        /// <summary>
        /// Setting text to all components
        /// </summary>
        private void LoadText()
        {
            // Runs before the header assignments below, so the headers receive whatever values the
            // text_ fields hold after this call.
            Quasaren.Globalizator.Globalizator.TranslateStrings(this, "");

            // dgvFoundDevices
            this.clName.HeaderText = text_ColName;
            this.clAddress.HeaderText = text_ColAddress;
            this.clDeviceType.HeaderText = text_ColDeviceType;
            this.clFWVersion.HeaderText = text_ColFirmwareVersion;
            this.clHWVersion.HeaderText = text_ColHardwareVersion;
            this.clState.HeaderText = text_ColState;
            this.clCameraCount.HeaderText = text_ColChannelsCount;
        }

        #region Color changing for row in data grid view

        delegate void DelegateUdateRowColor(DataGridViewRow row);

        /// <summary>
        /// Change color of given row according to device state
        /// </summary>
        private void UdateRowColor(DataGridViewRow row)
        {
            // Rows that are not bound to a DataRowView keep their current colours.
            var data_row_view = row.DataBoundItem as DataRowView;
            if (data_row_view != null)
            {
                // Rows are only ever filled through SetRowData, which always stores a
                // DetectingStates object in this column.
                DetectingStates detectig_state = (DetectingStates)data_row_view.Row[dcState];

                // The foreach casts every cell to NDataGridViewTextBoxCell. All seven grid columns
                // are NDataGridViewTextBoxColumn.
                foreach (NDataGridViewTextBoxCell nc in row.Cells)
                {
                    // Found rows are white, Adding rows are rosy brown, and Exists rows are light
                    // grey (230, 230, 230). Any other state, such as Detecting, is silver.
                    switch (detectig_state.state)
                    {
                        case Common.Base.Devices.DetectigState.Found:
                            {
                                nc.Style.BackColor = Color.White;
                                break;
                            }

                        case Common.Base.Devices.DetectigState.Adding:
                            nc.Style.BackColor = Color.RosyBrown;
                            break;

                        case Common.Base.Devices.DetectigState.Exists:
                            nc.Style.BackColor = Color.FromArgb(230, 230, 230);
                            break;
                        
                        default:
                            nc.Style.BackColor = Color.Silver;
                            break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Event handle while sorting data grid - not used now
        /// </summary>
        void nDataGridView1_Sorted(object sender, EventArgs e)
        {            
        }

        /// <summary>
        /// Event handle while row changed (not used now)
        /// </summary>
        void dtFounded_RowChanged(object sender, DataRowChangeEventArgs e)
        {
        }

        /// <summary>
        /// Initialize new search
        /// </summary>
        private void InitSearch(IDeviceSearch searcher)
        {
            // Handlers are attached before Start, so events raised as soon as the search begins
            // are already received.
            searcher.DeviceFound += this.searcher_DeviceFound;
            searcher.DeviceUpdateInfo += this.searcher_DeviceUpdateInfo;
            searcher.Start();
        }

        /// <summary>
        /// Initialize search - does nothing
        /// </summary>
        public void Init()
        {
           
        }

        /// <summary>
        /// Call searcher_DeviceUpdateInfo_UpdateTable
        /// </summary>
        void searcher_DeviceUpdateInfo(object sender, DeviceSearchEventArgs e)
        {
            // Invoke is synchronous, so the searcher thread waits until the table has been
            // updated. This matters because the update handler may write to e.DeviceInfo.State.
            if (nDataGridView1.InvokeRequired == true)
                nDataGridView1.Invoke(new DeviceSearchEventHandler(searcher_DeviceUpdateInfo_UpdateTable), sender, e);

            else
                searcher_DeviceUpdateInfo_UpdateTable(sender, e);
        }

        /// <summary>
        /// Updates table for founded device
        /// </summary>
        void searcher_DeviceUpdateInfo_UpdateTable(object sender, DeviceSearchEventArgs e)
        {
            // Finds the first table row whose address equals the reported address, using a linear
            // scan. rw and dr stay at -1 and null when there is no match or the address is null.
            int rw = -1;
            DataRow dr = null;

            for (int i = 0; i < dtFounded.Rows.Count; i++)
            {
                var addres = dtFounded.Rows[i][dcAddress] as System.Net.IPAddress;
                if (addres != null && e.DeviceInfo.Address != null && addres.Equals(e.DeviceInfo.Address))
                {
                    rw = i;
                    dr = dtFounded.Rows[i];
                    break;
                }
            }

            if (dr != null)
            {
                // A device reported as Found is shown as Exists when the application already has
                // an IP device at the same address. The new state is written back into
                // e.DeviceInfo, so the searcher's own object sees it too.
                if (e.DeviceInfo.State == DetectigState.Found)
                {
                    // The IPAddress is converted to its string form to build the AddressIP that
                    // IsDeviceExistAt compares.
                    if (IsDeviceExistAt(new AddressIP(e.DeviceInfo.Address.ToString())))
                        e.DeviceInfo.State = DetectigState.Exists;
                }

                // Passing the row index makes SetRowData accept the changes and invalidate that
                // grid row, so it repaints with its new colour.
                SetRowData(ref dr, e.DeviceInfo, rw);
                cntScanedDevices++;
            }
            // Channels are added on every update event, whether or not a matching row was found.
            this.CntTotalChns += e.DeviceInfo.Channels;
        }

        /// <summary>
        /// Call searcher_DeviceFound_UpdateTable
        /// </summary>
        void searcher_DeviceFound(object sender, DeviceSearchEventArgs e)
        {
            if (nDataGridView1.InvokeRequired == true)
                nDataGridView1.Invoke(new DeviceSearchEventHandler(searcher_DeviceFound_UpdateTable), sender, e);

            else
                searcher_DeviceFound_UpdateTable(sender, e);
        }

        /// <summary>
        /// Updates table for new founded device
        /// </summary>
        void searcher_DeviceFound_UpdateTable(object sender, DeviceSearchEventArgs e)
        {
            // NewRow gives a detached row. The two-argument SetRowData fills it without accepting
            // or invalidating anything. The row is accepted only after Rows.Add, so its state
            // becomes Unchanged.
            var dr = dtFounded.NewRow();
            SetRowData(ref dr, e.DeviceInfo);
            dtFounded.Rows.Add(dr);
            dr.AcceptChanges();
            this.CntTotalDevs++;

            // Set after the row is written, so the row keeps the state the searcher reported. Only
            // the searcher's object is marked Detecting.
            e.DeviceInfo.State =  DetectigState.Detecting;
        }


        /// <summary>
        /// Controll after searching
        /// </summary>
        private void OnSearchCompleted()
        {
            nDataGridView1.Sort(clState, ListSortDirection.Descending);
            nDataGridView1.Refresh();
        }

        /// <summary>
        /// Controll before searching
        /// </summary>
        private void OnSearchStarted()
        {
            // The constructor sorts by address descending, but a refresh sorts it ascending.
            cntScanedDevices = 0;

            nDataGridView1.Sort(clAddress, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Update controll - not used
        /// </summary>
        void nveSearch_SearchStarted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventDelegate(Searching), sender, e);
            }
            else
                Searching(sender, e);
        }

        /// <summary>
        /// Update controll - not used
        /// </summary>
        private void Searching(object sender, EventArgs e)
        {
            dtFounded.Rows.Clear();
            nDataGridView1.Sort(clAddress, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Update controll - not used
        /// </summary>
        private void nveSearch_SearchCompleted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventDelegate(SearchCompleted), sender, e);
            }
            else
                SearchCompleted(sender, e);
        }


        private void SearchCompleted(object sender, EventArgs e)
        {
            nDataGridView1.Focus();
            nDataGridView1.Sort(clState, ListSortDirection.Descending);
        }


        /// <summary>
        /// Update controll - not used
        /// </summary>
        private void nveSearch_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }


        /// <summary>
        /// Sets row data for given device
        /// </summary>
        private void SetRowData(ref DataRow dr, DeviceFound di)
        {
            // -1 marks a row that is not yet in the table: no AcceptChanges, no row invalidation.
            SetRowData(ref dr, di, -1);
        }

        /// <summary>
        /// Sets row data for given device and showing it
        /// </summary>
        private void SetRowData(ref DataRow dr, DeviceFound di, int indexRowView)
        {

            // BeginEdit and EndEdit group all the field writes into a single row change.
            dr.BeginEdit();

            dr[dcAddress] = di.Address;
            dr[dcName] = di.Name;
            dr[dcState] = new DetectingStates(di.State);
            dr[dcDeviceType] = new DeviceTypeSupported(di.DevType);

            // An NveDeviceFound with hwInfo supplies firmware, hardware version and channel count.
            // For any other device, only firmware and a positive channel count are written. On a
            // new row the hardware cell stays DBNull and shows the " " NullValue; on an existing
            // row it keeps its earlier value.
            NveDeviceFound ndi = di as NveDeviceFound;
            if (ndi != null && ndi.hwInfo != null)
            {
                dr[dcFirmwareVer] = ndi.hwInfo.FirmwareVersion;
                dr[dcHwVer] = ndi.hwInfo.HardwareVersion;
                dr[dcCamCount] = ndi.hwInfo.maxChannels;
            }
            else
            {
                // Zero or negative channel counts leave the cell as it was.
                if (di.Channels > 0)
                    dr[dcCamCount] = di.Channels;
                dr[dcFirmwareVer] = di.FirmwareVersion;

            }
            dr.EndEdit();

            // Only rows already shown in the grid are accepted and repainted here. New rows are
            // accepted by searcher_DeviceFound_UpdateTable after Rows.Add.
            if (indexRowView > -1)
            {
                dr.AcceptChanges();
                nDataGridView1.InvalidateRow(indexRowView);
            }
        }

        /// <summary>
        /// Stops searching a free IDispose.Dispose()
        /// </summary>
        private void DeInit(IDeviceSearch searcher)
        {
            // Stop runs before Dispose, and Dispose is called only when the searcher implements
            // IDisposable.
            searcher.Stop();

            IDisposable disp_obj = searcher as IDisposable;
            if (disp_obj != null)
                disp_obj.Dispose();
        }

        /// <summary>
        /// Stops searching
        /// </summary>
        public void Deinit()
        {
            // The timer is stopped first, so no more label updates are queued while the searcher
            // shuts down.
            timerRefresh.Stop();
            DeInit(searcher);

            nveCreator.Dispose();
        }

        /// <summary>
        /// Checks, if device already exists on given address
        /// </summary>
        private bool IsDeviceExistAt(AddressIP adr)
        {
            // Linear scan of the application's device list. Only devices that implement IDeviceIP
            // are checked, and their addresses are compared as numbers through ToLong. The first
            // match returns true.
            for (int i = 0; i < Root.RootObj.Devices.Devices.Count; i++)
                if (Root.RootObj.Devices.Devices[i] is IDeviceIP && ((IDeviceIP)Root.RootObj.Devices.Devices[i]).Address.ToLong() == adr.ToLong())
                    return true;
            return false;
        }
        
        /// <summary>
        /// Event handle for clickin in data grid view - not used
        /// </summary>
        private void nDataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }


        delegate Quasaren.Common.Interfaces.Devices.IDevice CreateDeviceDelegate(ref AddressIP adr);

        delegate void EventDelegate(object sender, EventArgs e);

        /// <summary>
        /// Event provides when the list of searched and founded devices was changed.
        /// </summary>
        public event EventHandler FoundedListChanged;

        /// <summary>
        /// Event for click in close button - provide NDialogForm to close it
        /// </summary>
        public event EventHandler ClickClose;

        /// <summary>
        /// Event - provides when the client wants to close the form
        /// </summary>
        private void OnClickClose(EventArgs e)
        {
            // Does nothing when there are no subscribers.
            if (ClickClose != null)
                ClickClose(this, e);
        }

        /// <summary>
        /// Finds selected row
        /// </summary>
        private int FindRowIndex(AddressIP adr)
        {
            // Searches only the currently selected rows. Any exception is shown with Messager and
            // ends the search with -1. This includes IPAddress.Address, which throws for an IPv6
            // address.
            try
            {
                foreach (DataGridViewRow dgvr in nDataGridView1.SelectedRows)
                {
                    DataRow dr = ((DataRowView)dgvr.DataBoundItem).Row;

                    if (adr.ToLong() == ((IPAddress)dr[dcAddress]).Address)
                        return dgvr.Index;
                }
            }
            catch (Exception ex)
            {
                Quasaren.Common.Static.Messager.MsgShow(ex.ToString(), MessageType.Error);
            }

            return -1;
        }

        /// <summary>
        /// Clears founded list
        /// </summary>
        private void ClearList()
        {
            // Clear raises TableCleared, which zeroes both counters.
            lock (dtFounded)
                dtFounded.Clear();
        }

        /// <summary>
        /// Event handle for add selected device
        /// </summary>
        private void nButtonAddSelected_Click(object sender, EventArgs e)
        {
            var legit_address = new List<AddressIP>();
            foreach (DataGridViewRow dgvr in nDataGridView1.SelectedRows)
            {
                DataRow dr = ((DataRowView)dgvr.DataBoundItem).Row;

                // The address is rebuilt from its string form into an AddressIP. The device type
                // is read from the DeviceTypeSupported object that SetRowData stored.
                AddressIP adr = new AddressIP(((IPAddress)dr[dcAddress]).ToString());
                DeviceType dt = ((Common.Base.Devices.DeviceTypeSupported)dr[dcDeviceType]).deviceType;

                legit_address.Add(adr);

                // Each selected row goes to CreateDevice on a thread-pool thread as an object
                // array holding the address, device type, DataRow and grid row index. The click
                // handler returns without waiting for these to finish.
                ThreadPool.QueueUserWorkItem(new WaitCallback(CreateDevice),
                    new object[] { adr, dt, dr, dgvr.Index });
            }
        }

        object syncCreateDevice = new object();

        /// <summary>
        /// Event handle for select all button
        /// </summary>
        private void nButtonSelectAll_Click(object sender, EventArgs e)
        {
            // The grid uses FullRowSelect, so setting Selected on each row selects the whole row.
            for (int i = 0; i < nDataGridView1.Rows.Count; i++)
                nDataGridView1.Rows[i].Selected = true;
        }

        /// <summary>
        /// Event handle for deselect button
        /// </summary>
        private void nButtonDeselect_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < nDataGridView1.Rows.Count; i++)
                nDataGridView1.Rows[i].Selected = false;
        }

        /// <summary>
        /// Event handle for close button
        /// </summary>
        private void nButtonClose_Click(object sender, EventArgs e)
        {
            OnClickClose(new EventArgs());
        }

        /// <summary>
        /// Event handle for refresh button
        /// </summary>
        private void nButtonRefresh_Click(object sender, EventArgs e)
        {   
            // Order matters here. Clearing first zeroes the counters, then the scan count is reset
            // and rows are sorted by address, and only then does the same searcher start again
            // with the handlers attached in InitSearch.
            ClearList();
            OnSearchStarted();
            searcher.Start();
        }

        /// <summary>
        /// Event handle for clicking on checkbox for auto connect
        /// </summary>
        private void checkBoxPlay_CheckedChanged(object sender, EventArgs e)
        {
            // While Play is checked, Connect is forced on and disabled so it cannot be cleared.
            // Unchecking Play enables Connect again but leaves it checked.
            if (checkBoxPlay.Checked)
            { 
                checkBoxConnect.Checked = true;
                checkBoxConnect.Enabled = false;
            }
            else
                checkBoxConnect.Enabled = true;

        }

        private void checkBoxConnect_CheckedChanged(object sender, EventArgs e)
        {

        }

        #region Hamaonize function to Text property
        /// <summary>
        /// The getter always returns text_Text. The setter writes only base.Text, so a value that
        /// is set is never read back through this property.
        /// </summary>
        public override String Text
        {
            get
            {
                return this.text_Text;
            }

            set
            {
                base.Text = value;
            }
        }
        #endregion
    }

}
