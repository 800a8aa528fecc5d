namespace Quasaren.QuasarenPlayer
{
    using WeifenLuo.WinFormsUI.Docking;
    using Quasaren.Common.Enums;
    using Quasaren.Common.Static;
    using Quasaren.Common.Interfaces;
    using Quasaren.Forms.NBase_GUI.Controls;
    using Quasaren.Root;
    using System;

    /// <summary>
    /// Contains static methods and properties to be used on program environment.
    /// </summary>
    public class Root : Common.Root
    {
        /// <summary>
        /// Refers to property grid used to customize general config.
        /// </summary>
        private static NPropertyGrid nPropertyGrid = null;

        /// <summary>
        /// Shows any exception to the user and returns Error; otherwise returns Success.
        /// </summary>
        private static ReturnCode InitializeRootObj(ref SQuasarenRoot root)
        {
            try
            {                
            }
            catch (Exception ex)
            {
                Messager.MsgShow(ex.ToString(), MessageType.Error);
                return ReturnCode.Error;
            }
            return ReturnCode.Success;
        }

        /// <summary>
        /// Refers to property grid used to customize general config.
        /// </summary>
        public static NPropertyGrid NPropertyGrid
        {
            // One grid shared by the whole program; it stays null until something assigns it.
            get
            {
                return nPropertyGrid;
            }
            set
            {
                nPropertyGrid = value;
            }
        }

        /// <summary>
        /// Null when BaseQuasarenRoot is unset or is not an SQuasarenRoot.
        /// </summary>
        public static SQuasarenRoot RootObj => Common.Root.BaseQuasarenRoot as SQuasarenRoot;

        /// <summary>
        /// Represents opened "Server" DockPanel by client.
        /// </summary>
        private static DockPanel dockPanelOnTheServer = null;

        /// <summary>
        /// Represents opened "Server" DockPanel by client.
        /// </summary>
        public static DockPanel DockPanelOnTheServer
        {
            // Shared by the whole program; it stays null until a caller assigns a panel.
            get
            {
                return dockPanelOnTheServer;
            }
            set
            {
                dockPanelOnTheServer = value;
            }
        }

    }
}
