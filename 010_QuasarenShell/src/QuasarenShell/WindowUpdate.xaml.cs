/*
 * Lets the user install an update either from a local installer file or from an update server
 * whose HTML listing is scanned for installer links. Online, btnOnline_Click resolves the server
 * address, fetches the page, filters links by version and platform, may show a picker, and starts
 * DownloadFile. DownloadFile reports back through the IDownloader methods Progress and Completed,
 * and Completed hands the downloaded file to StartUpdate. StartUpdate optionally checks the file
 * signature, closes the main window, then launches the installer through cmd. Modifier keys held
 * at each click change the behaviour, and work runs on pool threads, so every UI change goes
 * through the Dispatcher.
 */
using Quasaren.Common.Controls;
using Quasaren.Common.Static;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Version = System.Version;

namespace QuasarenShell
{
    public partial class WindowUpdate : Window, IDownloader
    {       
        /// <summary>
        /// Temp path of the downloaded installer. It is set in btnOnline_Click just before
        /// DownloadFile starts and read later by Completed, which passes it to StartUpdate.
        /// </summary>
        string tmpDownload;
        /// <summary>
        /// Filled by LoadUpdateURL. It is both the page fetched and the base for resolving relative
        /// installer links.
        /// </summary>
        string updateURL;
        /// <summary>
        /// A new source is made for each download. btnCancel_Click cancels it, and DownloadFile
        /// checks the token after each chunk it reads.
        /// </summary>
        CancellationTokenSource cancelationDownload;
        /// <summary>
        /// True only when the address came from the dialog or the config file; it decides whether
        /// labelURL is shown.
        /// </summary>
        bool customServer = false;
        /// <summary>
        /// Set when left Ctrl is held on the online click; it drops the revision (platform) match
        /// when filtering links.
        /// </summary>
        bool showAllPlatforms = false;
        /// <summary>
        /// Needs Ctrl plus A, so it always comes with showAllPlatforms; it also admits versions
        /// that are not newer.
        /// </summary>
        bool showAllVersions = false;

        /// <summary>
        /// Recomputed on each button click. Completed reads it only after the download finishes, so
        /// the value from the latest click applies.
        /// </summary>
        bool verify = true;


        /// <summary>
        /// The progress bar and server label stay hidden until a download or a custom server needs
        /// them. HideLabel is queued on the dispatcher, so it runs after the constructor returns.
        /// </summary>
        public WindowUpdate()
        {
            InitializeComponent();           
            progress.Visibility = Visibility.Hidden;
            HideLabel();
            TitleWindow = StaticTexts.text_Update;
            btnOnline.Content = StaticTexts.text_Online;
            btnSelectFile.Content = StaticTexts.text_SelectFile;
            labelURL.Visibility = Visibility.Hidden;
        }



        /// <summary>
        /// Reading gives null if the title label holds anything other than a string.
        /// </summary>
        public string TitleWindow { get => labelTitle.Content as string; set => labelTitle.Content = value; }


        /// <summary>
        /// Checks both keys at the moment of the call; callers store the inverse in verify.
        /// </summary>
        private bool AllowSkipVerification()
        {
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.V))
                return true;

