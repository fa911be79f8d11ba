/*
 * Checks for a newer version of the running application by downloading an XML update manifest over
 * SFTP on a background worker. It picks the highest listed version above the installed one and
 * stores that item's title, changelog path, download name and MD5 hash in properties of one shared
 * instance. Start runs a check at once, and SetTimer runs one later. UpdateAvailable is raised
 * only when a newer version was found, after its release notes are fetched. Callers can then show
 * the update dialog on its own STA thread, verify the downloaded file against the hash and launch
 * it with RunUpdateFile.
 */
using easySET.Views.Updater;
using TaldaLix;
using TaldaLix.Translation;
using TaldaLix.UpdateServer;
using log4net;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml;

namespace easySET.Views.Updater
{
    /// <summary>
    /// Only one instance exists, behind a private constructor, so each check writes into the same
    /// properties and values found earlier stay until a higher version replaces them.
    /// </summary>
    public sealed class AutoUpdater
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static AutoUpdater Instance { get; } = new AutoUpdater();

        public event EventHandler<EventArgs> UpdateAvailable;
        /// <summary>
        /// Created by SetTimer and stopped on its first Elapsed, so it acts as a one-shot timer.
        /// </summary>
        private System.Timers.Timer _timer;
        private string _registryLocation;
        private string _appTitle;

        public string DownloadFileName
        {
            get;
            private set;
        }

        public string TempFilePath
        {
            // Only the last segment of DownloadFileName is kept, so a value like updates/setup.exe
            // maps to setup.exe directly in the user's temp folder.
            get { return Path.Combine(Path.GetTempPath(), Path.GetFileName(DownloadFileName)); }
        }

        public string Md5Hash
        {
            get; 
            private set;
        }

        public string ChangeLogUrl
        {
            get; 
            private set;
        }

        public string DialogTitle
        {
            get; 
            private set;
        }

        /// <summary>
        /// Screen point that ShowUpdateDialog centers the update form on; it stays at the origin
        /// unless a caller sets it.
        /// </summary>
        public Point ParentCenterLocation
        {
            get; 
            set;
        } = new Point(0, 0);

        public string RegistryLocation
        {
            get
            {
                // Built once and cached; with company C and title T this gives
                // Software\C\T\AutoUpdater, and with no company attribute it gives
                // Software\T\AutoUpdater.
                if (string.IsNullOrEmpty(_registryLocation))
                {
                    var assemblyCompanyAttr =
                        (AssemblyCompanyAttribute)GetAttribute(Assembly.GetEntryAssembly(),
                            typeof(AssemblyCompanyAttribute));
                    var companyName = assemblyCompanyAttr != null ? assemblyCompanyAttr.Company : "";
                    _registryLocation = !string.IsNullOrEmpty(companyName)
                        ? $@"Software\{companyName}\{AppTitle}\AutoUpdater"
                        : $@"Software\{AppTitle}\AutoUpdater";
                }
                return _registryLocation;
            }
        }

        /// <summary>
        /// Title of this application
        /// </summary>
        public string AppTitle
        {
            get
            {
                if (string.IsNullOrEmpty(_appTitle))
                {
                    var attr = Assembly.GetEntryAssembly();
                    var assemblyTitleAttribute =
                        (AssemblyTitleAttribute)GetAttribute(attr, typeof(AssemblyTitleAttribute));
                    // Falls back to the entry assembly's simple name when it has no title
                    // attribute.
                    _appTitle = assemblyTitleAttribute != null ? assemblyTitleAttribute.Title : attr.GetName().Name;
                }
                return _appTitle;
            }
        }



        public string ReleaseUpdateNotes
        {
            get;
            private set;
        } = string.Empty;



        /// <summary>
        /// Version of the available update
        /// </summary>
        public Version AvailableUpdateVersion
        {
            get; 
            private set;
        }

        /// <summary>
        /// Version of application that is installed
        /// </summary>
        public Version InstalledVersion
        {
            get; 
            private set;
        }

        /// <summary>
        /// Indicates wether an update is available.
        /// </summary>
        public bool IsUpdateAvailable => AvailableUpdateVersion != null && InstalledVersion != null && AvailableUpdateVersion > InstalledVersion;

        public bool OpenDownloadPage
        {
            get; 
            set;
        }

