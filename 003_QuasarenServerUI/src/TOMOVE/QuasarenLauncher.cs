using Licensing.Common.Interfaces;
using Licensing.Common.Models;
using Licensing.Core;
using Licensing.External.GrpcClientImplementation;
using Licensing.External.GrpcClientImplementation.Data;
using Licensing.External.Interfaces;
using Licensing.External.Interfaces.Configuration;
using Licensing.External.Interfaces.Data;
using Microsoft.Extensions.DependencyInjection;
using Quasaren.Common;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.InputOutput.IO;
using Quasaren.Common.Interfaces.IntegrityManager;
using Quasaren.Common.Interfaces.Licenses;
using Quasaren.Common.Interfaces.ServiceLocator;
using Quasaren.Common.Interfaces.WatchDog;
using Quasaren.Common.QuasarenLogger;
using Quasaren.Common.ServiceLocator;
using Quasaren.Common.Static;
using Quasaren.Common.TimeChangeMonitor;
using Quasaren.Common.WebServer;
using Quasaren.Common.WebServer.Abstractions;
using Quasaren.Net.ApplicationServers.Common;
using System;
using System.Collections.Generic;
using Quasaren.Common.Enums.LogSystem;
using TalraRo.Enums;

#pragma warning disable IDE0160 // Convert to file-scoped namespace

namespace Quasaren.ServerUI.TOMOVE
{
    /// <summary>
    /// Runs the server startup on its own thread, writes progress to StartScreen.txt and the
    /// EventLog event, and reports one overall code through the status callback.
    /// </summary>
    public class QuasarenLauncher : ICmd
    {
        private static string fileName = "StartScreen.txt";

        private QuasarenLauncher.StatusCallback callback;
        private System.IO.FileStream fs;
        private System.IO.StreamWriter sw;
        private System.Threading.Thread thr;
        private int progress;


        public void AddCallback(StatusCallback funkcja)
        {
            callback += funkcja;
        }

        /// <summary>
        /// Runs the whole startup sequence and combines the results of the checks before and after
        /// start into one code.
        /// </summary>
        private void LoadQuasaren()
        {
            System.Threading.Thread.Sleep(1000);
            Quasaren.Base.QuasarenEventHandlerElements.Deserialize(Paths.ConfigurationDirectory + @"\IOWindowManagement.nconfig");

            WarningsCode code1 = BeforeStartQuasaren();
            SetSystemRegisters();
            StartQuasaren();
            WarningsCode code2 = AfterStartQuasaren();

            if (!Root.IsClientMode)
            {
              Quasaren.Configuration.NTPAutomation.InitializeNtpServer(Root.IsW32TimeService);
            }

            // Error outranks Warning. Any other pair of codes, including the Configuring that
            // AfterStartQuasaren returns when the disks are fine, ends as Ready.
            WarningsCode warningsCode = WarningsCode.Ready;
            if (code1 == WarningsCode.Error || code2 == WarningsCode.Error)
            {
                warningsCode = WarningsCode.Error;
            }
            else if (code1 == WarningsCode.Warning || code2 == WarningsCode.Warning)
            {
                warningsCode = WarningsCode.Warning;
            }
            Root.AviExport = new AVIExport.AviExport_Engine.AviExport();
            try
            {
                AviBackup_GUI.Controls.ExportQueueCtrl.ExportQueue.Instance.LoadFromFile();
            }
            catch (Exception)
            {
            }
            // Precondition: AddCallback must be called before Run, because Invoke on a null
            // delegate throws. The callback runs on the loader thread, not on the thread that
            // called Run.
            callback.Invoke(warningsCode);
        }

        /// <summary>Sets system registries.</summary>
        private void SetSystemRegisters()
        {
            if (QuasarenUtilities.WindowsOS.WindowsRegisters.AllowEncryptionOracleExist)
            {
                QuasarenUtilities.WindowsOS.WindowsRegisters.Create_AllowEncryptionOracle();
            }
        }


        public QuasarenLauncher()
        {
            InicializeFile();
        }

        public void Run()
        {
            // The thread is foreground, so the process cannot exit until LoadQuasaren has finished.
            thr = new System.Threading.Thread(new System.Threading.ThreadStart(this.LoadQuasaren));
            thr.IsBackground = false;
            thr.Start();
        }

