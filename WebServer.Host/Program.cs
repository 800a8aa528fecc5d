// The web server's start: the same composition as the server console's QuasarenLauncher (its web
// block) over the same configuration folder (users, devices, logs), then WebServerModule runs
// IWebServer. Ctrl+C or SIGTERM closes the modules in reverse order.
using System.Runtime.InteropServices;
using Quasaren.Common;
using Quasaren.Common.Interfaces;
using Quasaren.Common.QuasarenLogger;
using Quasaren.Common.Static;
using WebServer.Host;

QuasarenLogger.Initialize(Paths.GetLogPath("webserver.txt"));
var log = new ConsoleLog(QuasarenLogger.Instance.System);
log.Configuration.InformationLogOn = true;
TalraRo.Configuration.Storage = new ConfigurationStorage(Paths.ConfigurationDirectory, log, true);

WebServerHost.Compose(log, log);
WebServerHost.Open(log);

using var stop = new ManualResetEventSlim();
using var sigint = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.Set(); });
using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); });
stop.Wait();

log.AddText("Stopping", WarningsCode.OK, null);
WebServerHost.Close(log);
log.AddText("Stopped", WarningsCode.OK, null);