            return false;
        }

        /// <summary>
        /// The filter limits the dialog to names matching the update prefix, which
        /// ParseUpdateVersion also requires. StartUpdate runs on a pool thread because it sleeps
        /// while waiting for the main window to stop.
        /// </summary>
        private void btnSelectFile_Click(object sender, RoutedEventArgs e)
        {
            Quasaren.Forms.FileDialog.NOpenFileDialog fd = new Quasaren.Forms.FileDialog.NOpenFileDialog();

            fd.Filter = "TALRARO update|TALRARO_update*.exe";
            fd.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";//My computer
            fd.Owner = this;

            bool silent = true; ;

            // Key states are read before the dialog opens, so the keys held at the click count,
            // not those held when the dialog closes.
            verify = !AllowSkipVerification();

            // Holding Shift clears silent, so the installer is started without the " /silent"
            // argument.
            if (Keyboard.IsKeyDown(Key.LeftShift))
                silent = false;


            if (fd.ShowDialog() == true)
            {
                string filename = fd.FileName;
                Task.Run(() => { StartUpdate(filename, verify, silent); });
            }
        }


        public static String VersionToString(Version ver)
        {
            if (ver == null)
                return null;

            string s = $"{ver.Major}.{ver.Minor:00}.{ver.Build:00}";

            if (ver.Revision == 64)
                s += " x64";

            return s;
        }

        /// <summary>
        /// Returns true only when the address came from the Ctrl+Alt dialog or from the first
        /// non-blank line of the config file. If the dialog is cancelled it falls through to the
        /// file. Any exception while reading is swallowed, and the method falls back to the
        /// built-in default and returns false.
        /// </summary>
        bool LoadUpdateURL()
        {
            try
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt))
                {
                    WindowEnterURL wu = new WindowEnterURL();
                    wu.Owner = this;
                    if (wu.ShowDialog() == true)                    
                    {
                        updateURL = wu.Url;
                        return true;
                    }
                }



                // Only the first line of this file is read; a blank first line counts as no
                // setting.
                string path = Path.Combine(MainWindow.AppDir, "Config", "updateserver.txt");

                if (File.Exists(path))
                {
                    using (var fstr = File.Open(path, FileMode.Open, FileAccess.Read))
                    {
                        using (var reader = new StreamReader(fstr))
                        {
                            string tmp = reader.ReadLine();
                            if (!string.IsNullOrWhiteSpace(tmp))
                            {
                                updateURL = tmp;
                                return true;
                            }
                        }

                    }
                }
            }
            catch
            {
            }

            updateURL = "https://downloads.example/talraro";
            return false;
        }



        /// <summary>
        /// Runs the server work on a pool thread. The UnlockUI at the end runs once that task
        /// returns. On the download path this happens as soon as the inner lambda returns after
        /// starting DownloadFile, and DownloadFile locks the buttons again once the response has a
        /// length.
        /// </summary>
        private async void btnOnline_Click(object sender, RoutedEventArgs e)
        {
            LockUI();

            customServer = LoadUpdateURL();

            // Ctrl alone shows every platform; Ctrl+A also shows every version.
            showAllPlatforms = Keyboard.IsKeyDown(Key.LeftCtrl);
            showAllVersions = Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.A);

            verify = !AllowSkipVerification();

            labelURL.Content = updateURL;

            if (customServer)
                labelURL.Visibility = Visibility.Visible;
            else
                labelURL.Visibility = Visibility.Hidden;

            await Task.Run(new Func<Task>(async () =>
            {

                try
                {

                    using (var client = new HttpClient())
                    {

                        ShowLabel(StaticTexts.text_CheckingForUpdates);
                        string data = "";
                        AuthenticationHeaderValue authenticationHeader = null;
                        // The first request is sent without credentials. On 401, Authenticate asks
                        // for a login on the UI thread and the request is retried once. The header
                        // is kept so the download reuses it.
                        var response = await client.GetAsync(updateURL);

                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            authenticationHeader = Authenticate();
                            client.DefaultRequestHeaders.Authorization = authenticationHeader;
                            response = await client.GetAsync(updateURL);
                        }

                        // Any non-2xx status throws an HttpRequestException, which the handler
                        // below turns into a label.
                        response.EnsureSuccessStatusCode();

                        // Only a 200 body is read; other 2xx codes leave data empty, so nothing is
                        // listed and only the final UnlockUI runs.
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            data = await response.Content.ReadAsStringAsync();
                        }

                        if (!string.IsNullOrEmpty(data))
                        {
                            Version ver = null;
                            // In the loop below only vermin's Revision is used, for the platform
                            // match; newness is judged by IsNewVersion.
                            Version vermin = Quasaren.Common.Static.Version.QuasarenVersion;

                            if (showAllVersions)
                                vermin = new Version("1.29.0");

                            if (Quasaren.Common.Static.Version.Is64bit && !showAllPlatforms)
                                vermin = new Version(vermin.Major, vermin.Minor, vermin.Build, 64);

                            string link = "";
                            Dictionary<Version, string> updates = new Dictionary<Version, string>(); //version, link
                            // Captures the href of a single-line anchor whose target contains the
                            // update prefix and ends in "exe", in single or double quotes. Because
                            // `.` does not cross line breaks, an anchor split over lines is not
                            // found.
                            Regex r = new Regex("<a.*?href=(\"|')(?<href>[^>]*?(TALRARO_update)(.*?)exe)(\"|').*?>(?<value>.*?)</a>");
                            MatchCollection maches = r.Matches(data);

                            foreach (Match m in maches)
                            {
                                string link_tmp = m.Groups["href"].Value;
                                // ParseUpdateVersion looks only at the file name part of the href,
                                // so the folders in the link do not affect the version.
                                var v = ParseUpdateVersion(link_tmp);
                                if (v != null)
                                {
                                    ver = v;
                                    link = link_tmp;
                                    var platformOK = v.Revision == vermin.Revision;
                                    var verOK = IsNewVersion(v) || showAllVersions;

                                    if (showAllPlatforms)
                                    {
                                        platformOK = true;
                                    }

                                    if (verOK & platformOK)
                                    {
                                        // If two links carry the same version, the later link
                                        // replaces the earlier one.
                                        updates[v] = link_tmp;
                                    }

                                }

                            }

                          
                        
                            // Cleared so that only a candidate from the dictionary, or the user's
                            // pick, goes on; link still holds the last parsed href until it is
                            // replaced below.
                            ver = null;                            

                            bool showUpdateList = false;

                            // With exactly one candidate it is taken directly. With none,
                            // FirstOrDefault yields null and "not found" is shown.
                            if (updates.Count > 1)
                            {
                                showUpdateList = true;
                            }
                            else
                            {
                                
                                ver = updates.Keys.FirstOrDefault(); //only 1 update
                            }


                            if (showUpdateList)
                            {
                                // Invoke blocks this pool thread until the picker closes;
                                // cancelling sets ver to null.
                                Dispatcher.Invoke(new Action(() =>
                                {
                                    WindowUpdateList wul = new WindowUpdateList();
                                    wul.Updates = updates.Keys.ToList();
                                    wul.Owner = this;
                                    if (wul.ShowDialog() == true)
                                    {
                                        ver = wul.UpdateSelected;
                                    }
                                    else
                                        ver = null;
                                     
                                }));
                            }

                            if (ver != null)
                            {

                                if (updates.ContainsKey(ver))
                                    link = updates[ver];
                              
                                if (IsNewVersion(ver) || showAllVersions)
                                {
                                    LockUI();

                                    Dispatcher.BeginInvoke(new Action(() =>
                                    {
                                        ShowLabel("0 %");
                                        TitleWindow = $"{StaticTexts.text_Downloading} {VersionToString(ver)}";
                                        ShowProgress();
                                    }));


                                    string updateFilename = Path.GetFileName(link);

                                    // The temp file keeps the server's file name, so StartUpdate
                                    // can read the version from it again. File.Create overwrites
                                    // any file already there.
                                    tmpDownload = Path.Combine(Path.GetTempPath(), updateFilename);

                                    Uri linkDownload;

                                    // A slash is appended so a relative link lands under the
                                    // listing's last path segment instead of replacing it.
                                    // Example: base ".../updates" plus "x.exe" would give
                                    // ".../x.exe"; with the slash it gives ".../updates/x.exe". An
                                    // absolute href ignores the base.
                                    Uri baseUri = response.RequestMessage.RequestUri;
                                    if (!baseUri.AbsoluteUri.EndsWith("/"))
                                        baseUri = new Uri(baseUri.AbsoluteUri + "/");
                                    linkDownload = new Uri(baseUri, link);


                                    cancelationDownload = new System.Threading.CancellationTokenSource();

                                    // The result is not awaited here; the outcome reaches this
                                    // window through Progress and Completed.
                                    DownloadFile(linkDownload.ToString(), tmpDownload, cancelationDownload.Token, this, authenticationHeader);

                                    return;
                                }
                                else
                                {

                                    ShowLabel(StaticTexts.text_NoUpdateAvailable);
                                    UnlockUI();
                                }
                            }
                            else
                            {
                                ShowLabel(StaticTexts.text_NotFoundAnyUpdates);
                            }

                            UnlockUI();
                        }
                    }
                }
                catch (HttpRequestException wex)
                {


                    // A rejected login shows the status name; every other HTTP failure shows the
                    // connection message.
                    if (wex.StatusCode== HttpStatusCode.Unauthorized)
                    {
                        ShowLabel($"{wex.StatusCode}");
                    }
                    else
                        ShowLabel(StaticTexts.text_CanNotConnectToServer);

                    UnlockUI();


                }
                catch (Exception)
                {
                    ShowLabel(StaticTexts.text_CanNotConnectToServer);
                    UnlockUI();
                }


            }));

            UnlockUI();
        }


        bool IsNewVersion(Version ver)
        {
            Version current = new Version(Quasaren.Common.Static.Version.QuasarenVersion.ToString(3));
            Version newVer = new Version(ver.ToString(3));

            if (newVer > current)
                return true;

            return false;
        }

        /// <summary>
        /// Example: a 64-bit build at 1.30.2 given 1.30.2 with no revision returns true; given
        /// 1.30.3 it returns false.
        /// </summary>
        bool IsOnlyDiffrentPlatform(Version ver)
        {//zwraca true, gdy nowa wersja ma taki sam numer ale jest inna platforma(x64,x86)

            if (ver.Revision == 64 && !Quasaren.Common.Static.Version.Is64bit ||
                  ver.Revision != 64 && Quasaren.Common.Static.Version.Is64bit)
            {
                Version current = new Version(Quasaren.Common.Static.Version.QuasarenVersion.ToString(3));
                Version newVer = new Version(ver.ToString(3));

                if (newVer == current)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Success needs three things: signtool exits with 0, its output contains the success text,
        /// and the signer subject matches the entry assembly's. Any exception, such as a missing
        /// tool or an unsigned file in CreateFromSignedFile, is logged and yields false.
        /// </summary>
        bool VerifyFileSignature(string filePath)
        {
            bool success = false;
            try
            {
                ShowLabel(StaticTexts.text_SignatureVerification + "...");

                ProcessStartInfo procInfo = new ProcessStartInfo();
                procInfo.FileName = "signtool.exe";
                procInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                procInfo.Arguments = "verify /pa /v \"" + filePath + "\"";
                procInfo.UseShellExecute = false;
                procInfo.RedirectStandardOutput = true;
                procInfo.CreateNoWindow = true;

                var proc = Process.Start(procInfo);
                // Standard output is read to its end before WaitForExit, so a full output pipe
                // cannot stall the child while this thread waits.
                var output = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();

                // The update must also be signed by the publisher that signed this program.
                success = proc.ExitCode == 0 && output.Contains("Successfully verified") &&
                    X509Certificate.CreateFromSignedFile(filePath).Subject == X509Certificate.CreateFromSignedFile(System.Reflection.Assembly.GetEntryAssembly().Location).Subject;
                if (!success)
                    ShowLabel(StaticTexts.text_SignatureVerificationFailed + ". " + StaticTexts.text_UnableStartUpdate + ".");

            }
            catch (Exception ex)
            {
                Log.Error("VerifyFileSignature " + ex.ToString());
                ShowLabel($"Error! {StaticTexts.text_SignatureVerificationFailed}. {StaticTexts.text_UnableStartUpdate}.");
            }

            return success;
        }

        /// <summary>
        /// Returns false on every path; the shown callers start it through Task.Run and ignore the
        /// result.
        /// </summary>
        bool StartUpdate(string filename, bool verify, bool silent = true)
        {
            if (verify && !VerifyFileSignature(filename))
                return false;

            try
            {
                DateTime updateStarted = DateTime.Now;

                LockUI();

                var ver = ParseUpdateVersion(filename);

                if (ver != null)
                {

                    ShowLabel($"{StaticTexts.text_UpdatingTo} {VersionToString(ver)}");

                    // Asks the main window to close, then polls every 100 ms until it reports
                    // Stopped or Time.IsTimeout(120, …) fires. The installer is launched in either
                    // case.
                    MainWindow.Instance.ExecuteCommand(MainWindow.QuasarenCommand.Close);


                    while (MainWindow.Instance.CurrentState != MainWindow.QuasarenState.Stopped)
                    {
                        Thread.Sleep(100);

                        if (Time.IsTimeout(120, updateStarted))
                        {
                            break;
                        }
                    }

                    // In embedded mode the cmd line runs the installer and then, because & runs in
                    // sequence, starts the shell host again after it. On newer versions the host
                    // is first killed with TASKKILL. Example arguments: /c "path\file.exe" /silent
                    // & eshell.exe.
                    if (MainWindow.IsEmbedded)
                    {
                        string appName = string.Empty;
                        string exeHost = string.Empty;

                        if (QuasarenShell.Basic.QuasarenNvrVersion.Instance.IsVersionSevenOrGreater)
                        {
                            appName = $"TASKKILL /F /IM CustomShellHost.exe & \"{filename}\"";
                            exeHost = "CustomShellHost.exe";
                        }
                        else
                        { 
                            appName ="\"" + filename + "\"";
                            exeHost = "eshell.exe"; 
                        }

                        ProcessStartInfo procInfo = new ProcessStartInfo();
                        procInfo.FileName = "cmd.exe";
                        procInfo.Arguments = $"/c {appName}{(silent ? " /silent" : "")} & {exeHost}";
                        procInfo.UseShellExecute = false;
                        procInfo.Verb = "runas";
                        procInfo.WindowStyle = ProcessWindowStyle.Minimized;
                        procInfo.CreateNoWindow = true;

                        Process.Start(procInfo);
                    }
                    else
                    {
                        ProcessStartInfo procInfo = new ProcessStartInfo();
                        procInfo.FileName = "cmd.exe";
                        procInfo.Arguments = $"/c {"\"" + filename + "\""}{(silent ? " /silent" : "")}";
                        procInfo.UseShellExecute = false;
                        procInfo.Verb = "runas";
                        procInfo.WindowStyle = ProcessWindowStyle.Minimized;
                        procInfo.CreateNoWindow = true;

                        Process.Start(procInfo);
                    }
                   

                    // The shell is closed right after cmd is started, so the installer runs
                    // without this process.
                    MainWindow.Instance.CloseShell();

                }
                else
                {
                    ShowLabel(StaticTexts.text_SelectedFileFoesNotContainsAnyUpdates);
                }
            }
            catch (Exception ex)
            {
                Log.Error("StartUpdate " + ex.ToString());
            }

            // Also reached after a launch, since no branch returns early.
            UnlockUI();
            return false;
        }

        /// <summary>
        /// The prefix test ignores case, but the "x64" test is case-sensitive. The first dotted
        /// digit run becomes the version, and "x64" adds a revision of 64. Example: a name ending
        /// "_1.30.2_x64" gives 1.30.2.64. A name with no digits, or one that already has four parts
        /// plus "x64", throws, is logged and gives null.
        /// </summary>
        Version ParseUpdateVersion(string filename)
        {
            try
            {
                string name = System.IO.Path.GetFileNameWithoutExtension(filename);

                if (name.StartsWith("TALRARO_update", StringComparison.OrdinalIgnoreCase))
                {
                    Regex r = new Regex(@"\d+(\.\d+)+");
                    var ret = r.Match(name);
                    Version ver = Version.Parse(ret.Value);

                    if (ver != null)
                    {
                        if (name.Contains("x64"))
                            ver = new Version(ver.ToString() + ".64");
                    }

                    return ver;
                }
            }
            catch (Exception ex)
            {
                Log.Error("ParseUpdateVersion " + ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// These helpers queue their work with BeginInvoke, so any thread can call them, but the
        /// change happens later on the UI thread.
        /// </summary>
        void LockUI()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                btnOnline.IsEnabled = false;
                btnSelectFile.IsEnabled = false;
            }));
        }

        void UnlockUI()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                btnOnline.IsEnabled = true;
                btnSelectFile.IsEnabled = true;
            }));

        }

        void ShowLabel(string text)
        {
            Dispatcher.BeginInvoke(new Action(() => { labelInfo.Content = text; labelInfo.Visibility = Visibility.Visible; }));
        }

        void HideLabel()
        {
            Dispatcher.BeginInvoke(new Action(() => { labelInfo.Visibility = Visibility.Hidden; }));
        }

        void ShowProgress()
        {
            Dispatcher.BeginInvoke(new Action(() => { progress.Value = 0; progress.Visibility = Visibility.Visible; }));
        }

        void HideProgress()
        {
            Dispatcher.BeginInvoke(new Action(() => { progress.Visibility = Visibility.Hidden; }));

        }


        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// Cancelling makes DownloadFile throw at its next chunk; it then reports Completed(false,
        /// …), and a partly written temp file stays behind.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {

            if (cancelationDownload != null)
                cancelationDownload.Cancel();

            Close();
        }

        private void window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }


        /// <summary>
        /// Builds a Basic header from "user:password" in UTF-8 Base64. Example: "u:p" becomes
        /// "dTpw".
        /// </summary>
        AuthenticationHeaderValue Authenticate()
        {
            var cred = EnterCradentials();
            var authToken = Encoding.UTF8.GetBytes(cred);
            var authHeader = Convert.ToBase64String(authToken);
            return new AuthenticationHeaderValue("Basic", authHeader);
        }

        /// <summary>
        /// Headers are read first so the body can be streamed in 64 KB chunks. The body is written
        /// only when Content-Length is present and above zero; otherwise Completed(false,
        /// "Downloading failed") is sent and no file is made. Returns the response status, or
        /// Unused when none arrived.
        /// </summary>
        async Task<HttpStatusCode> DownloadFile(String url, String localFilePath, CancellationToken cancelToken, IDownloader progress, AuthenticationHeaderValue authenticationHeader )
        {
            HttpStatusCode? code = default(HttpStatusCode?);
            try
            {
                using (var client = new HttpClient())
                {
                   
                    if (authenticationHeader != null)
                        client.DefaultRequestHeaders.Authorization = authenticationHeader;

                    
                    using (HttpResponseMessage response = await client.GetAsync(url,
                           HttpCompletionOption.ResponseHeadersRead))
                    {
                        code = response.StatusCode;

                        response.EnsureSuccessStatusCode(); // throws if not 200-299


                        long contentLength = 0;
                        long totalBytesRead = 0;
                        bool success = false;

                        if (response.Content.Headers.TryGetValues("Content-Length", out var contentLengthValues))
                        {
                            string contentLengthString = contentLengthValues.FirstOrDefault();
                            // A value that fails to parse leaves 0, which is treated like a
                            // missing length.
                            long.TryParse(contentLengthString, out contentLength);
                        }

                        if (contentLength > 0)
                        {
                            LockUI();
                            ShowProgress();
                          

                            using (var contentStream = await response.Content.ReadAsStreamAsync())
                            using (var fileStream = System.IO.File.Create(localFilePath))
                            {
                                var buffer = new byte[64 * 1024];
                                int bytesRead;
                                while ((bytesRead = await contentStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                                {
                                    cancelToken.ThrowIfCancellationRequested();


                                    await fileStream.WriteAsync(buffer, 0, bytesRead);

                                    totalBytesRead += bytesRead;


                                    if (progress != null)
                                        progress.Progress(totalBytesRead, contentLength);

                                }
                            }

                            success = true;

                        }

                        if (progress != null)
                            progress.Completed(success, success ? "" : "Downloading failed");
                    }
                }
            }
            catch (Exception ex)
            {
                var hex = ex as HttpRequestException;
                string msg;
                if (hex != null)
                {
                    // StatusCode is null when no response arrived; code then becomes null and the
                    // method returns Unused.
                    code = hex.StatusCode;
                    msg = hex.StatusCode.ToString();
                }
                else
                    msg = ex.Message;

                if (progress != null)
                    progress.Completed(false, msg);
            }

            return code.GetValueOrDefault(HttpStatusCode.Unused);
        }

        /// <summary>
        /// Opens the login dialog on the UI thread and blocks the caller until it closes. The
        /// dialog result is ignored, so cancelling still returns whatever the two fields hold.
        /// </summary>
        string EnterCradentials()
        {
            return Dispatcher.Invoke(new Func<string>(() =>
            {

                var loginWindow = new LoginWindow(false, null);
                loginWindow.Owner = this;
                loginWindow.ShowDialog();

                return $"{loginWindow.User}:{loginWindow.Passsword}";
            }));

        }
        #region download interface methods

        /// <summary>
        /// Invoke is synchronous, so the download loop waits for each UI update. Example: 5,242,880
        /// of 20,971,520 bytes gives 25 and shows "(5.0/20.0MB) 25 %".
        /// </summary>
        public void Progress(long bytesRead, long toReadTotal)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                var mb = 1048576.0;
                int progressPercentage = toReadTotal > 0 ? (int)((bytesRead * 100.0) / toReadTotal) : 0;
                labelInfo.Content = string.Format("({0:F1}/{1:F1}MB) {2}", bytesRead / mb, toReadTotal / mb, progressPercentage.ToString() + " %");
                progress.Value = progressPercentage;
            }));
        }

        /// <summary>
        /// The bar is set to 100 even on failure, just before it is hidden. On success StartUpdate
        /// runs on a pool thread with the temp file, the last stored verify flag and silent mode.
        /// </summary>
        public void Completed(bool success, string message)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                TitleWindow = StaticTexts.text_Update;

                progress.Value = 100;
                if (success)
                {
                    Task.Run(() => { StartUpdate(tmpDownload, verify); });
                }
                else
                {
                    ShowLabel(message);
                    HideProgress();
                    UnlockUI();
                }
            }));
        }

        #endregion
    }
}