        public void Close()
        {
            try
            {
                CloseFile();
            }
            catch (Exception)
            {
            }
        }

        private void InicializeFile()
        {
            // The startup log is recreated on each run, replacing the previous file. Failures are
            // ignored, which leaves the writer unset.
            System.IO.FileInfo fi = new System.IO.FileInfo(System.IO.Path.Combine(Paths.LogDirectory, fileName));
            try
            {
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }
                if (fi.Exists)
                {
                    fi.Delete();
                }
                fs = fi.Create();
                sw = new System.IO.StreamWriter(fs);
            }
            catch (Exception)
            {
            }
        }

        private void CloseFile()
        {
            // The writer is closed before the stream it wraps, so buffered text is flushed into
            // the stream first.
            sw.Close();
            fs.Close();
        }

        #region BeforeStartQUASAREN

        private WarningsCode BeforeStartQuasaren()
        {
            try
            {
                //'true' if antispyware wylaczone
                var isAntispywareOff = QuasarenUtilities.WindowsOS.RegistryManager.Privileges.Get_WindowsDefender_DisableAntiSpyware != QuasarenUtilities.WindowsOS.RegistryManager.RegistryState.Active;
                //'true' if firewall wlaczony
                var isFirewallOnPublicStandard = (QuasarenUtilities.WindowsOS.RegistryManager.Privileges.Get_FirewallStandardProfile_EnableFirewall == QuasarenUtilities.WindowsOS.RegistryManager.RegistryState.Active &&
                  QuasarenUtilities.WindowsOS.RegistryManager.Privileges.Get_FirewallPublicProfile_EnableFirewall == QuasarenUtilities.WindowsOS.RegistryManager.RegistryState.Active);
                //'true' if User Access Control wlaczone
                var isUAC = (QuasarenUtilities.WindowsOS.RegistryManager.Privileges.Get_EnableLUA == QuasarenUtilities.WindowsOS.RegistryManager.RegistryState.Active);

                if (!isFirewallOnPublicStandard && !isFirewallOnPublicStandard)
                {
                  AddText("Warning - Not recommended Firewall System Settings", WarningsCode.Warning);
                }

                bool isAdmin = QuasarenUtilities.WindowsOS.UserOS.IsInAdminRole();

                // Any one of these four conditions turns the result into Warning.
                if (!isAdmin || !isAntispywareOff || !isFirewallOnPublicStandard || !isUAC)
                {
                    return WarningsCode.Warning;
                }

            }
            catch (Exception ex)
            {
                if (Root.LogSystemObject != null)
                    Root.LogSystemObject.AddLogException("QUASAREN BeforeStartQuasaren exception: " + ex.Message);
            }

            return WarningsCode.Ready;
        }

        #endregion



        #region StartQUASAREN

