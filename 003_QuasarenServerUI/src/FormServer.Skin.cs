/*
 * Applies the server form's skin in two steps that share one asset folder. InitializeToolStrip
 * gives each toolbar button five images read from disk, one for each visual state property.
 * InitializeControlsColors sets the image list's transparent colour, the main menu background and
 * the font colour pair of each menu item from CalsavexPalette.BasePalette. Both methods build
 * every file path by appending a bare file name to PaletteSingleton.LayoutPath, so that value
 * alone decides which folder the images come from. The two methods set properties on different
 * controls, so neither relies on the other having run first.
 */
using System.Windows.Forms;

using Quasaren.Forms.NBase_GUI;
using CalsavexPalette = Quasaren.Forms.NBase_GUI.CalsavexPalette;

using Quasaren.Common.Interfaces;

namespace Quasaren.ServerUI
{
    using Quasaren.Forms.NBase_GUI.Controls.Menu;
    using System.Drawing;

    public partial class FormServer : Form, IState
    {
        /// <summary>
        /// Each path is made by plain string concatenation, so unless PaletteSingleton.LayoutPath
        /// already ends with a separator, a name like "ptz_on.png" is glued onto the folder name
        /// itself. Image.FromFile throws FileNotFoundException for a missing file and
        /// OutOfMemoryException for a file GDI+ cannot decode. The assignments run one after
        /// another with no handling, so a failure leaves earlier buttons skinned and later ones
        /// unchanged.
        /// </summary>
        private void InitializeToolStrip()
        {
            // View control
            nToolStripButtonVideo.Image = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal1.png");
            // Image and ImageNormal read the same file through two separate FromFile calls, which
            // gives two independent Image objects. Image.FromFile also keeps each file open until
            // its Image is disposed, so the skin files stay locked while the buttons hold them.
            nToolStripButtonVideo.ImageActive = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_on1.png");
            nToolStripButtonVideo.ImageDisabled = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_unactive1.png"); ;
            nToolStripButtonVideo.ImageNormal = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal1.png");
            nToolStripButtonVideo.ImageOver = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_over1.png");

            // The numeric suffix in each file name matches the suffix of the button it is assigned
            // to, and the unsuffixed button uses the files ending in 1. The buttons are filled in
            // the order 1, 3, 4, 5, 6, 2; that order only matters for where a failed load stops.
            nToolStripButtonVideo_3.Image = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal3.png");
            nToolStripButtonVideo_3.ImageActive = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_on3.png");
            nToolStripButtonVideo_3.ImageDisabled = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_unactive3.png"); ;
            nToolStripButtonVideo_3.ImageNormal = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal3.png");
            nToolStripButtonVideo_3.ImageOver = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_over3.png");

            nToolStripButtonVideo_4.Image = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal4.png");
            nToolStripButtonVideo_4.ImageActive = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_on4.png");
            nToolStripButtonVideo_4.ImageDisabled = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_unactive4.png"); ;
            nToolStripButtonVideo_4.ImageNormal = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal4.png");
            nToolStripButtonVideo_4.ImageOver = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_over4.png");
            

            nToolStripButtonVideo_5.Image = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal5.png");
            nToolStripButtonVideo_5.ImageActive = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_on5.png");
            nToolStripButtonVideo_5.ImageDisabled = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_unactive5.png");
            nToolStripButtonVideo_5.ImageNormal = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal5.png");
            nToolStripButtonVideo_5.ImageOver = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_over5.png");

            nToolStripButtonVideo_6.Image = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal6.png");
            nToolStripButtonVideo_6.ImageActive = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_on6.png");
            nToolStripButtonVideo_6.ImageDisabled = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_unactive6.png");
            nToolStripButtonVideo_6.ImageNormal = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal6.png");
            nToolStripButtonVideo_6.ImageOver = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_over6.png");

            nToolStripButtonVideo_2.Image = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal2.png");
            nToolStripButtonVideo_2.ImageActive = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_on2.png");
            nToolStripButtonVideo_2.ImageDisabled = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_unactive2.png");
            nToolStripButtonVideo_2.ImageNormal = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_normal2.png");
            nToolStripButtonVideo_2.ImageOver = Image.FromFile(PaletteSingleton.LayoutPath + "podzialy_over2.png");


            // Player
            nToolStripButtonPlayer.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // Only this button has its DisplayStyle set in this method, and it is set to Image, so
            // the button shows its picture without text.
            nToolStripButtonPlayer.Image = Image.FromFile(PaletteSingleton.LayoutPath + "player_normal.png");
            nToolStripButtonPlayer.ImageActive = Image.FromFile(PaletteSingleton.LayoutPath + "player_on.png");
            nToolStripButtonPlayer.ImageDisabled = Image.FromFile(PaletteSingleton.LayoutPath + "player_unactive.png");
            nToolStripButtonPlayer.ImageNormal = Image.FromFile(PaletteSingleton.LayoutPath + "player_normal.png");
            nToolStripButtonPlayer.ImageOver = Image.FromFile(PaletteSingleton.LayoutPath + "player_over.png");

            // PTZ
            nToolStripButtonPTZ.Image = Image.FromFile(PaletteSingleton.LayoutPath + "ptz_normal.png");
            // The PTZ, devices, logs and settings buttons follow the same five-property pattern
            // with normal, on, unactive and over files. The normal file is loaded twice, once for
            // Image and once for ImageNormal.
            nToolStripButtonPTZ.ImageActive = Image.FromFile(PaletteSingleton.LayoutPath + "ptz_on.png");
            nToolStripButtonPTZ.ImageDisabled = Image.FromFile(PaletteSingleton.LayoutPath + "ptz_unactive.png");
            nToolStripButtonPTZ.ImageNormal = Image.FromFile(PaletteSingleton.LayoutPath + "ptz_normal.png");
            nToolStripButtonPTZ.ImageOver = Image.FromFile(PaletteSingleton.LayoutPath + "ptz_over.png");

            // Devices
            nToolStripButtonDevices.Image = Image.FromFile(PaletteSingleton.LayoutPath + "urzadzenia_normal.png");
            nToolStripButtonDevices.ImageActive = Image.FromFile(PaletteSingleton.LayoutPath + "urzadzenia_on.png");
            nToolStripButtonDevices.ImageDisabled = Image.FromFile(PaletteSingleton.LayoutPath + "urzadzenia_unactive.png");
            nToolStripButtonDevices.ImageNormal = Image.FromFile(PaletteSingleton.LayoutPath + "urzadzenia_normal.png");
            nToolStripButtonDevices.ImageOver = Image.FromFile(PaletteSingleton.LayoutPath + "urzadzenia_over.png");

            // Log
            nToolStripButtonLogs.Image = Image.FromFile(PaletteSingleton.LayoutPath + "logi_normal.png");
            nToolStripButtonLogs.ImageActive = Image.FromFile(PaletteSingleton.LayoutPath + "logi_on.png");
            // The disabled-state file here is named "logi_unactiv.png", so the asset on disk must
            // carry exactly that name for this load to succeed.
            nToolStripButtonLogs.ImageDisabled = Image.FromFile(PaletteSingleton.LayoutPath + "logi_unactiv.png");
            nToolStripButtonLogs.ImageNormal = Image.FromFile(PaletteSingleton.LayoutPath + "logi_normal.png");
            nToolStripButtonLogs.ImageOver = Image.FromFile(PaletteSingleton.LayoutPath + "logi_over.png"); 
                       
            // Settings         
            nToolStripButtonSettings.Image = Image.FromFile(PaletteSingleton.LayoutPath + "settings_normal.png");
            nToolStripButtonSettings.ImageActive = Image.FromFile(PaletteSingleton.LayoutPath + "settings_on.png");
            nToolStripButtonSettings.ImageDisabled = Image.FromFile(PaletteSingleton.LayoutPath + "settings_unactive.png");
            nToolStripButtonSettings.ImageNormal = Image.FromFile(PaletteSingleton.LayoutPath + "settings_normal.png");
            nToolStripButtonSettings.ImageOver = Image.FromFile(PaletteSingleton.LayoutPath + "settings_over.png");
        }