        private AutoUpdater()
        {
        }


        /// <summary>
        /// Get the file name from URL
        /// </summary>
        /// <param name="url">Download URL</param>
        /// <returns></returns>
        public static string FileName(string url)
        {
            var uri = new Uri(url);
            return Path.GetFileName(uri.LocalPath);
        }

        private static Attribute GetAttribute(Assembly assembly, Type attributeType)
        {
            // Inherited attributes are ignored; the first match is returned, or null when there is
            // none.
            var objArray = assembly.GetCustomAttributes(attributeType, false);
            if (objArray.Length == 0)
            {
                return null;
            }
            return (Attribute)objArray[0];
        }

        public static bool RunUpdateFile(string path)
        {
            // Cancel returns false without starting anything.
            if (MessageView.Show(TranslationProvider.GetTranslation(TranslationEntryId.DownloadUpdateSuccessful)
                + Environment.NewLine + TranslationProvider.GetTranslation(TranslationEntryId.StartUpdateProgram),
                MessageView.Kind.Info, MessageView.MessageButtons.OkCancel) == DialogResult.OK)
            {
                var proc = new Process
                {
                    StartInfo =
                    {
                        FileName = path,
                        UseShellExecute = true
                    }
                };
                // Shell execution lets the operating system choose how to open the file, so the
                // path need not be an executable.
                proc.Start();

                // Mono clears MessageLoop when a nested modal dialog (the question above) closes, although the
                // program's loop still runs; its open forms tell it is a WinForms app.
                if (Application.MessageLoop || Application.OpenForms.Count > 0)
                {
                    // WinForms app. Mono's Application.Exit ends only the innermost message loop; the loops of the
                    // dialogs the question comes from (About, update) and the program's then each wait for a quit
                    // message, which a thread without forms posts them.
                    var loops = Application.OpenForms.Count;
                    Application.Exit();
                    // The count is taken before Exit closes the forms. With the main window, About
                    // and update dialogs open it is 3: Exit ends one loop and this thread calls
                    // ExitThread twice. Join keeps this method from returning before those calls
                    // are made.
                    var quit = new Thread(() => { for (var loop = 1; loop < loops; loop++) Application.ExitThread(); });
                    quit.Start();
                    quit.Join();
                }
                else
                {
                    // Console app
                    Environment.Exit(1);
                }
                // Reached only in the WinForms branch, because Environment.Exit does not return.
                return true;
            }

            return false;
        }