        private void StartQuasaren()
        {
            try
            {
                InitialConfiguration();
            }
            catch (Exception ex)
            {
                Root.LogException(ex);
            }

            try
            {
                PrepareFirstModulesClaster();
            }
            catch (Exception ex)
            {
                AddText(StaticTexts.text_errorConf, WarningsCode.Warning);
                Root.LogException("QUASAREN starting exception: " + ex.Message);
            }

            try
            {
                Root.AdditionalLog = new Quasaren.LogSystem.LogSystem_Engine.Nlog.QuasarenLog();
                Root.ServerSettings = new QuasarenServerSettings();

                QuasarenUtilities.WindowsOS.SystemManager.DisableHttpError();
                QuasarenUtilities.WindowsOS.SystemManager.DeleteHttpErrorLogs();
            }
            catch (Exception ex)
            {
                AddText(ex.ToString(), WarningsCode.Error);
            }

            // The firewall, QUASAREN, RTSP, web and playback servers are created only when not in
            // client mode.
            if (!Root.IsClientMode)
            {
                PrepareClientModulesClaster();
            }

            //do ServiceLocatora wrzucamy wszystkie potrzebne serwisy
            try
            {
                IServiceCollection collection = new ServiceCollection();

                collection.AddSingleton<Seldelor.Utilities.Interfaces.IHardwareIdProvider, Seldelor.Utilities.Providers.HardwareIdProvider>();

                collection.AddSingleton<ILicenseHelpers, LicenseHelpers>();
                collection.AddSingleton<ILicensingManager, LicensingManager>();

                collection
                    .AddSingleton<ILicensingServerUrlProvider, LicensingServerUrlProvider>()
                    .AddSingleton<IIntegrationTypeProvider, IntegrationTypeProvider>()
                    .AddSingleton<ILicensingServerApi, GrpcLicensingServerApi>()
                    .AddSingleton<ILicensingInfoConfig<LicenseComponentVss>, LicensingInfoConfig<LicenseComponentVss>>()
                    .AddSingleton<ILicensingInfo<LicenseComponentVss>, LicensingInfo<LicenseComponentVss>>()
                    .AddSingleton<IDevicesPointsProvider, PointsProvider.DevicePointsProvider>()
                    .AddSingleton<IOfflineDataEncryption, OfflineDataEncryption>()
                    .AddSingleton<IOfflineOperationsCache, OfflineOperationsCache>();

                collection.AddSingleton<Licensing.Utilities.Interfaces.IFilePickerService, FilePickerService>();
                collection.AddSingleton<Licensing.Utilities.Interfaces.ITranslator, Translator>();
                collection.AddSingleton<Licensing.Utilities.Interfaces.IPdfFileService, Licensing.Utilities.PdfFileService>();


                // The factory reads Root.LogSystemObject when the service is first resolved, so it
                // depends on PrepareFirstModulesClaster having set it earlier.
                collection.AddSingleton(provider => Root.LogSystemObject);

                collection.AddSingleton<IClock, SystemClock>()
                    .AddSingleton<TimeChangeMonitor>();

                collection.AddSingleton<AppSettingsManager>();
#if NET
                // IWebConfigurationProvider and IWebServerSettings both resolve to the same
                // AppSettingsManager.Configuration instance.
                collection.AddSingleton<IWebConfigurationProvider, IWebConfigurationProvider>(p => p.GetRequiredService<AppSettingsManager>().Configuration);

                collection.AddSingleton<ICertificateServerSettings, TemporaryCertificateServerSettings>();

                // Root.QuasarenServer is set only in server mode. In client mode the cast gives null,
                // so these providers resolve to null.
                collection.AddSingleton<WebServer.Common.Infrastructure.Abstractions.IPlaybackSourceProvider, WebServer.Common.Infrastructure.Abstractions.IPlaybackSourceProvider>(p => Root.QuasarenServer as WebServer.Common.Infrastructure.Abstractions.IPlaybackSourceProvider);
                collection.AddSingleton<WebServer.Common.Infrastructure.Abstractions.ILiveSourceProvider, WebServer.Common.Infrastructure.Abstractions.ILiveSourceProvider>(p => Root.QuasarenServer as WebServer.Common.Infrastructure.Abstractions.ILiveSourceProvider);

                new WebServerConfigurator().Configure(collection);

                WebServer.Common.API.WebServiceCommon.AddCommmonVssServices(collection);
                WebServer.Infrastructure.Extensions.AddWebServerInfrastructure(collection);

                collection.AddSingleton<ICertificateProvider, SSLCertificateProvider>();

                collection.AddSingleton<IWebServerSettings, IWebServerSettings>(p => p.GetRequiredService<AppSettingsManager>().Configuration);
#endif
                collection.AddSingleton<Seldelor.Utilities.Logger.ILogger>(QuasarenLogger.Instance.System);

                
#if NET
                collection.AddMediatR(cfg =>
                {
                    cfg.RegisterServicesFromAssemblyContaining<WebServer.Application.DTO.DeviceDto>();
                });

                collection.AddSingleton<Quasaren.Common.WebServer.Abstractions.IWebServer, WebServer.API.WebServer>();
#endif
                
                collection.AddSingleton<IIntegrityJobManager, IntegrityChecker.IntegrityJobManager>();

                Root.ServiceLocator = new QuasarenServiceLocator(collection);
                
                // Services can only be resolved after the locator has been built from the finished
                // collection.
                Root.ApplicationSettingsManager = Root.ServiceLocator.GetService<AppSettingsManager>();

                Root.ServiceLocator.GetService<TimeChangeMonitor>().Start();
            }
            catch (Exception ex)
            {
                Root.LogSystemObject.AddLogException("service locator starting exception: " + ex.Message);
            }

            try
            {
                // If building the locator failed above, this throws and is logged here instead.
                Root.LicenseManager = Root.ServiceLocator.GetService<ILicensingManager>();
                Root.IntegrityJobManager = Root.ServiceLocator.GetService<IIntegrityJobManager>();
            }
            catch (Exception ex)
            {
                Root.LogSystemObject.AddLogException("QUASAREN starting exception: " + ex.Message);
            }

            // Order matters: the second cluster adds the I/O engine and watchdog to Root.InitList,
            // ExecuteInitialization then opens every listed module, and ConfigurationEnding runs
            // only after all of them are open.
            PrepareSecondModulesClaster();
            ExecuteInitialization();
            ConfigurationEnding();

            if (Root.LogSystemObject != null)
            {
                string message = Root.Setup.WasShutDownGracefully ? StaticTexts.text_LogAplicationOn : StaticTexts.text_AppStartedAfterUncleanShutdown;

                Root.LogSystemObject.AddLogApplication(
                  message, Priority.High, LogType.LogApplication, null, null);
            }
            //Warning: application was restarted -> this wuold start QUASAREN next time after power failure and we want to avoid that.
            Root.Setup.WasShutDownGracefully = false;
            Root.Setup.SaveToFile();

            StopWMPService();
        }



