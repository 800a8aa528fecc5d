/*
 * Extends Quasaren.Common.Root with static slots for UI objects that the server UI's forms share:
 * a property grid, the server dock panel, the schedule form and the recorder form. RootObj offers
 * a typed view of the common root object. The slots are plain static fields with no locking, and
 * each one stays null until some code assigns it.
 */
using Quasaren.Common.Base;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Enums;
using Quasaren.Common.Static;
using Quasaren.Common.Configuration;
using Quasaren.Forms.NBase_GUI.Controls;
using Quasaren.Root;
using TransFile = Quasaren.Globalizator.Globalizator;
using System.Windows.Forms;

namespace Quasaren.ServerUI
{
    public class Root : Quasaren.Common.Root
    {
        static NPropertyGrid nPropertyGrid;
        static WeifenLuo.WinFormsUI.Docking.DockPanel dockPanelOnTheServer;
        static Quasaren.QuasarenSchedule.Forms.FormSchedule formSchedule;
        static Quasaren.FileSystem.NRecorder_GUI.Forms.RecorderForm      formRecorder;        

        /// <summary>
        /// Always returns OK and leaves root unchanged.
        /// </summary>
        static ReturnCode InitializeRootObj(ref SQuasarenRoot root)
        {
            return ReturnCode.OK;
        }

        public static NPropertyGrid NPropertyGrid
        {
            get { return nPropertyGrid; }
            set { nPropertyGrid = value; }
        }

        /// <summary>
        /// Program reads RootObj.Stats right after the splash, so a missing or differently typed
        /// root fails there.
        /// </summary>
        public static SQuasarenRoot RootObj
        {
            // Returns null when BaseQuasarenRoot is not set or is not an SQuasarenRoot.
            get { return Quasaren.Common.Root.BaseQuasarenRoot as SQuasarenRoot; }
        }

        public static WeifenLuo.WinFormsUI.Docking.DockPanel DockPanelOnTheServer
        {
            get { return dockPanelOnTheServer; }
            set { dockPanelOnTheServer = value; }
        }
        
        public static Quasaren.QuasarenSchedule.Forms.FormSchedule FormSchedule
        {
            get { return formSchedule; }
            set { formSchedule = value; }
        }
        
        public static Quasaren.FileSystem.NRecorder_GUI.Forms.RecorderForm FormRecorder
        {
            get { return formRecorder; }
            set { formRecorder = value; }
        }        
    }

}