        /// <summary>
        /// This method sets colours from CalsavexPalette.BasePalette, but it still reads one file
        /// through PaletteSingleton.LayoutPath. That means it can throw the same file exceptions as
        /// InitializeToolStrip.
        /// </summary>
        private void InitializeControlsColors()
        {
            // Pixels in the imageList images that match this colour are treated as transparent
            // when those images are drawn.
            imageList.TransparentColor = CalsavexPalette.BasePalette.Transparent;

            // The menu bar background comes from the same BasePalette as the item font colours
            // below, so changing the palette changes both together.
            mainMenu.BackColor = CalsavexPalette.BasePalette.BlackLight;

            // Every menu item in this method gets the same pair of colours: Silver for
            // OffSecondColorFont and LightGray for OnSecondColorFont. A new menu item needs both
            // assignments to look like its siblings.
            menuItemFile.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            menuItemFile.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            menuItemLoadLayout.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            menuItemLoadLayout.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            menuItemSaveLayout.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            menuItemSaveLayout.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            // The toolbar-style save and load items receive the identical pair as the layout menu
            // items above them, even though their type prefix differs.
            nToolStripMenuItemSave.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            nToolStripMenuItemSave.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            nToolStripMenuItemLoad.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            nToolStripMenuItemLoad.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            menuItemClose.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            menuItemClose.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            menuItemCloseAll.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            menuItemCloseAll.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            menuItemCloseAllButThisOne.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            menuItemCloseAllButThisOne.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            // The login and logout items are coloured like the rest. Nothing here depends on
            // whether a user is currently logged in.
            nToolStripMenuItem_login.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            nToolStripMenuItem_login.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            menuItem_Logout.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            menuItem_Logout.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            menuItemView.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            menuItemView.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            menuItemPropertyWindow.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            menuItemPropertyWindow.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
            // The image is assigned before this item's two colour lines. If loading devices.png
            // throws, menuItemDevices keeps its previous font colours, while every item above it
            // has already been recoloured.
            menuItemDevices.Image = Image.FromFile(PaletteSingleton.LayoutPath + "devices.png");
            menuItemDevices.OffSecondColorFont = CalsavexPalette.BasePalette.Silver;
            menuItemDevices.OnSecondColorFont = CalsavexPalette.BasePalette.LightGray;
        }
    }
}