        #endregion

        #region AfterStartQUASAREN

        private WarningsCode AfterStartQuasaren()
        {
            bool isError = false;
            List<CmdLine> cmdLines = new List<CmdLine>();

            cmdLines.AddRange(QUASAREN_StartCondition_FreeSpaceOnDisks());

            foreach (CmdLine cmdLine in cmdLines)
            {
                AddText(cmdLine.Text, cmdLine.Code);
                if (cmdLine.Code == WarningsCode.Error)
                {
                    isError = true;
                }
            }

            if (isError)
            {
                return WarningsCode.Error;
            }
            else if (cmdLines.Count > 0)
            {
                return WarningsCode.Warning;
            }

            // Returns Configuring rather than Ready when there is nothing to report. LoadQuasaren
            // treats that the same as Ready.
            return WarningsCode.Configuring;
        }

        private List<CmdLine> QUASAREN_StartCondition_FreeSpaceOnDisks()
        {
            List<CmdLine> cmdLines = new List<CmdLine>();
            // The error threshold is checked first, and the warning threshold only when the error
            // check passes, so the system disk adds at most one line.
            if (!Quasaren.Common.Calculate.DiskSize.ContainsFreeSpaceGB_Path(Paths.AppDirectory, Root.Setup.RequiredFreeSpace.SystemDiskError))
            {
                cmdLines.Add(new CmdLine("The system disk has too little free space", WarningsCode.Error));
            }
            else if (!Quasaren.Common.Calculate.DiskSize.ContainsFreeSpaceGB_Path(Paths.AppDirectory, Root.Setup.RequiredFreeSpace.SystemDiskWarning))
            {
                cmdLines.Add(new CmdLine("The system disk has too little free space", WarningsCode.Warning));
            }

            string[] disks = Quasaren.Devices.DataProviders.RecorderInfoDataProvider.DiscsWithRecordings();

            bool flagWarning = false;
            bool flagError = false;

            foreach (string disk in disks)
            {
                // The first disk below the error threshold ends the scan, since Error outranks any
                // warning. The warning check stops running once one disk has set the flag.
                if (!Quasaren.Common.Calculate.DiskSize.ContainsFreeSpaceGB_Path(disk, Root.Setup.requiredFreeSpace.RecordingsDisksError))
                {
                    flagError = true;
                    break;
                }
                else if (!flagWarning && !Quasaren.Common.Calculate.DiskSize.ContainsFreeSpaceGB_Path(disk, Root.Setup.requiredFreeSpace.RecordingsDisksWarning))
                {
                    flagWarning = true;
                }
            }

            if (flagError)
            {
                cmdLines.Add(new CmdLine("One or more discs with recordings have no little free space", WarningsCode.Error));
            }
            else if (flagWarning)
            {
                cmdLines.Add(new CmdLine("One or more discs with recordings have no little free space", WarningsCode.Warning));
            }

            return cmdLines;
        }
        #endregion