        public static bool CheckFileIntegrity(string path, string md5Hash)
        {
            var isValid = false;
            try
            {
                if (File.Exists(path))
                {
                    using (var md5 = System.Security.Cryptography.MD5.Create())
                    {
                        var fileBytes = File.ReadAllBytes(path);
                        // The comparison is ordinal and case-sensitive, so the manifest hash must
                        // be written in exactly the form ToHexString produces. A missing file or
                        // any exception while reading or hashing yields false.
                        if (md5.ComputeHash(fileBytes).ToHexString(false) == md5Hash)
                            isValid = true;
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Fehler beim Verifizieren der heruntergeladenen Updatedatei.", e);
            }
            return isValid;
        }

        /// <summary>
        /// Start a timer that checks for updates once at the given time.
        /// </summary>
        public void SetTimer(DateTime remindLater)
        {
            // Calculate the interval to wait.
            var timeSpan = remindLater - DateTime.Now;

            // { Initialize our main timer. }
            _timer = new System.Timers.Timer
            {
                Interval = (int)timeSpan.TotalMilliseconds
            };
            // Elapsed is raised on a thread-pool thread, and the timer repeats by default, which
            // is why the handler stops it.
            _timer.Elapsed += TimerElapsed;
            _timer.Start();
        }

        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps the repeating timer from starting a second check.
            _timer.Stop();
            Start();
        }

        public void Start()
        {
            // Runs the check off the calling thread, so a UI caller is not blocked by the SFTP
            // downloads or the retry pause.
            var bw = new BackgroundWorker();
            bw.DoWork += BackgroundWorkerDoWork;
            bw.RunWorkerAsync();
        }

        public bool IsDownloadedUpdateFileOk()
        {
            return CheckFileIntegrity(TempFilePath, Md5Hash);
        }

        private void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Read on every check, so the comparison below always uses the running entry
            // assembly's version.
            InstalledVersion = Assembly.GetEntryAssembly().GetName().Version;
            var xml = LoadUpdateInfoFromSftp();

            if (xml == null)
            {
                return;
            }

            // Each item is expected to hold version, title, changelog, url and md5 children. Items
            // without a version are skipped, and missing other children become empty strings.
            var items = xml.SelectNodes("items/item");
            if (items != null)
                foreach (XmlNode updateNode in items)
                {
                    // Check if this is a newer version
                    var versionNode = updateNode.SelectSingleNode("version");
                    if (versionNode == null)
                    {
                        continue;
                    }
                    var version = new Version(versionNode.InnerText);
                    if (version <= InstalledVersion || (AvailableUpdateVersion != null && version <= AvailableUpdateVersion))
                    {
                        continue;
                    }
                    AvailableUpdateVersion = version;

                    var names = updateNode.SelectSingleNode("title");
                    DialogTitle = names != null ? names.InnerText : "";

                    var changelogNode = updateNode.SelectSingleNode("changelog");
                    ChangeLogUrl = changelogNode != null ? changelogNode.InnerText : "";

                    // Get Url
                    var uri = updateNode.SelectSingleNode("url");
                    DownloadFileName = uri != null ? uri.InnerText : "";

                    // Get hash
                    var hashNode = updateNode.SelectSingleNode("md5");
                    Md5Hash = hashNode != null ? hashNode.InnerText : "";
                }

            // No item newer than the installed version means no event and no changelog download.
            if(AvailableUpdateVersion == null)
            {
                return;
            }


            //# If new version is greater than the current application version 
            if (AvailableUpdateVersion > InstalledVersion)
            {
                // The changelog entry is passed as a file name to the SFTP helper. Empty text is
                // retried once after five seconds, and this pause blocks only the worker thread.
                ReleaseUpdateNotes = SftpConnection.DownloadSftpTextFromFileName(ChangeLogUrl);

                if (ReleaseUpdateNotes == string.Empty)
                {
                    Thread.Sleep(5000);
                    ReleaseUpdateNotes = SftpConnection.DownloadSftpTextFromFileName(ChangeLogUrl);
                }

                // Raised on the worker thread, so handlers that touch forms have to marshal to a
                // UI thread or use StartUpdateDialogThreaded.
                UpdateAvailable?.Invoke(this, new EventArgs());
            }
        }

        private static XmlDocument LoadUpdateInfoFromSftp()
        {
            byte[] fileContent;
            try
            {
                fileContent = SftpConnection.DownloadSftpEasySetUpdateData(true);
            }
            catch (Exception ex)
            {
                // Any download failure is logged and turned into null, which ends the check
                // silently.
                Log.Error("Fehler beim Abrufen von Updateinfos vom SFTP-Server.", ex);
                return null;
            }
            // A null resolver keeps the parser from fetching external DTDs or entities referenced
            // by the manifest.
            var xmlDoc = new XmlDocument { XmlResolver = null };

            if (fileContent != null)
            {
                using (var ms = new MemoryStream(fileContent))
                {
                    xmlDoc.Load(ms);
                    return xmlDoc;
                }
            }
            else
            {
                Log.Error("Es konnten keine Updateinfos heruntergeladen werden.");
                return null;
            }
        }

        public void StartUpdateDialogThreaded()
        {
            // A new thread is used so the dialog has its own message loop. The STA apartment is
            // required for WinForms dialogs, and the application's culture is copied so translated
            // texts match the main UI.
            var t = new Thread(ShowUpdateDialog);
            t.CurrentCulture = t.CurrentUICulture = Application.CurrentCulture;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        public void ShowUpdateDialog()
        {
            var f = new UpdateForm
            {
                StartPosition = FormStartPosition.Manual
            };
            // The form's center lands on ParentCenterLocation; a 400x300 form around (800,600) is
            // placed at (600,450).
            f.Location = new Point(ParentCenterLocation.X - f.Width / 2, ParentCenterLocation.Y - f.Height / 2);
            // Blocks this thread in a modal loop until the dialog closes; RunUpdateFile counts
            // such loops through the open forms.
            f.ShowDialog();
        }
    }
}
