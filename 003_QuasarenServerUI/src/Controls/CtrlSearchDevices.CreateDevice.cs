using System.Data;
using System.Windows.Forms;
using Quasaren.Common.Base;
using Quasaren.Common.Base.Devices;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.Devices.IP;
using Quasaren.Devices.Nve;

namespace Quasaren.ServerUI.Controls
{
    public partial class CtrlSearchDevices
    {
        /// <summary>
        /// Adds one selected found device (work item of nButtonAddSelected_Click: address, device
        /// type, data row, grid row index) to the root object, unless one already exists at the
        /// address. With Connect checked it connects it, with Play also runs its cameras. The row
        /// shows Adding, then Added, Exists or Failed.
        /// </summary>
        private void CreateDevice(object state)
        {
            object[] prm = (object[])state;
            AddressIP adr = (AddressIP)prm[0];
            DeviceType type = (DeviceType)prm[1];
            DataRow row = (DataRow)prm[2];
            int rowIndex = (int)prm[3];

            lock (syncCreateDevice)
            {
                if (IsDeviceExistAt(adr))
                {
                    SetRowState(row, rowIndex, DetectigState.Exists);
                    return;
                }
                SetRowState(row, rowIndex, DetectigState.Adding);

                var device = NveCreator.CreateDevice(adr, type);
                if (device == null)
                {
                    SetRowState(row, rowIndex, DetectigState.Failed);
                    return;
                }
                Root.RootObj.Devices.Add(device);

                bool connect = false, play = false;
                Invoke(new MethodInvoker(() => { connect = checkBoxConnect.Checked; play = checkBoxPlay.Checked; }));
                if (connect && device.Connect() == ReturnCode.Ok && play)
                    device.RunAllCameras();
                SetRowState(row, rowIndex, DetectigState.Added);
            }
        }

        private void SetRowState(DataRow row, int rowIndex, DetectigState detectigState)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                row[dcState] = new DetectingStates(detectigState);
                if (rowIndex >= 0 && rowIndex < nDataGridView1.Rows.Count)
                    UdateRowColor(nDataGridView1.Rows[rowIndex]);
            }));
        }
    }
}