        #region Initialization

        private void InitialConfiguration()
        {
            Root.WatchDog = new WatchDog.WatchDog_Engine.WatchDog_Engine();

            AddText(StaticTexts.text_runningServer + Quasaren.Common.Static.Version.GetVersion(), WarningsCode.OK);

            ConfigureDefaultPaths();
        }

        private void PrepareFirstModulesClaster()
        {
            ModulatorInicialization();

            try
            {
                Root.LogSystemObject = new Quasaren.LogSystem.LogSystem_Engine.LogSystemMain();
                AddInitElement(Root.LogSystemObject);
            }
            catch (Exception ex)
            {
                AddText(ex.ToString(), WarningsCode.Error);
            }

            Root.DefaultScheduleState = new Quasaren.Common.Base.Schedule.DefaultScheduleStates();
            AddInitElement(Root.DefaultScheduleState);

            Root.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot();
            Quasaren.Save.Configuration.LoadRecorderSchedules();
            // Guarantees at least one recorder schedule, even when none were loaded.
            if (Root.RecorderSchedules.Count < 1)
            {
                Root.RecorderSchedules.Add(new Quasaren.Common.Base.Schedule.Schedule());
            }

            // The fallback root is created only when loading devices failed and no root object
            // exists.
            if (!Quasaren.Save.Configuration.LoadDevices(this) && Root.RootObj == null)
            {
                Messager.MsgShow(null,"Loading settings failed.", MessageType.Error);

                Root.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot("QUASAREN");
            }

            ImportAdditionalMACsFromQUASAREN1();
            RemoveUnsupportedDevices(Root.BaseQuasarenRoot.Devices);

            AddText(StaticTexts.text_readingSettingsSuccesfull, WarningsCode.OK);

            AddInitElement(Root.RootObj);
        }

        private void ImportAdditionalMACsFromQUASAREN1()
        {
            Vss.Devices.CalsavexMacExtender calsavexMacsExtender = new Vss.Devices.CalsavexMacExtender();
            if (!calsavexMacsExtender.Load())
            {
                Quasaren.Devices.CalsavexBaseForPhysicalAddress oldMacsExtender = new Quasaren.Devices.CalsavexBaseForPhysicalAddress();
                // The legacy list is imported only when the current MAC list cannot be loaded. It
                // is saved and reloaded only when it has at least one address.
                if (oldMacsExtender.LoadFromQUASAREN1("Param01.nconfig"))
                {
                    if (oldMacsExtender.AllowedMacList.Count > 0)
                    {
                        calsavexMacsExtender.AllowedMacList.AddRange(oldMacsExtender.AllowedMacList);
                        calsavexMacsExtender.Save(null);
                        Vss.Devices.CalsavexMACs.LoadExtendedMACs();
                    }
                }
            }
        }

        private void PrepareClientModulesClaster()
        {
            Root.Firewall = Net.Firewall.Firewall.Instance;
            AddInitElement(Net.Firewall.Firewall.Instance);

            Net.QuasarenServer.QuasarenServer_Engine.QuasarenServer quasarenServer = new Net.QuasarenServer.QuasarenServer_Engine.QuasarenServer();

            Root.QuasarenServer = quasarenServer;
            AddInitElement(quasarenServer);

            Net.QuasarenRtspServer.QuasarenRtspServer_Engine.QuasarenRtspServer quasarenRtspServer = new Net.QuasarenRtspServer.QuasarenRtspServer_Engine.QuasarenRtspServer();

            Root.QuasarenRtspServer = quasarenRtspServer;
            AddInitElement(quasarenRtspServer);

            WebServerModule webServerModule = new WebServerModule();

            Root.WebServer = webServerModule;
            AddInitElement(webServerModule);

            Net.PlaybackServer.PlaybackServer_Engine.PlaybackServer playBackServer = new Net.PlaybackServer.PlaybackServer_Engine.PlaybackServer();

            Root.PlayBackServer = playBackServer;
            AddInitElement(playBackServer);
        }

