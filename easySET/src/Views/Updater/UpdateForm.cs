/*
 * Runs the software update dialog, in which one action button drives the whole download flow.
 * CheckDownloadState works out the state from the _downloadIsRunning flag and then from the result
 * of the downloaded-file check, and it relabels the button to match. On each click,
 * HandleButtonAction works out the state again and then does one of three things: it starts the
 * installer, it cancels the running download through the shared _sftpDownLoader, or it runs a
 * synchronous SFTP download on the UI thread behind the progress view. Progress events pump the
 * message loop, so a second click can reach HandleButtonAction while the first call is still
 * inside DownloadUpdateFile. A language change in the settings reruns UpdateTranslations,
 * marshalled onto the UI thread.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using easySET.Properties;
using TaldaLix;
using TaldaLix.Translation;
using TaldaLix.UpdateServer;
using static TaldaLix.UpdateServer.SftpConnection;
using log4net;
using DorneMex.QuatenoForm;

namespace easySET.Views.Updater
{
    /// <summary>
    /// Update dialog. It shows the installed and the available version with release notes, and one
    /// action button that downloads, aborts or starts the installer depending on the current state.
    /// </summary>
    internal class UpdateForm : Form
    {
        #region Static Members

        /// <summary>
        /// Logger named after the declaring type, UpdateForm.
        /// </summary>
        private static readonly ILog Log =
        LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Values returned by CheckDownloadState; the code shown never returns Unknown.
        /// </summary>
        public enum DownloadState
        {
            Unknown = 0, AlreadyDownloaded = 1, Runnig = 2, NotDownloaded = 3
        }

        #endregion

        #region Fields

        /// <summary>
        /// Shared AutoUpdater.Instance, which supplies the title, versions, paths, release notes
        /// and the file check.
        /// </summary>
        private AutoUpdater _autoUpdater;
        /// <summary>
        /// Created again for each download and kept in this field so that a later abort click can
        /// reach it; null until the first download starts.
        /// </summary>
        private SftpDownLoader _sftpDownLoader;
        /// <summary>
        /// Set to true just before a download and cleared by DownloadComplete; while true it takes
        /// priority over the file check.
        /// </summary>
        private bool _downloadIsRunning;

        private string _errorString = string.Empty;
        /// <summary>
        /// Translated download error text, shown in the error message box after a failed download
        /// and refreshed on each language change.
        /// </summary>
        private string _downloadError = string.Empty;

        private System.ComponentModel.IContainer components;
        private DorneMex.QuatenoForm.SkinningManager skinningManager;
        private DorneMex.LayoutControls.HFeedLine _hFeedLine;
        private DorneMex.LayoutControls.QuatenoCaptionContainer.HCaptionContainer hCaptionContainerReleaseNotes;
        private DorneMex.LayoutControls.QuatenoButton hButtonSkip;
        private DorneMex.LayoutControls.QuatenoButton hButtonRemindLater;
        private DorneMex.LayoutControls.QuatenoButton hButtonAction;
        private DorneMex.LayoutControls.HBorderPanel pnlContent;
        private System.Windows.Forms.Label labelCurrentVersion;
        private System.Windows.Forms.Label labelNewVersion;
        private System.Windows.Forms.Label labelAppTitle;
        private System.Windows.Forms.PictureBox pictureBoxDownload;
        private DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel hvScrollPanel;
        private System.Windows.Forms.Panel pnlLeftVersionInfo;
        private System.Windows.Forms.Panel pnlDownLoadPicture;
        private System.Windows.Forms.Panel pnlButtons;
        private UpdateProgressGraphic updateProgressGraphic;

        #endregion

        #region Construction and Destruction

        public UpdateForm()
        {
            InitializeComponent();
            skinningManager.ParentForm = this;

            // Both views fill the content panel. The release notes are brought to front last, so
            // they cover the progress graphic at first.
            updateProgressGraphic.Dock = DockStyle.Fill;
            updateProgressGraphic.BringToFront();

            hCaptionContainerReleaseNotes.Dock = DockStyle.Fill;
            hCaptionContainerReleaseNotes.BringToFront();

            // Must be assigned before UpdateTranslations, which reads the title and versions from
            // it.
            _autoUpdater = AutoUpdater.Instance;
            UpdateTranslations();
            labelAppTitle.Text = _autoUpdater.AppTitle;

            // Height 0 in MaximumSize leaves the height unlimited, so the auto-sized label wraps
            // at the panel width less 18 pixels and grows downward. Its resulting height becomes
            // the scroll range.
            var uploadNotesLabel = new Label()
                { AutoSize = true,
                  MaximumSize = new Size(hvScrollPanel.Width - 18, 0),
                  Text = _autoUpdater.ReleaseUpdateNotes,
                  Dock = DockStyle.Fill };
            hvScrollPanel.ScrollContent = uploadNotesLabel;
            hvScrollPanel.ScrollContentHeight = uploadNotesLabel.Height;

            hButtonAction.WithShadow = true;

            // The handler may be raised off the UI thread, so it marshals itself before touching
            // controls.
            Settings.Default.PropertyChanged += On_Settings_PropertyChanged;

            CheckDownloadState();

            // With false the release notes stay visible, so the dialog opens on the notes and not
            // on the progress graphic.
            SwitchToProcessView(false);
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Works out the state again on every click instead of caching it, so a file that became
        /// valid or a download that is running is always taken into account.
        /// </summary>
        private void HandleButtonAction()
        {
            DownloadState downloadState = CheckDownloadState();
            switch (downloadState)
            {
                case DownloadState.AlreadyDownloaded:
                    AutoUpdater.RunUpdateFile(_autoUpdater.TempFilePath);
                    break;

                // Reached only by that re-entrant click during a download. Setting Abort on the
                // downloader is the only cancel path, and DownloadUpdateFile then returns to the
                // outer call.
                case DownloadState.Runnig:
                    if (_sftpDownLoader != null)
                        _sftpDownLoader.DownLoadState = DownloadResult.Cancelled;
                    break;

                case DownloadState.NotDownloaded:
                    {
                        if (_autoUpdater.OpenDownloadPage)
                        {
                            // In this mode DownloadFileName is handed to the shell to open, and
                            // nothing is downloaded.
                            Process.Start(new ProcessStartInfo(_autoUpdater.DownloadFileName));
                        }
                        else
                        {
                            // Must be set before CheckDownloadState so the button switches to the
                            // abort text and a click during the download resolves to Runnig.
                            _downloadIsRunning = true;
                            CheckDownloadState();

                            SwitchToProcessView(true);

                            // Blocks until DownloadUpdateFile returns; during this call the
                            // DoEvents in the progress handler can re-enter this method, where the
                            // click resolves to Runnig.
                            DownloadResult result = StartDownloadProcess();

                            // Success is judged by checking the downloaded file again, not by the
                            // returned result, so the installer starts only from a file that
                            // passes IsDownloadedUpdateFileOk.
                            if (CheckDownloadState() == DownloadState.AlreadyDownloaded)
                            {
                                AutoUpdater.RunUpdateFile(_autoUpdater.TempFilePath);
                            }
                            else if (result != DownloadResult.Cancelled)
                            {
                                MessageView.Show(_downloadError,
                                                 MessageView.Kind.Error,
                                                 MessageView.MessageButtons.Ok);

                                Log.Error("Download des aktuellen Installationspaketes vom Sftp-Server fehlgeschlagen.");
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Works out the state and also sets the action button text to match it. UpdateTranslations
        /// calls it for that reason, to translate the button.
        /// </summary>
        private DownloadState CheckDownloadState()
        {
            DownloadState downloadState;

            // The running flag is checked before the file, so a partly written temp file never
            // counts as already downloaded.
            if (_downloadIsRunning)
            {
                hButtonAction.Text = TranslationProvider.GetTranslation(TranslationEntryId.Termin_Abort);
                downloadState = DownloadState.Runnig;
            }
            else if (_autoUpdater.IsDownloadedUpdateFileOk())
            {
                hButtonAction.Text = TranslationProvider.GetTranslation(TranslationEntryId.Download_StartInstaller);
                downloadState = DownloadState.AlreadyDownloaded;
            }
            else
            {
                hButtonAction.Text = TranslationProvider.GetTranslation(TranslationEntryId.Download_DownloadLink);
                downloadState = DownloadState.NotDownloaded;
            }
            // Repaints at once so the new button text appears before the UI thread gets busy with
            // the download.
            Refresh();

            return downloadState;
        }

        /// <summary>
        /// Resets the progress display, creates a fresh downloader, subscribes to its progress
        /// events, and returns the downloader's result after DownloadComplete has updated the
        /// graphic.
        /// </summary>
        private DownloadResult StartDownloadProcess()
        {
            // Resets the progress display, which may still show the red aborted state from an
            // earlier attempt.
            updateProgressGraphic.StateColor = Color.Black;
            updateProgressGraphic.State = TranslationProvider.GetTranslation(TranslationEntryId.Download_Running);
            updateProgressGraphic.ErrorVisible = false;
            updateProgressGraphic.AppNameAndVersion = _autoUpdater.AppTitle + " " + _autoUpdater.AvailableUpdateVersion;
            updateProgressGraphic.Percent = 0;
            _sftpDownLoader = new SftpDownLoader();
            _sftpDownLoader.DownloadProgressChanged += On_DownloadProgressChanged;

            // Synchronous call on the calling thread; progress arrives through
            // On_DownloadProgressChanged while it runs.
            DownloadResult result =
               _sftpDownLoader.DownloadUpdateFile(_autoUpdater.DownloadFileName,
                                                                    _autoUpdater.TempFilePath);
            // Runs on the same thread right after the download returns, so the graphic shows the
            // outcome before HandleButtonAction checks the file.
            DownloadComplete(result);

            return result;
        }

        /// <summary>
        /// Shows the outcome on the progress graphic. Error and Cancelled turn the state dark red
        /// with the aborted text; any other result sets the bar to full.
        /// </summary>
        private void DownloadComplete(DownloadResult curDownoadResult)
        {
            if (curDownoadResult == DownloadResult.Error ||
                curDownoadResult == DownloadResult.Cancelled)
            {
                updateProgressGraphic.StateColor = Color.DarkRed;
                updateProgressGraphic.State = TranslationProvider.GetTranslation(TranslationEntryId.Download_Aborted);
                // The error text is shown for a failed download only. An abort shows just the
                // aborted state.
                updateProgressGraphic.ErrorVisible = curDownoadResult == DownloadResult.Error;
                updateProgressGraphic.Refresh();
                _sftpDownLoader.DownloadProgressChanged -= On_DownloadProgressChanged;
            }
            else
            {
                // Sets the bar to 100 even when the last progress event reported less, for example
                // 97.
                updateProgressGraphic.Percent = 100;
                updateProgressGraphic.Refresh();
            }

            // Cleared after every outcome, so the next state check goes back to inspecting the
            // downloaded file.
            _downloadIsRunning = false;
        }

        /// <summary>
        /// Called from the constructor and again on each language change. It rebuilds every
        /// translated text on the form, including the action button text, which comes from
        /// CheckDownloadState.
        /// </summary>
        private void UpdateTranslations()
        {
            // Language changes can be raised off the UI thread, so the update is marshalled onto
            // it before touching any controls.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateTranslations));
                return;
            }

            Text = _autoUpdater.AppTitle + " " + TranslationProvider.GetTranslation(TranslationEntryId.SoftwareUpdate);


            // Only Major and Minor are shown, so an installed version 2.3.1 appears as "2.3".
            var currentVersion = string.Format("{0}.{1}", _autoUpdater.InstalledVersion.Major,
                                               _autoUpdater.InstalledVersion.Minor);
            labelCurrentVersion.Text = TranslationProvider.GetTranslation(TranslationEntryId.Current_Version) +
                                       " " + currentVersion;

            var version = string.Format("{0}.{1}", _autoUpdater.AvailableUpdateVersion.Major,
                                        _autoUpdater.AvailableUpdateVersion.Minor);
            labelNewVersion.Text = TranslationProvider.GetTranslation(TranslationEntryId.New_Version) + " " + version;
            // Called here to translate the action button, whose text depends on the current state.
            CheckDownloadState();

            hButtonRemindLater.Text = TranslationProvider.GetTranslation(TranslationEntryId.Download_RemindLater);
            hButtonSkip.Text = TranslationProvider.GetTranslation(TranslationEntryId.Download_Skip);
            hCaptionContainerReleaseNotes.LeftCaptionText = 
                TranslationProvider.GetTranslation(TranslationEntryId.ReleaseNotes);

            updateProgressGraphic.CompleteString =
                TranslationProvider.GetTranslation(TranslationEntryId.Download_Complete);
            updateProgressGraphic.State =
                TranslationProvider.GetTranslation(TranslationEntryId.Download_Running);

            _errorString = TranslationProvider.GetTranslation(TranslationEntryId.Error);
            _downloadError = TranslationProvider.GetTranslation(TranslationEntryId.Download_Error);

            // The shown error line joins the generic error word and the download error text with a
            // space.
            updateProgressGraphic.ErrorText = _errorString + " " + _downloadError;
        }

        /// <summary>
        /// Hiding the release notes uncovers the progress graphic that fills the same area.
        /// </summary>
        private void SwitchToProcessView(bool showProcessView)
        {
            // Bringing the notes to the front before toggling visibility keeps them above the
            // progress graphic in the z-order, so making them visible again covers it.
            hCaptionContainerReleaseNotes.BringToFront();

            hCaptionContainerReleaseNotes.Visible = !showProcessView;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Moves the bar to the reported percentage and asks for a repaint instead of forcing an
        /// immediate redraw.
        /// </summary>
        private void On_DownloadProgressChanged(object sender, SftpDownloadProgressEventArgs e)
        {
            updateProgressGraphic.Percent = e.ProgressPercentage;
            updateProgressGraphic.Invalidate();
            // Keeps the UI responsive during the synchronous download on the UI thread. This also
            // lets a second click on the action button run while the download is still in
            // progress, and that click is how the user aborts.
            Application.DoEvents();
        }

        /// <summary>
        /// Every click goes through HandleButtonAction, including the re-entrant click during a
        /// download.
        /// </summary>
        private void hButtonAction_Click(object sender, EventArgs e)
        {
            HandleButtonAction();
        }

        /// <summary>
        /// Only a change to the Language setting triggers an update; other property changes are
        /// ignored.
        /// </summary>
        private void On_Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                // The lambda captures sender and e, so the handler runs again on the UI thread
                // with the same arguments.
                Invoke(new MethodInvoker(() => { On_Settings_PropertyChanged(sender, e); }));
                return;
            }

            // The event carries the property name as a string, so it is compared with the name of
            // the enum member.
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
            }
        }

        /// <summary>
        /// Disposes the container of designer components, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The progress graphic is added to pnlContent before the release notes,
        /// and the constructor later docks both to fill the same area. The skip and remind-later
        /// buttons are created hidden and have no click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
            this.pnlContent = new DorneMex.LayoutControls.HBorderPanel();
            this.hCaptionContainerReleaseNotes = new DorneMex.LayoutControls.QuatenoCaptionContainer.HCaptionContainer();
            this.hvScrollPanel = new DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel();
            this.hButtonSkip = new DorneMex.LayoutControls.QuatenoButton();
            this.hButtonRemindLater = new DorneMex.LayoutControls.QuatenoButton();
            this.pnlLeftVersionInfo = new System.Windows.Forms.Panel();
            this.labelNewVersion = new System.Windows.Forms.Label();
            this.labelCurrentVersion = new System.Windows.Forms.Label();
            this.labelAppTitle = new System.Windows.Forms.Label();
            this.pnlDownLoadPicture = new System.Windows.Forms.Panel();
            this.pictureBoxDownload = new System.Windows.Forms.PictureBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.hButtonAction = new DorneMex.LayoutControls.QuatenoButton();
            this._hFeedLine = new DorneMex.LayoutControls.HFeedLine();
            this.skinningManager = new DorneMex.QuatenoForm.SkinningManager();
            this.updateProgressGraphic = new easySET.Views.Updater.UpdateProgressGraphic();
            this.pnlContent.SuspendLayout();
            this.hCaptionContainerReleaseNotes.PanelContent.SuspendLayout();
            this.hCaptionContainerReleaseNotes.SuspendLayout();
            this.pnlLeftVersionInfo.SuspendLayout();
            this.pnlDownLoadPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDownload)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlContent.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.pnlContent.Controls.Add(this.updateProgressGraphic);
            this.pnlContent.Controls.Add(this.hCaptionContainerReleaseNotes);
            this.pnlContent.Controls.Add(this.pnlLeftVersionInfo);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(5, 7);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(2);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(9, 9, 9, 9);
            this.pnlContent.Size = new System.Drawing.Size(568, 276);
            this.pnlContent.TabIndex = 13;
            // 
            // hCaptionContainerReleaseNotes
            // 
            this.hCaptionContainerReleaseNotes.BackColor = System.Drawing.Color.White;
            this.hCaptionContainerReleaseNotes.CollapseDirection = DorneMex.LayoutControls.QuatenoCaptionContainer.CollapseDirection.Down;
            this.hCaptionContainerReleaseNotes.Font = new System.Drawing.Font("Arial", 9.75F);
            this.hCaptionContainerReleaseNotes.IsCollapsed = false;
            this.hCaptionContainerReleaseNotes.LeftCaptionText = "Release Notes:";
            this.hCaptionContainerReleaseNotes.LeftTextXpos = 4;
            this.hCaptionContainerReleaseNotes.Location = new System.Drawing.Point(146, 166);
            this.hCaptionContainerReleaseNotes.Margin = new System.Windows.Forms.Padding(0);
            this.hCaptionContainerReleaseNotes.MiddleCaptionText = null;
            this.hCaptionContainerReleaseNotes.MiddleTextXpos = 2;
            this.hCaptionContainerReleaseNotes.Name = "hCaptionContainerReleaseNotes";
            this.hCaptionContainerReleaseNotes.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            // 
            // hCaptionContainerReleaseNotes.PanelContent
            // 
            this.hCaptionContainerReleaseNotes.PanelContent.Controls.Add(this.hvScrollPanel);
            this.hCaptionContainerReleaseNotes.PanelContent.Controls.Add(this.hButtonSkip);
            this.hCaptionContainerReleaseNotes.PanelContent.Controls.Add(this.hButtonRemindLater);
            this.hCaptionContainerReleaseNotes.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hCaptionContainerReleaseNotes.PanelContent.Location = new System.Drawing.Point(0, 30);
            this.hCaptionContainerReleaseNotes.PanelContent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.hCaptionContainerReleaseNotes.PanelContent.Name = "PanelContent";
            this.hCaptionContainerReleaseNotes.PanelContent.Size = new System.Drawing.Size(413, 71);
            this.hCaptionContainerReleaseNotes.PanelContent.TabIndex = 0;
            this.hCaptionContainerReleaseNotes.RightCaptionText = "";
            this.hCaptionContainerReleaseNotes.RightTextXpos = 5;
            this.hCaptionContainerReleaseNotes.Size = new System.Drawing.Size(413, 101);
            this.hCaptionContainerReleaseNotes.TabIndex = 9;
            // 
            // hvScrollPanel
            // 
            this.hvScrollPanel.BackColor = System.Drawing.Color.White;
            this.hvScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hvScrollPanel.HorizontalScrolling = false;
            this.hvScrollPanel.Location = new System.Drawing.Point(0, 0);
            this.hvScrollPanel.Margin = new System.Windows.Forms.Padding(0);
            this.hvScrollPanel.Name = "hvScrollPanel";
            this.hvScrollPanel.ScrollContent = null;
            this.hvScrollPanel.ScrollContentHeight = 842;
            this.hvScrollPanel.ScrollContentWidth = 395;
            this.hvScrollPanel.ScrollHPosition = 0;
            this.hvScrollPanel.ScrollingActive = true;
            this.hvScrollPanel.ScrollVPosition = 0;
            this.hvScrollPanel.Size = new System.Drawing.Size(413, 71);
            this.hvScrollPanel.SmallHChange = 10;
            this.hvScrollPanel.SmallVChange = 10;
            this.hvScrollPanel.TabIndex = 0;
            // 
            // hButtonSkip
            // 
            this.hButtonSkip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hButtonSkip.BackColor = System.Drawing.Color.Transparent;
            this.hButtonSkip.BorderOffset = 10;
            this.hButtonSkip.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.hButtonSkip.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.hButtonSkip.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.hButtonSkip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.hButtonSkip.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(14)))));
            this.hButtonSkip.Location = new System.Drawing.Point(92, 194);
            this.hButtonSkip.MinimumSize = new System.Drawing.Size(152, 31);
            this.hButtonSkip.Name = "hButtonSkip";
            this.hButtonSkip.Size = new System.Drawing.Size(152, 31);
            this.hButtonSkip.TabIndex = 10;
            this.hButtonSkip.Visible = false;
            this.hButtonSkip.WithShadow = true;
            // 
            // hButtonRemindLater
            // 
            this.hButtonRemindLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hButtonRemindLater.BackColor = System.Drawing.Color.Transparent;
            this.hButtonRemindLater.BorderOffset = 10;
            this.hButtonRemindLater.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.hButtonRemindLater.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.hButtonRemindLater.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.hButtonRemindLater.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.hButtonRemindLater.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(14)))));
            this.hButtonRemindLater.Location = new System.Drawing.Point(250, 194);
            this.hButtonRemindLater.MinimumSize = new System.Drawing.Size(152, 31);
            this.hButtonRemindLater.Name = "hButtonRemindLater";
            this.hButtonRemindLater.Size = new System.Drawing.Size(152, 31);
            this.hButtonRemindLater.TabIndex = 11;
            this.hButtonRemindLater.Visible = false;
            this.hButtonRemindLater.WithShadow = true;
            // 
            // pnlLeftVersionInfo
            // 
            this.pnlLeftVersionInfo.Controls.Add(this.labelNewVersion);
            this.pnlLeftVersionInfo.Controls.Add(this.labelCurrentVersion);
            this.pnlLeftVersionInfo.Controls.Add(this.labelAppTitle);
            this.pnlLeftVersionInfo.Controls.Add(this.pnlDownLoadPicture);
            this.pnlLeftVersionInfo.Controls.Add(this.pnlButtons);
            this.pnlLeftVersionInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftVersionInfo.Location = new System.Drawing.Point(9, 9);
            this.pnlLeftVersionInfo.Name = "pnlLeftVersionInfo";
            this.pnlLeftVersionInfo.Size = new System.Drawing.Size(137, 258);
            this.pnlLeftVersionInfo.TabIndex = 17;
            // 
            // labelNewVersion
            // 
            this.labelNewVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelNewVersion.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F);
            this.labelNewVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelNewVersion.Location = new System.Drawing.Point(0, 114);
            this.labelNewVersion.Name = "labelNewVersion";
            this.labelNewVersion.Size = new System.Drawing.Size(137, 17);
            this.labelNewVersion.TabIndex = 15;
            this.labelNewVersion.Text = "Neue Version: 1.1";
            this.labelNewVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCurrentVersion
            // 
            this.labelCurrentVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCurrentVersion.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F);
            this.labelCurrentVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCurrentVersion.Location = new System.Drawing.Point(0, 32);
            this.labelCurrentVersion.Name = "labelCurrentVersion";
            this.labelCurrentVersion.Size = new System.Drawing.Size(137, 17);
            this.labelCurrentVersion.TabIndex = 16;
            this.labelCurrentVersion.Text = "This Version: 1.0";
            this.labelCurrentVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAppTitle
            // 
            this.labelAppTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelAppTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAppTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.labelAppTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAppTitle.Location = new System.Drawing.Point(0, 0);
            this.labelAppTitle.Name = "labelAppTitle";
            this.labelAppTitle.Size = new System.Drawing.Size(137, 32);
            this.labelAppTitle.TabIndex = 14;
            this.labelAppTitle.Text = "easySET";
            this.labelAppTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlDownLoadPicture
            // 
            this.pnlDownLoadPicture.Controls.Add(this.pictureBoxDownload);
            this.pnlDownLoadPicture.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDownLoadPicture.Location = new System.Drawing.Point(0, 131);
            this.pnlDownLoadPicture.Name = "pnlDownLoadPicture";
            this.pnlDownLoadPicture.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.pnlDownLoadPicture.Size = new System.Drawing.Size(137, 90);
            this.pnlDownLoadPicture.TabIndex = 17;
            // 
            // pictureBoxDownload
            // 
            this.pictureBoxDownload.Image = global::easySET.Properties.Resources.DownloadBlack_80;
            this.pictureBoxDownload.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxDownload.Location = new System.Drawing.Point(27, 5);
            this.pictureBoxDownload.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDownload.MaximumSize = new System.Drawing.Size(80, 80);
            this.pictureBoxDownload.MinimumSize = new System.Drawing.Size(80, 80);
            this.pictureBoxDownload.Name = "pictureBoxDownload";
            this.pictureBoxDownload.Size = new System.Drawing.Size(80, 80);
            this.pictureBoxDownload.TabIndex = 13;
            this.pictureBoxDownload.TabStop = false;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.hButtonAction);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 221);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.pnlButtons.Size = new System.Drawing.Size(137, 37);
            this.pnlButtons.TabIndex = 18;
            // 
            // hButtonAction
            // 
            this.hButtonAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hButtonAction.BackColor = System.Drawing.Color.Transparent;
            this.hButtonAction.BorderOffset = 10;
            this.hButtonAction.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.hButtonAction.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.hButtonAction.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.hButtonAction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(14)))));
            this.hButtonAction.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.hButtonAction.Location = new System.Drawing.Point(17, 6);
            this.hButtonAction.MinimumSize = new System.Drawing.Size(80, 31);
            this.hButtonAction.Name = "hButtonAction";
            this.hButtonAction.Size = new System.Drawing.Size(102, 31);
            this.hButtonAction.TabIndex = 12;
            this.hButtonAction.Click += new System.EventHandler(this.hButtonAction_Click);
            // 
            // _hFeedLine
            // 
            this._hFeedLine.BackColor = System.Drawing.Color.Transparent;
            this._hFeedLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._hFeedLine.ForeColor = System.Drawing.Color.White;
            this._hFeedLine.Location = new System.Drawing.Point(5, 283);
            this._hFeedLine.Margin = new System.Windows.Forms.Padding(0);
            this._hFeedLine.Name = "_hFeedLine";
            this._hFeedLine.Size = new System.Drawing.Size(568, 26);
            this._hFeedLine.TabIndex = 8;
            // 
            // skinningManager
            // 
            this.skinningManager.ParentForm = null;
            // 
            // updateProgressGraphic
            // 
            this.updateProgressGraphic.Location = new System.Drawing.Point(152, 26);
            this.updateProgressGraphic.Name = "updateProgressGraphic";
            this.updateProgressGraphic.Percent = 0;
            this.updateProgressGraphic.Size = new System.Drawing.Size(404, 176);
            this.updateProgressGraphic.TabIndex = 18;
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(578, 314);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this._hFeedLine);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(16, 342);
            this.Name = "UpdateForm";
            this.Padding = new System.Windows.Forms.Padding(5, 7, 5, 5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "easySET Software Update";
            this.pnlContent.ResumeLayout(false);
            this.hCaptionContainerReleaseNotes.PanelContent.ResumeLayout(false);
            this.hCaptionContainerReleaseNotes.ResumeLayout(false);
            this.pnlLeftVersionInfo.ResumeLayout(false);
            this.pnlDownLoadPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDownload)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Passes values to the base caption unchanged. Being sealed, it cannot be overridden
        /// further, and UpdateTranslations uses this setter for the window title.
        /// </summary>
        public sealed override string Text
    {
        get
        {
            return base.Text;
        }
        set
        {
            base.Text = value;
        }
    }
        #endregion
    }
}
