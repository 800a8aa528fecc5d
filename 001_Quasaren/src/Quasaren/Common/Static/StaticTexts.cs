/*
 * Holds the interface texts of every program as public static fields with English defaults, so
 * code reads them directly and they work before any language is loaded. UpdataTranslation hands
 * the class's type to the globalizer, which overwrites the fields in place. A string read and
 * stored before that call keeps its English value, because strings are immutable and the stored
 * copy is not updated.
 */
namespace Quasaren.Common.Static
{
    /// <summary>
    /// Texts shown by every program, in English; UpdataTranslation replaces them from the current
    /// language file.
    /// </summary>
    public static class StaticTexts
    {
        /// <summary>
        /// The fields are not readonly because the translation writes them. Any code that assigns
        /// one changes it for every reader until it is overwritten again.
        /// </summary>
        public static string text_ActiveDirectoryInformation = "Click Login to log in to the program with your Active Directory account.";
        public static string text_Active_Directory_Authentication = "Active Directory authentication";
        public static string text_Admin = "Administrator";
        public static string text_AppStartedAfterUncleanShutdown = "Application started after an unclean shutdown";
        public static string text_ApplicationModeWillBeChanged = "The application mode will be changed.";
        public static string text_CanNotConnectToServer = "Cannot connect to the server";
        public static string text_Cancel = "Cancel";
        /// <summary>
        /// Same English text as text_error, but a separate field, so the two can be translated
        /// differently.
        /// </summary>
        public static string text_CaptionError = "Error";
        public static string text_CaptionInformation = "Information";
        public static string text_CaptionWarning = "Warning";
        public static string text_ChangeClientServer = "Change client / server mode";
        public static string text_ChangePassword = "Change password";
        public static string text_CheckingForUpdates = "Checking for updates...";
        /// <summary>
        /// The product name is part of the text itself and is not taken from Root.AppName, so
        /// changing AppName leaves these texts as they are.
        /// </summary>
        public static string text_CloseQUASAREN = "Close QUASAREN";
        public static string text_CloseShell = "Close shell";
        public static string text_Close_Closing = "Closing";
        public static string text_Closed = "Closed";
        public static string text_ConfirmNewPassword = "Confirm new password";
        public static string text_ContinueAsk = "Do you want to continue?";
        public static string text_ControlPanel = "Control panel";
        public static string text_DateTime = "Date and time";
        public static string text_DefaultPasswordEnteredWarning = "The default password was entered. Please set a different password.";
        public static string text_DeviceImportFail = "Device import failed";
        public static string text_DeviceImportSucceeded = "Devices imported";
        public static string text_DeviceWillBeRestarted = "The device will be restarted.";
        public static string text_DeviceWillBeTurnedOff = "The device will be turned off.";
        public static string text_DiskManagement = "Disk management";
        public static string text_Downloading = "Downloading...";
        public static string text_EdgeBrowser = "Web browser";
        public static string text_EnterNewPassword = "Enter new password";
        public static string text_ErrorInFileHeader = "Error in file header";
        public static string text_Explorer = "Explorer";
        public static string text_ExportDevicesToXML = "Export devices to XML";
        public static string text_Failed = "Failed";
        public static string text_Groups = "Groups";
        public static string text_Help = "Help";
        public static string text_ImportDevicesFromXML = "Import devices from XML";
        public static string text_InitializationFailed = "initialization failed";
        public static string text_Initialized = "initialized";
        public static string text_InputOutputConfigure = "Inputs / outputs configuration";
        public static string text_Language = "Language";
        public static string text_Licenses_Licensing = "Licenses";
        public static string text_LogAplicationLoggedIn = "User logged in";
        public static string text_LogAplicationOn = "Application started";
        public static string text_LogIn = "Log in";
        public static string text_Log_In_method = "Log in method";
        public static string text_LoginTitle = "Login";
        public static string text_Module = "Module";
        public static string text_Network = "Network";
        public static string text_No = "No";
        public static string text_NoUpdateAvailable = "No update available";
        public static string text_NotFoundAnyUpdates = "No updates were found";
        public static string text_OK = "OK";
        public static string text_OSShutingDownStopped = "Shutting down the operating system was stopped.";
        public static string text_Online = "Online";
        public static string text_PasswordCanNotbeEmpty = "The password cannot be empty";
        public static string text_PasswordsDoNotMatch = "The passwords do not match";
        public static string text_PleaseRestartTheNMStoApplyTheChanges = "Please restart QUASAREN to apply the changes.";
        public static string text_QUASARENManagement = "QUASAREN management";
        public static string text_QUASAREN_Standard_Authentication = "QUASAREN standard authentication";
        public static string text_QuasarenClosing = "QUASAREN is closing";
        public static string text_QuasarenRunning = "QUASAREN is running";
        public static string text_QuasarenStarting = "QUASAREN is starting";
        public static string text_QuasarenStopped = "QUASAREN is stopped";
        public static string text_ReadFileError = "Error reading the file";
        public static string text_RecordExportAvi = "Export recordings to AVI";
        public static string text_RecordExportQuasaren = "Export recordings";
        public static string text_RecordingsInfo = "Recordings information";
        public static string text_RemoteDesktop = "Remote desktop";
        public static string text_RemoteSupport = "Remote support";
        public static string text_RestartComputer = "Restart computer";
        public static string text_RestartQUASAREN = "Restart QUASAREN";
        public static string text_ScreenshotsViewer = "Screenshots viewer";
        public static string text_SelectFile = "Select file";
        public static string text_SelectLanguage = "Select language";
        public static string text_SelectedFileFoesNotContainsAnyUpdates = "The selected file does not contain any updates";
        public static string text_SetDifferentPassword = "Set a different password";
        public static string text_SetPassword = "Set password";
        public static string text_SignatureVerification = "Signature verification";
        public static string text_SignatureVerificationFailed = "Signature verification failed";
        public static string text_SystemConfiguration = "System configuration";
        public static string text_SystemEvents = "System events";
        public static string text_SystemIsNotSecureWithDefaultPassword = "The system is not secure with the default password.";
        public static string text_TaskManager = "Task manager";
        public static string text_TemperatureMeasurements = "Temperature measurements";
        public static string text_TheQuasarenWillBeStopped = "QUASAREN will be stopped.";
        public static string text_TheShellWillBeClosed = "The shell will be closed.";
        public static string text_TurnOffComputer = "Turn off computer";
        public static string text_UnableStartUpdate = "Unable to start the update";
        public static string text_Update = "Update";
        public static string text_UpdatingTo = "Updating to";
        public static string text_WarningCapsLockIsOn = "Caps Lock is on";
        public static string text_WindowsSettings = "Windows settings";
        public static string text_WrongUserOrPassword = "Wrong user or password";
        public static string text_Yes = "Yes";
        /// <summary>
        /// The lower-case names come after the capitalised ones because the list is in ordinal
        /// order, with capitals first; new texts go in by the same order.
        /// </summary>
        public static string text_added = "added";
        public static string text_applicationSettings = "Application settings";
        public static string text_clear = "Clear";
        public static string text_configurationBackup = "Configuration backup";
        public static string text_confirm = "Confirmation";
        public static string text_confirmationLogin = "Confirming user";
        /// <summary>
        /// Same English as text_password, kept as its own field so each can be translated
        /// separately.
        /// </summary>
        public static string text_confirmationPassword = "Password";
        public static string text_currentEventLog = "Current event log";
        public static string text_devices = "Devices";
        public static string text_error = "Error";
        public static string text_errorConf = "Configuration error";
        public static string text_fatalErrorAplicationClosing = "Fatal error, the application is closing.";
        public static string text_file = "File";
        public static string text_firewall = "Firewall";
        public static string text_folder = "Folder";
        public static string text_folderContainsIncorrectData = "The folder contains incorrect data";
        public static string text_from = "From";
        public static string text_loggingError = "Logging error";
        public static string text_password = "Password";
        public static string text_playback = "Playback";
        public static string text_player = "Player";
        public static string text_posAndAnalyticsConfig = "POS and analytics configuration";
        public static string text_posAndAnalyticsSearch = "POS and analytics search";
        public static string text_priorityHigh = "High";
        public static string text_priorityLow = "Low";
        public static string text_priorityMedium = "Medium";
        public static string text_readingSettingsSuccesfull = "Settings read successfully";
        public static string text_restoreConfiguration = "Restore configuration";
        /// <summary>
        /// Ends with a space so a version text can be appended straight after it: "Running server,
        /// version " + x reads "Running server, version x".
        /// </summary>
        public static string text_runningServer = "Running server, version ";
        public static string text_user = "User";
        public static string text_userLogedOff = "User logged off";
        public static string text_video = "Video";
        public static string text_wizard = "Wizard";

        /// <summary>Reads every text anew from the language loaded by Globalizator.Run.</summary>
        public static void UpdataTranslation()
        {
            // Works on the type itself, as the class is static and has no instance to pass. Code
            // that stored a text earlier must read the field again to see the new language.
            Quasaren.Globalizator.Globalizator.TranslateStrings(typeof(StaticTexts), "");
        }
    }
}