        private void PrepareSecondModulesClaster()
        {
            InitPosAndCounterEngine();

            Quasaren.InputOutputModule.InputOutputEngine.InputOutputEngine inputOutputEngine = new Quasaren.InputOutputModule.InputOutputEngine.InputOutputEngine();

            Root.InputOutputEngine = inputOutputEngine;
            AddInitElement(inputOutputEngine);

            try
            {
                ((Quasaren.Root.QuasarenRoot)Root.RootObj).WatchDog = Root.WatchDog;
                Root.WatchDog.DevicesIp = ((Quasaren.Root.QuasarenRoot)Root.RootObj).Devices;
                AddInitElement(Root.WatchDog);
            }
            catch (Exception ex)
            {
                Root.LogException(ex);
            }
        }

        private WarningsCode ModulatorInicialization()
        {
            // Recreates the module list, so it must run before the first AddInitElement call.
            // Anything queued earlier would be lost.
            Root.InitList = new List<IInit>();
            return WarningsCode.OK;
        }

        /// <summary>Adds modules to container managed by root.</summary>
        private void AddInitElement(IInit obj)
        {
            // A null module is skipped, for example when creating the log system failed and left
            // it unset.
            if (obj == null)
                return;

            try
            {
                Root.InitList.Add(obj);
            }
            catch (Exception ex)
            {
                AddText(ex.ToString(), WarningsCode.Error);
            }
        }

        private bool ExecuteInitialization()
        {
            int cnt = 0;
            int step = 0;
            AddText("", WarningsCode.Configuring);

            Quasaren.Common.Devices.CameraApi.CameraApiLogger.Instance.SetLoger(QuasarenLogger.Instance.Video);
            QuasarenLogger.Instance.System.Debug("Connect CameraApiLogger as VideoLogger");

            // Modules are opened in the order AddInitElement queued them: log system, default
            // schedules, root object, then the server modules in server mode, then the I/O engine
            // and the watchdog. A failing module is logged as an error and the loop goes on with
            // the next one.
            foreach (IInit init in Root.InitList)
            {
                if (cnt < Root.InitList.Count)
                {
                    step = 90 / (Root.InitList.Count - cnt);
                }

                if (step < 1)
                {
                    step = 1;
                }
                try
                {
                    cnt++;
                    init.OpenInit(this);
                    AddText(string.Format("{0} {1}: {2} {3}", StaticTexts.text_Module, cnt, init.GetType().Name, StaticTexts.text_Initialized), WarningsCode.OK);
                }
                catch (Exception ex)
                {
                    AddText(string.Format("{0} {1}: {2} {3}", StaticTexts.text_Module, cnt, init.GetType().Name, StaticTexts.text_InitializationFailed), WarningsCode.Error);
                    Root.LogSystemObject.AddLogException("FormSplash: function " + ex.TargetSite?.ToString() + " Module: " + init.ToString() + "\n" + ex.ToString());
                }
            }

            if (((Quasaren.Root.SQuasarenRoot)Root.BaseQuasarenRoot).MergeConfig)
            {
                Quasaren.Save.Configuration.SaveDevices();
            }

            return true;
        }

        private void ConfigurationEnding()
        {
            // After initialization, the HTTP server keeps running only if Autorun is set.
            if (Root.HttpServer != null && !Root.HttpServer.Autorun)
            {
                Root.HttpServer.Stop();
            }

            Root.LogSystemObject.Synchrinize(this);
            // With true, the CONFIRMNAME and PRIORITYNAME columns are updated. The numbers are the
            // stored keys for each entry, for example 100 for yes and 200 for no.
            UpdateLangInDB(true);  //'RecordDBType.Firebird
            try
            {
                if (!System.IO.Directory.Exists(Paths.DefaultExportPath))
                {
                    System.IO.Directory.CreateDirectory(Paths.DefaultExportPath);
                }

                if (!System.IO.Directory.Exists(Paths.QuasarenTempDirectory))
                {
                    System.IO.Directory.CreateDirectory(Paths.QuasarenTempDirectory);
                }
                if (!System.IO.Directory.Exists(Paths.QuasarenImagesDirectory))
                {
                    System.IO.Directory.CreateDirectory(Paths.QuasarenImagesDirectory);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        private void RemoveUnsupportedDevices(IDevicesContainer devs)
        {
            // First pass: virtual QUASAREN server devices are replaced in place with their client or
            // server form to match the current mode. The count does not change, so indexes stay
            // valid.
            for (int i = 0; i < devs.Devices.Count; i++)
            {
                IDevice dev = Root.BaseQuasarenRoot.Devices.Devices[i];
                if (dev.Type == Quasaren.Common.Enums.DeviceType.VirtualQuasarenServerDevice)
                {
                    if (Root.IsClientMode)
                    {
                        Root.BaseQuasarenRoot.Devices.Devices[i] = ((IQuasarenDevice)dev).ConvertToClient();
                    }
                    else
                    {
                        Root.BaseQuasarenRoot.Devices.Devices[i] = ((IQuasarenDevice)dev).ConvertToServer();
                    }
                }
            }

            // The i-- after RemoveAt makes the loop check the element that shifted into slot i.
            // For example, removing index 2 from 5 devices moves the old index 3 into 2, and that
            // slot is checked next.
            for (int i = 0; i < devs.Devices.Count; i++)
            {
                IDevice dev = devs.Devices[i];
                if (!Quasaren.Common.Base.Devices.DeviceTypeSupported.Supported[dev.Type])
                {
                    devs.Devices.RemoveAt(i);
                    i--;
                    continue;
                }
            }
        }


        public int Progress
        {
            get { return progress; }
            set
            {
                // Clamps the value into 0..100, for example 150 becomes 100 and -5 becomes 0.
                if (value > 100)
                {
                    value = 100;
                }
                else if (value < 0)
                {
                    value = 0;
                }
                progress = value;
            }
        }

        public delegate void LogLine(string info, WarningsCode code);
        public delegate void StatusCallback(WarningsCode code);
        public event LogLine EventLog;

        protected void OnLog(string information, WarningsCode code)
        {
            try
            {
                if (EventLog != null)
                {
                    EventLog(information, code);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        private void AddText(string Text, WarningsCode code)
        {
            AddText(Text, code, null);
        }
        public void AddText(string Text, WarningsCode code, object Parent)
        {
            // The event is raised only when there is no parent. The line is written to the file in
            // both cases.
            if (Parent == null)
            {
                OnLog(Text, code);
            }
            if (Quasaren.Common.Static.Version.TestMode)
            {
                // In test mode each line gets a timestamp, for example "14:03:07.125 - [ OK
                // ]\tModule 1: ...".
                sw?.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff - ") + PrepareLineSign(code) + "\t" + Text);
            }
            else
            {
                sw?.WriteLine(PrepareLineSign(code) + "\t" + Text);
            }
        }

        private static string PrepareLineSign(WarningsCode code)
        {
            // Codes not listed below, such as Configuring and Ready, get no prefix, so only a tab
            // and the text are written.
            string lineSign = "";
            switch (code)
            {
                case WarningsCode.Message:
                    lineSign = ">> ";
                    break;
                case WarningsCode.OK:
                    lineSign = string.Format("[ {0} ] ", StaticTexts.text_OK);
                    break;
                case WarningsCode.Warning:
                    lineSign = string.Format("[ {0} ] ", StaticTexts.text_CaptionWarning);
                    break;
                case WarningsCode.Error:
                    lineSign = string.Format("[ {0} ] ", StaticTexts.text_CaptionError);
                    break;
            }
            return lineSign;
        }

        private void ConfigureDefaultPaths()
        {
            new SettingsAndPermissions.ApplicationSettings.DefaultPaths();

            // Each path that lies outside the default application data location is reported as a
            // warning.
            if (!Quasaren.Common.Static.Paths.IsDefaultAppDataPath(Quasaren.Common.Static.Paths.DefaultExportPath))
            {
                AddText("DefaultExportPath: " + Quasaren.Common.Static.Paths.DefaultExportPath, WarningsCode.Warning);
            }
            if (!Quasaren.Common.Static.Paths.IsDefaultAppDataPath(Quasaren.Common.Static.Paths.QuasarenImagesDirectory))
            {
                AddText("QuasarenImagesDirectory: " + Quasaren.Common.Static.Paths.QuasarenImagesDirectory, WarningsCode.Warning);
            }
            if (!Quasaren.Common.Static.Paths.IsDefaultAppDataPath(Quasaren.Common.Static.Paths.QuasarenTempDirectory))
            {
                AddText("QuasarenTempDirectory: " + Quasaren.Common.Static.Paths.QuasarenTempDirectory, WarningsCode.Warning);
            }
        }


        private static void UpdateLangInDB(bool isFirebird)
        {
            if (Root.LogSystemObject != null)
            {
                if (isFirebird)
                {
                    Root.LogSystemObject.UpdateEnumsLang("CONFIRM", "CONFIRMNAME", StaticTexts.text_Yes, 100);
                    Root.LogSystemObject.UpdateEnumsLang("CONFIRM", "CONFIRMNAME", StaticTexts.text_No, 200);
                    Root.LogSystemObject.UpdateEnumsLang("PRIORITY", "PRIORITYNAME", StaticTexts.text_priorityLow, 200);
                    Root.LogSystemObject.UpdateEnumsLang("PRIORITY", "PRIORITYNAME", StaticTexts.text_priorityMedium, 300);
                    Root.LogSystemObject.UpdateEnumsLang("PRIORITY", "PRIORITYNAME", StaticTexts.text_priorityHigh, 400);
                }
                else
                {
                    Root.LogSystemObject.UpdateEnumsLang("CONFIRM", "NAME", StaticTexts.text_Yes, 100);
                    Root.LogSystemObject.UpdateEnumsLang("CONFIRM", "NAME", StaticTexts.text_No, 200);
                    Root.LogSystemObject.UpdateEnumsLang("PRIORITY", "NAME", StaticTexts.text_priorityLow, 200);
                    Root.LogSystemObject.UpdateEnumsLang("PRIORITY", "NAME", StaticTexts.text_priorityMedium, 300);
                    Root.LogSystemObject.UpdateEnumsLang("PRIORITY", "NAME", StaticTexts.text_priorityHigh, 400);
                }
            }
        }
        /// <summary>Stops Windows Meadia Player service. WMP acquires Calsavex devices preventing if from being used and is not required for QUASAREN.</summary>
        private bool StopWMPService()
        {
            try
            {
                string serviceName = "WMPNetworkSvc";
                // Waits up to 2 seconds. If the service has not stopped by then, WaitForStatus
                // throws TimeoutException, which is caught and returns false.
                TimeSpan timeout = new TimeSpan(0, 0, 2);

                System.ServiceProcess.ServiceController sc = new System.ServiceProcess.ServiceController(serviceName);

                // Reading ServiceHandle throws when the service is not installed, and the catch
                // turns that into false.
                if (sc.ServiceHandle != null)
                {
                    if (sc.CanStop)
                    {
                        sc.Stop();
                        sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, timeout);
                    }
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }

            return true;
        }

        private void InitPosAndCounterEngine()
        {
            // The POS list is started before the engine is published through Root.
            Pos.Pos_engine.Instance.StartPosList();
            Root.PosssEngine = Quasaren.Pos.Pos_engine.Instance;

            Root.SupervisorsEngine = Quasaren.InputOutputCommon.Stream.StreamSupervisorsEngine.Instance;
            Root.RecordingsEventsEngine = Quasaren.Common.RecordingsEvents.RecordingsEventsEngine.Instance;

            Root.IPosText = Quasaren.Pos.Pos_engine.Instance;



            Root.CountersEngine = Quasaren.InputOutputCommon.Counters.ActionCountersEngine.Instance;
            // The counters list is started before the counters engine is connected to the display
            // engine.
            Root.CountersEngine.StartActionCountersList();
            Root.CountersEngine.ConnectToDisplayEngine(Quasaren.Pos.ActionCounterDisplayEngine.Instance);
        }
    }

}
