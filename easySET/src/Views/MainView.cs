/*
 * The application's main window is created once, under a lock, through the Instance property. It
 * hosts a ribbon, a status feed line at the bottom and full-size docked views for the start menu,
 * parameters, continuous data, discontinuous data and statistics. When the start menu reports a
 * device, the form ends the previous session, detaching listeners, saving changed patient values
 * and dropping logs and views, and then builds a new one. The connection type and device group
 * decide which views open and which log types are synchronised. Log reading and interpretation
 * events, which may arrive on other threads, are marshalled to the UI thread with Invoke and drive
 * a loading bar that a five-second timer stops once no interpretation is pending. User parameter
 * edits feed an undo/redo history, and closing the form closes communication and saves patient
 * data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using CommunicationLayer;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.DeviceSearch;
using DeviceLogs;
using DeviceLogs.Discontinuous;
using DomainModel;
using DomainModel.Events;
using easySET.Facilities;
using easySET.LookupTablesXml;
using easySET.Printings;
using easySET.Properties;
using easySET.UserManagement;
using easySET.Views.ContinuousDataViews;
using easySET.Views.DiscontinuousDataViews;
using easySET.Views.ParameterViews;
using easySET.Views.RibbonControls;
using easySET.Views.StartMenuViews;
using easySET.Views.StartMenuViews.DevSearchView;
using easySET.Views.StatisticsViews;
using easySET.Views.Updater;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.EventArgs;
using ExchangeData.Logs;
using ExchangeData.Objects;
using DorneMex.QuatenoForm;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoRibbon;
using DorneMex.LayoutControls.Wrapper;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using log4net;
using Storage;
using IContainer = System.ComponentModel.IContainer;

namespace easySET.Views
{
    public class MainView : Form
    {
        #region MainView Singleton

        /// <summary>
        /// The single form, built on the first read of Instance and reused for every later read.
        /// </summary>
        private static MainView _instance;
        /// <summary>
        /// Lock object guarding creation, so that two threads reading Instance at the same moment
        /// cannot build two forms.
        /// </summary>
        private static readonly object Padlock = new object();

        /// <summary>
        /// Passes straight through to Form.Text. Sealing it fixes what the Text assignment at the
        /// end of the constructor does.
        /// </summary>
        public sealed override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Returns the single form and runs the whole constructor inside the lock on first use.
        /// Controls belong to the thread that creates them, so the first read should come from the
        /// thread that runs the form's message loop.
        /// </summary>
        public static MainView Instance
        {
            get
            {
                lock (Padlock)
                {
                    return _instance ?? (_instance = new MainView());
                }
            }
        }

        #endregion

        /// <summary>
        /// Logger named after this class.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private StartMenu _startMenuView;
        private BaseParameterView _parameterView;
        private ContinuousDataView _continuousDataView;
        private DiscontinuousDataView _discontinuousDataView;
        private StatisticsView _statisticView;
        /// <summary>
        /// Empty full-size panel, hidden at first. The start-menu code makes it visible and brings
        /// it to the front before hiding or showing the start menu, so it covers the views behind
        /// it.
        /// </summary>
        private Panel _concealerPanel;

        private IContainer components;
        private HRibbon _ribbon;
        private ViewFeedLine feedLine;
        private SkinningManager skinningManager;
        private HRibbonPage _settingsRibbonPage;
        private HRibbonPage _continuousRibbonPage;
        private HRibbonPage _discontinuousRibbonPage;
        private HRibbonPage _statisticRibbonPage;
        /// <summary>
        /// Check-box groups and check boxes placed on the discontinuous ribbon page. Both lists
        /// stay null until UpdateDiscontinuousRibbonPage first runs, which is why readers test them
        /// for null.
        /// </summary>
        private List<RibbonCheckBoxGroup> _ribbonEventsCheckBoxGroups;
        private List<HCheckBox> _ribbonEventsCheckBoxes;
        /// <summary>
        /// Model of the current device session, or null while no device is selected. Most handlers
        /// below read it only after InitializeNewDeviceSession has set it.
        /// </summary>
        private IDomainModel _curDeviceModel;
        private IDomainModel _curPatientModel;
        /// <summary>
        /// Log interpreter of the current session. It is created from _curDeviceModel and is null
        /// whenever that model is null.
        /// </summary>
        private BaseDeviceLog _curDeviceLogs;
        private readonly AutoUpdater _autoUpdater;
        private UserManagement.UserManagement _userManagement;
        /// <summary>
        /// Restarted by every StartEndlessLoading call and elapsed 5000 ms after the last one. A
        /// System.Timers.Timer with no synchronising object raises Elapsed on a thread-pool thread,
        /// so its handler re-invokes itself on the UI thread.
        /// </summary>
        private readonly System.Timers.Timer _loadingBarTimer;

        /// <summary>
        /// Raw-data batches received but not yet interpreted. On_RawDataForInterpretationAdded adds
        /// one, On_LogsInterpreted subtracts one, and the loading bar keeps running while the value
        /// is above zero. A new session resets it to 0.
        /// </summary>
        private int _countOfActualRawDataInterpretations;

        /// <summary>
        /// Window state saved when the parameter view asks to minimise, and restored when it asks
        /// to stop minimising.
        /// </summary>
        private FormWindowState _curWindowState;

        /// <summary>
        /// Set while the lost-connection dialog is handled, so further ConnectionLost events during
        /// that time are ignored.
        /// </summary>
        private bool _isReconnectionRequested;

        private MainView()
        {
            // Creates _ribbon, skinningManager and feedLine, so it must run before any line below
            // that touches them.
            InitializeComponent();
            skinningManager.ParentForm = this;

            // Five-second idle period after which the loading bar may stop (see
            // On_LoadingBarTimer_Elapsed).
            _loadingBarTimer = new System.Timers.Timer(5000);
            _loadingBarTimer.Elapsed += On_LoadingBarTimer_Elapsed;

            WindowState = FormWindowState.Maximized;

            // The feed line starts with the current user, a disconnected status and no device
            // text. Later user changes reach it through the UserChanged handler.
            _userManagement = BaseSingleton<UserManagement.UserManagement>.Instance;
            feedLine.UserType = _userManagement.ActualUser;
            feedLine.VentilationStatus = VentilationStatus.disconnected;
            feedLine.DeviceText = null;
            _userManagement.UserChanged += _userManagement_UserChanged;

            _autoUpdater = AutoUpdater.Instance;         

            Log.Info("Application Open Doors started. ");
            // The ribbon pages must exist before UpdateTranslations labels them, and before
            // InitializeMainViews hands the continuous and statistic pages to their views.
            InitializeRibbonBar();

            // Enum.Parse throws ArgumentException if the stored language setting is not a name of
            // ThreeLetterIsoId, which would abort construction of the form.
            TranslationMapping.CurrentLanguage =
                (ThreeLetterIsoId)Enum.Parse(typeof(ThreeLetterIsoId), Settings.Default.Language);

            // Patient data is loaded before any device session starts, so that the start menu and
            // SavePatientData work on it.
            BaseSingleton<PatientDataProvider>.Instance.LoadData();
            UpdateTranslations();

            InitializeMainViews();
            // Subscribed after the first UpdateTranslations, so only later language changes
            // trigger a retranslation.
            Settings.Default.PropertyChanged += On_Settings_PropertyChanged;

            Text = "easySET " + EasySetVersion.GetVersion();
        }

        #region Private methods

        /// <summary>
        /// Ends the current session and, for a non-null model, starts a new one.
        /// On_SelectedDeviceChanged calls it first with null and then with the chosen model. The
        /// old listeners are removed and the patient data saved while the old fields are still set,
        /// and only then are the fields replaced. All views are then hidden and the new device's
        /// views and log types chosen. For example, a Bluetooth device in group Mystic synchronises
        /// compliance, discontinuous and statistic logs. An HS device outside groups Fei and Mystic
        /// is left with compliance only.
        /// </summary>
        private void InitializeNewDeviceSession(IDomainModel newDeviceModel, IDomainModel newPatientModel = null)
        {
            // Invoke blocks the calling thread until the session switch has run on the UI thread.
            if (InvokeRequired)
            {
                Invoke(
                    new MethodInvoker(
                        () => { InitializeNewDeviceSession(newDeviceModel, newPatientModel); }));
                return;
            }

            _countOfActualRawDataInterpretations = 0;

            UnRegisterDeviceModelListener();
            // Must run before _curPatientModel is overwritten, because SavePatientData reads the
            // old patient model from that field.
            SavePatientData();

            _curDeviceModel = newDeviceModel;
            _curPatientModel = newPatientModel;
            // The null-conditional operator means that closing a session with null also clears the
            // device identity used for translations.
            TranslationMapping.DeviceIdentity = _curDeviceModel?.DeviceIdentity;

            // Retranslates the ribbon for the new device. A Mystic device, for instance, changes
            // the label of the discontinuous page.
            UpdateTranslations();

            BaseSingleton<Printer>.Instance.DeviceModel = _curDeviceModel;
            BaseSingleton<Printer>.Instance.PatientModell = _curPatientModel;
            _startMenuView.DeviceModelOfCurSession = _curDeviceModel;
            _startMenuView.PatientModelOfCurSession = _curPatientModel;

            RegisterDeviceModelListener();

            // Drops the previous interpreter after unsubscribing from it. For a null model
            // _curDeviceLogs stays null, so the registration and view setup below do nothing.
            DiscardDeviceLogs();

            if (_curDeviceModel != null)
            {
                _curDeviceLogs = LogFactory.CreateInterpreter(_curDeviceModel);
            }

            RegisterDeviceLogsListener();

            if (_curDeviceLogs != null)
            {
                _startMenuView.DeviceLogs = _curDeviceLogs;
                BaseSingleton<Printer>.Instance.DeviceLogs = _curDeviceLogs;
            }

            // Every view is hidden first. The branches below turn on only what the new device
            // supports, and for a null model everything stays hidden.
            HideAndDeleteParameterView();             
            HideContinuousDataView();
            HideDiscontinuousDataView();
            HideStatisticsDataView();

            if (_curDeviceModel != null)
            {
                // Default page for a new device. The lst and TlvFile branches switch to the
                // discontinuous page instead.
                _ribbon.SelectedPage = _settingsRibbonPage;
                // Log types requested from a connected device by SynchronizeLogsWithDevice further
                // down. The online branches trim this list, and the file branches do not use it.
                var logTypes = new List<LogType>
                {
                    LogType.compliance,
                    LogType.continuous,
                    LogType.discontinuous,
                    LogType.statistic
                };

                // File source with lst files: continuous data, plus parameters and statistics for
                // groups other than Fei, opening on the discontinuous page.
                if (_curDeviceModel.DeviceIdentity?.ConnectionType == ConnectionType.File)
                {
                    if (_curDeviceModel.DeviceIdentity.DirectoryProcessor.FileType == EnumFileSourceType.lst)
                    {
                        InitializeContinuousDataView();

                        if (_curDeviceModel.DeviceIdentity.GroupName != DeviceGroupName.Fei)
                        {
                            InitializeParameterView();
                            InitializeStatisticView();
                        }
                        _ribbon.SelectedPage = _discontinuousRibbonPage;
                    }
                    else if (_curDeviceModel.DeviceIdentity.DirectoryProcessor.FileType == EnumFileSourceType.tlv)
                    {
                        InitializeParameterView();
                        InitializeStatisticView();
                    }
                }
                else if (_curDeviceModel.DeviceIdentity?.ConnectionType == ConnectionType.TlvFile)
                {
                    InitializeContinuousDataView();

                    if (_curDeviceModel.DeviceIdentity.GroupName != DeviceGroupName.Fei)
                    {
                        InitializeParameterView();
                        InitializeStatisticView();
                    }

                    _ribbon.SelectedPage = _discontinuousRibbonPage;
                }
                else if (_curDeviceModel.DeviceIdentity?.ConnectionType == ConnectionType.Bluetooth 
                    || _curDeviceModel.DeviceIdentity?.ConnectionType == ConnectionType.HS
                    || _curDeviceModel.DeviceIdentity?.ConnectionType == ConnectionType.RSPP)
                {
                    logTypes.Remove(LogType.continuous);
                    if (_curDeviceModel.DeviceIdentity.GroupName != DeviceGroupName.Mystic)
                    {
                        logTypes.Remove(LogType.statistic);
                    }
                    
                    InitializeParameterView();
                    // For HS devices outside group Fei, discontinuous and statistic logs are also
                    // dropped and no statistic view is built. List.Remove of a type already
                    // removed just returns false.
                    if (_curDeviceModel.DeviceIdentity.GroupName != DeviceGroupName.Fei 
                        && _curDeviceModel.DeviceIdentity.ConnectionType == ConnectionType.HS)
                    { 
                        logTypes.Remove(LogType.discontinuous);
                        logTypes.Remove(LogType.statistic);
                    }
                    else
                    {
                        InitializeStatisticView();
                    }
                }

                // Runs for every non-null model, but shows the page only when logs exist.
                InitializeDiscontinuousDataView();

                IDeviceIdentityOnline connectedDeviceIdentity = _curDeviceModel?.DeviceIdentity as IDeviceIdentityOnline;

                // Only online identities with a communication object get the connection checker
                // and these event subscriptions. UnRegisterDeviceModelListener removes the
                // subscriptions at the next session switch.
                if (connectedDeviceIdentity != null && connectedDeviceIdentity.Communication != null)
                {
                    connectedDeviceIdentity.Communication.StartConnectionChecker();
                    connectedDeviceIdentity.Communication.CommunicationEvents.ConnectionCheckerNotified +=
                        On_ConnectionCheckerNotified;
                    connectedDeviceIdentity.Communication.CommunicationEvents.ConnectionLost += On_ConnectionLost;
                    connectedDeviceIdentity.Communication.CommunicationEvents.LogSequenceRead += On_LogSequenceRead;

                    if (_curDeviceLogs != null)
                    {
                        _curDeviceLogs.CommunicationInterface = connectedDeviceIdentity.Communication;
                        // Passes a copy of the list, so the interpreter does not share this
                        // method's list.
                        _curDeviceLogs.SynchronizeLogsWithDevice(new List<LogType>(logTypes));
                    }

                    // Realtime monitoring starts only for group Mystic.
                    if (connectedDeviceIdentity.GroupName == DeviceGroupName.Mystic)
                    {
                        connectedDeviceIdentity.Communication.StartRealtimeMonitoring();
                    }
                }
                else if (_curDeviceModel?.DeviceIdentity?.ConnectionType == ConnectionType.File
                    || _curDeviceModel?.DeviceIdentity?.ConnectionType == ConnectionType.TlvFile)
                {
                    TlvDirectoryProcessor tlvProcessor = _curDeviceModel.DeviceIdentity.DirectoryProcessor as TlvDirectoryProcessor;
                    if (tlvProcessor != null)
                    {
                        // The file's counters, identity data and send time are no model parameters.
                        var modelParameters = _curDeviceModel.GetAllParameters();
                        var parameters = tlvProcessor.GetFileParameters().Where(p => modelParameters.ContainsKey(p.Key)).ToDictionary(p => p.Key, p => p.Value);
                        if (parameters.Count > 0)
                        {
                            // Passed as sender 2 rather than 1. If this raises
                            // ParameterChangedByUser, the handler therefore does not put the
                            // file's values into the undo history.
                            _curDeviceModel.SetParameters(parameters, 2u);
                        }
                        // Subscribed before the read starts, so the first received batch is
                        // already counted for the loading bar.
                        tlvProcessor.LogsReceived += On_RawDataForInterpretationAdded;

                        if (_curDeviceLogs != null)
                        {
                            tlvProcessor.ReadDeviceLogsInTask(_curDeviceLogs);
                        }
                    }
                }
            }
            // Also receives null when a session is closed.
            feedLine.SetDeviceIdentity(_curDeviceModel?.DeviceIdentity);
        }

        /// <summary>
        /// Unsubscribes while _curDeviceLogs still points at the old interpreter; with the order
        /// reversed the handlers would stay attached. It also detaches the communication interface
        /// from the old interpreter.
        /// </summary>
        private void DiscardDeviceLogs()
        {
            UnRegisterDeviceLogsListener();

            if (_curDeviceLogs != null)
            {
                _curDeviceLogs.CommunicationInterface = null;
                _curDeviceLogs = null;
            }
        }

        /// <summary>
        /// Attaches the loading-bar and filter handlers to a new interpreter. Each batch signalled
        /// through LogsReceived is expected to be matched by one of the four interpretation-done
        /// events, so the pending counter returns to zero.
        /// </summary>
        private void RegisterDeviceLogsListener()
        {
            if (_curDeviceLogs != null)
            {
                _curDeviceLogs.Discontinuous.EntriesAdded += On_DeviceLogs_DiscontinuousLogsEntriesAdded;
                _curDeviceLogs.LogsReceived += On_RawDataForInterpretationAdded;
                _curDeviceLogs.Statistic.InterpretationDone += On_LogsInterpreted;
                _curDeviceLogs.Continuous.InterpretationDone += On_LogsInterpreted;
                _curDeviceLogs.Discontinuous.LogInterpretationDone += On_LogsInterpreted;
                _curDeviceLogs.Compliance.InterpretationDone += On_LogsInterpreted;
            }
        }

        /// <summary>
        /// Must stay the mirror of RegisterDeviceLogsListener. A handler left attached would keep
        /// updating the loading bar from a discarded interpreter.
        /// </summary>
        private void UnRegisterDeviceLogsListener()
        {
            if (_curDeviceLogs != null)
            {
                _curDeviceLogs.Discontinuous.EntriesAdded -= On_DeviceLogs_DiscontinuousLogsEntriesAdded;
                _curDeviceLogs.LogsReceived -= On_RawDataForInterpretationAdded;
                _curDeviceLogs.Statistic.InterpretationDone -= On_LogsInterpreted;
                _curDeviceLogs.Continuous.InterpretationDone -= On_LogsInterpreted;
                _curDeviceLogs.Discontinuous.LogInterpretationDone -= On_LogsInterpreted;
                _curDeviceLogs.Compliance.InterpretationDone -= On_LogsInterpreted;
            }
        }

        /// <summary>
        /// Shows the endless loading bar if it is not already running, and restarts the timer. Stop
        /// followed by Start makes the five seconds count again from this call. The bar therefore
        /// ends no earlier than five seconds after the last activity.
        /// </summary>
        public void StartEndlessLoading()
        {
            if (feedLine.Loading == false)
            {
                feedLine.StartEndlessLoading();
            }

            _loadingBarTimer.Stop();
            _loadingBarTimer.Start();
        }

        /// <summary>
        /// Clears the text, stops the bar and the timer. It is reached through the timer once
        /// nothing is pending.
        /// </summary>
        private void StopLoading()
        {
            feedLine.LoadingBarText = string.Empty;
            feedLine.StopLoading();
            _loadingBarTimer.Stop();
        }

        /// <summary>
        /// Subscribes to initialisation failures and user parameter changes of the current model.
        /// It does nothing when the session was closed with null.
        /// </summary>
        private void RegisterDeviceModelListener()
        {

            if (_curDeviceModel != null)
            {
                _curDeviceModel.InitialisationFailed += On_model_InitFailed;
                _curDeviceModel.ParameterChangedByUser += On_model_ParameterChangedByUser;
            }
           
        }

        /// <summary>
        /// Removes the model handlers and also the tlv-processor and communication subscriptions
        /// that InitializeNewDeviceSession attached, so events from the old device cannot reach the
        /// next session.
        /// </summary>
        private void UnRegisterDeviceModelListener()
        {
            if (_curDeviceModel != null)
            {
                _curDeviceModel.InitialisationFailed -= On_model_InitFailed;
                _curDeviceModel.ParameterChangedByUser -= On_model_ParameterChangedByUser;

                TlvDirectoryProcessor tlvProcessor =
                    _curDeviceModel.DeviceIdentity.DirectoryProcessor as TlvDirectoryProcessor;
                if (tlvProcessor != null)
                {
                    tlvProcessor.LogsReceived -= On_RawDataForInterpretationAdded;
                }

                IDeviceIdentityOnline connectedDeviceIdentity = _curDeviceModel?.DeviceIdentity as IDeviceIdentityOnline;
                if (connectedDeviceIdentity != null)
                {
                    if (connectedDeviceIdentity.Communication?.CommunicationEvents != null)
                    {
                        connectedDeviceIdentity.Communication.CommunicationEvents.ConnectionCheckerNotified -= On_ConnectionCheckerNotified;
                        connectedDeviceIdentity.Communication.CommunicationEvents.ConnectionLost -= On_ConnectionLost;
                        connectedDeviceIdentity.Communication.CommunicationEvents.LogSequenceRead -= On_LogSequenceRead;
                    }
                }
            }
        }

        /// <summary>
        /// Counts one more pending interpretation and refreshes the loading bar. For example, two
        /// received batches give 2, and after one interpretation the count is 1, so an elapsed
        /// timer leaves the bar running. After the second, the count is 0 and the next elapse stops
        /// it.
        /// </summary>
        private void On_RawDataForInterpretationAdded(object sender, LogEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(()=> { On_RawDataForInterpretationAdded(sender, e); })); 
                return;
            }

            _countOfActualRawDataInterpretations++;
            StartEndlessLoading();
            SetLoadingBarText(e.LogType);
        }

        /// <summary>
        /// Keeps the bar alive while the device sends a log sequence, without counting a pending
        /// interpretation.
        /// </summary>
        private void On_LogSequenceRead(object sender, LogEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { On_LogSequenceRead(sender, e); }));
                return;
            }

            StartEndlessLoading();
            SetLoadingBarText(e.LogType);
        }

        /// <summary>
        /// Counts one pending interpretation as finished and restarts the timer, so the bar stops
        /// at the earliest five seconds after the last interpretation.
        /// </summary>
        private void On_LogsInterpreted(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { On_LogsInterpreted(sender, e); }));
                return;
            }
            _countOfActualRawDataInterpretations--;
            StartEndlessLoading();
        }

        /// <summary>
        /// Stops the loading bar only when no interpretation is pending. Otherwise it waits for the
        /// next StartEndlessLoading, which restarts the timer.
        /// </summary>
        private void On_LoadingBarTimer_Elapsed(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { On_LoadingBarTimer_Elapsed(sender, e); }));
                return;
            }
            if (_countOfActualRawDataInterpretations > 0)
                return;

            StopLoading();
        }

        /// <summary>
        /// creates the pages of the ribbon
        /// </summary>
        private void InitializeRibbonBar()
        {
            _ribbon.Font = EasySetTheme.SegoeUiRegular10;
            _ribbon.SetStartButtonTextColor(EasySetTheme.White);
            _ribbon.NormalTextColor = EasySetTheme.DarkGrey;
            _ribbon.SelectedTextColor = EasySetTheme.White;

            _settingsRibbonPage = new HRibbonPage {Button = {Visible = false}};
            _ribbon.AddPage(_settingsRibbonPage);
            _settingsRibbonPage.SetPageImages(Resources.Ribbon_Settings_active,
                Resources.Ribbon_Settings_inactive);

            _continuousRibbonPage = new HRibbonPage { Button = { Visible = false } };
            _ribbon.AddPage(_continuousRibbonPage);
            _continuousRibbonPage.SetPageImages(Resources.Ribbon_Continuous_active,
                Resources.Ribbon_Continuous_inactive);

            _discontinuousRibbonPage = new HRibbonPage { Button = { Visible = false } };
            _ribbon.AddPage(_discontinuousRibbonPage);
            _discontinuousRibbonPage.SetPageImages(Resources.Ribbon_Discontinuous_active,
                Resources.Ribbon_Discontinuous_inactive);

            _statisticRibbonPage = new HRibbonPage { Button = { Visible = false } };
            _ribbon.AddPage(_statisticRibbonPage);
            _statisticRibbonPage.SetPageImages(Resources.Ribbon_Statistics_active,
                Resources.Ribbon_Statistics_inactive);

            _ribbon.SelectedPage = _settingsRibbonPage;
            _ribbon.SelectedPageChanged += On_RibbonSelectedPageChanged;
            // Subscribed before the start menu's own handler in InitializeMainViews, so it runs
            // first on every click.
            _ribbon.StartButtonClick += On_RibbonStartButtonClicked;
        }

        /// <summary>
        /// create all views from the easySET Application
        /// </summary>
        private void InitializeMainViews()
        {
            _concealerPanel = new Panel();
            Controls.Add(_concealerPanel);
            _concealerPanel.Dock = DockStyle.Fill;
            _concealerPanel.Visible = false;

            // Device Search and Parameter Import
            _startMenuView = new StartMenu();
            Controls.Add(_startMenuView);
            _startMenuView.Dock = DockStyle.Fill;
            // The start menu is the first thing shown, with the start button marked as selected.
            _startMenuView.BringToFront();
            _startMenuView.Visible = true;
            _ribbon.StartButtonClick += _startMenuView.On_MainView_StartButtonClick;
            _ribbon.IsStartButtonSelected = true;
            // Device selection, exit and backup-saving progress from the start menu are routed
            // into this form's handlers.
            _startMenuView.DeviceSelected += On_SelectedDeviceChanged;
            _startMenuView.ExitSelected += On_ExitButtonClicked;
            _startMenuView.SavingIsRunning += On_SavingIsRunning;

            // Continuous Data
            _continuousDataView = new ContinuousDataView(_continuousRibbonPage);
            Controls.Add(_continuousDataView);
            _continuousDataView.Dock = DockStyle.Fill;
            _continuousDataView.Visible = false;

            // Discontinuous Data
            _discontinuousDataView = new DiscontinuousDataView();
            Controls.Add(_discontinuousDataView);
            _discontinuousDataView.Dock = DockStyle.Fill;
            _discontinuousDataView.Visible = false;

            // Statistic Data
            _statisticView = new StatisticsView(_statisticRibbonPage);
            Controls.Add(_statisticView);
            _statisticView.Dock = DockStyle.Fill;
            _statisticView.Visible = false;
        }

      
        /// <summary>
        /// Builds a parameter view for the current device and patient, and is called only after
        /// _curDeviceModel is set. The factory can return null, in which case the settings page
        /// button stays hidden. The view is removed and disposed again in
        /// HideAndDeleteParameterView at the next session switch.
        /// </summary>
        private void InitializeParameterView()
        {

            _parameterView = ParameterViewFactory.CreateParameterView(_curDeviceModel,
                    _settingsRibbonPage, _curPatientModel);

            if (_parameterView == null)
            {
                return;
            }
           

            // Lets the parameter view minimise or restore the whole window (see
            // On_MainView_Minimize).
            _parameterView.ParentViewShouldMinimize += On_MainView_Minimize;
            // parameter view stuff
            _settingsRibbonPage.Button.Visible = true;

            // use Suspend/Resume to avoid a lot of redrawing
            DrawControl.Suspend(this);
            Controls.Add(_parameterView);
            _parameterView.Dock = DockStyle.Fill;
            _parameterView.RefreshContentAndLayout();
            DrawControl.Resume(this);
        }

        /// <summary>
        /// Shows the continuous page and hands the view the session's logs. Without logs the page
        /// stays hidden.
        /// </summary>
        private void InitializeContinuousDataView()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(InitializeContinuousDataView));
                return;
            }

            if (_continuousRibbonPage == null) return;

            if (_curDeviceLogs != null)
            {
                _continuousRibbonPage.Button.Visible = true;
                _continuousDataView.DeviceLogs = _curDeviceLogs;
            }
        }

        /// <summary>
        /// Requires both a model and logs. It rebuilds the event-filter check boxes for the device
        /// and binds the view to the discontinuous logs.
        /// </summary>
        private void InitializeDiscontinuousDataView()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(InitializeDiscontinuousDataView));
                return;
            }

            if (_curDeviceModel != null && _curDeviceLogs != null)
            {
                _discontinuousRibbonPage.Button.Visible = true;
                UpdateDiscontinuousRibbonPage(DiscontinuousHelperClass.GetDeviceSpecificEventFilterGroups(_curDeviceModel.DeviceIdentity));

                _discontinuousDataView.DeviceModel = _curDeviceModel;
                _discontinuousDataView.Discontinuous = _curDeviceLogs.Discontinuous;
            }
        }

        /// <summary>
        /// Adds the statistic view back to the form because HideStatisticsDataView removed it. The
        /// page button is shown only when the logs carry a statistic part, although the view
        /// receives the logs either way.
        /// </summary>
        private void InitializeStatisticView()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(InitializeStatisticView));
                return;
            }

            if (_statisticRibbonPage == null)
                return;
            if (_curDeviceLogs != null)
            {
                if (_curDeviceLogs.Statistic != null)
                {
                    _statisticRibbonPage.Button.Visible = true;
                    Controls.Add(_statisticView);
                }
               
                _statisticView.DeviceLogs = _curDeviceLogs;
            }
        }
        /// <summary>
        /// Hides the settings page, clears the controls the parameter view placed on it, and
        /// removes, deletes and disposes the view. Resetting the change history keeps Ctrl+Z from
        /// undoing changes of a previous device.
        /// </summary>
        private void HideAndDeleteParameterView()
        {
            if (_settingsRibbonPage == null)
                return;

            // hide parameter view
            _settingsRibbonPage.Button.Visible = false;
            _settingsRibbonPage.Controls.Clear();

            if (_parameterView != null)
            {
                Controls.Remove(_parameterView);
                _parameterView.Delete();
                _parameterView.Dispose();
                _parameterView = null;
            }

            BaseSingleton<ParameterChangeHistory>.Instance.Reset();
        }

        /// <summary>
        /// hides the ribbon page of the continuous data
        /// </summary>
        private void HideContinuousDataView()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(HideContinuousDataView));
                return;
            }
            if (_continuousRibbonPage == null) return;

            _continuousRibbonPage.Button.Visible = false;

        }

        private void HideDiscontinuousDataView()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(HideDiscontinuousDataView));
                return;
            }

            if (_discontinuousRibbonPage == null)
                return;
            
            _discontinuousRibbonPage.Button.Visible = false;
        }

        /// <summary>
        /// Removing a control that is not in the collection does nothing, so this can run on every
        /// session switch.
        /// </summary>
        private void HideStatisticsDataView()
        {
            Controls.Remove(_statisticView);
            if (_statisticRibbonPage != null)
            {
                _statisticRibbonPage.Controls.Clear();
                _statisticRibbonPage.Button.Visible = false;
            }
        }

        /// <summary>
        /// updates the translation on the surface of application
        /// </summary>
        private void UpdateTranslations()
        {
            _ribbon?.SetStartButtonText(TranslationProvider.GetTranslation(TranslationEntryId.StartButtonText));
           
            _settingsRibbonPage?.SetPageText(TranslationProvider.GetTranslation(TranslationEntryId.RibbonPageParameterText));
            _continuousRibbonPage?.SetPageText(TranslationProvider.GetTranslation(TranslationEntryId.RibbonPageContinuousText));

            if (_curDeviceModel?.DeviceIdentity != null && _curDeviceModel.DeviceIdentity.GroupName == DeviceGroupName.Mystic)
            {
                _discontinuousRibbonPage?.SetPageText(TranslationProvider.GetTranslation(TranslationEntryId.RibbonPageSessionsText));
            }
            else
            {
                _discontinuousRibbonPage?.SetPageText(TranslationProvider.GetTranslation(TranslationEntryId.RibbonPageDisContinuousText));
            }

            _statisticRibbonPage?.SetPageText(TranslationProvider.GetTranslation(TranslationEntryId.RibbonPageStatisticText));


            // Check-box texts come from their EventGroupName values. The group widths are
            // recomputed afterwards because the new texts can change each group's minimum width.
            if (_ribbonEventsCheckBoxes != null && _ribbonEventsCheckBoxGroups != null)
            {
                foreach (HCheckBox checkBox in _ribbonEventsCheckBoxes)
                {
                    checkBox.Text = TranslationMapping.GetTranslation((EventGroupName)checkBox.Value);
                }
                ResizeWidthCheckBoxGroup();
            }

            // Rebuilds the user part of the tooltip from the current user and customer id.
            _userManagement = BaseSingleton<UserManagement.UserManagement>.Instance;
            feedLine.ServiceTextToolTip = TranslationProvider.GetTranslation(TranslationEntryId.CustomerName) + " - " +
                                          TranslationMapping.GetTranslation(_userManagement.ActualUser) + " " +
                                          _userManagement.ActualCustomerId;
            feedLine.DeviceTextToolTip = TranslationProvider.GetTranslation(TranslationEntryId.DeviceInformation);
            feedLine.VentilationStatusToolTip = TranslationProvider.GetTranslation(TranslationEntryId.VentilationStatus);
        }

        /// <summary>
        /// Replaces the discontinuous page's check boxes with one per event group, opening a new
        /// group whenever the current one reports IsFull. Each box starts unchecked and disabled.
        /// On_DeviceLogs_DiscontinuousLogsEntriesAdded enables and checks a box once its event
        /// group appears in the logs.
        /// </summary>
        private void UpdateDiscontinuousRibbonPage(IEnumerable<EventGroupName> eventGroups)
        {
            if (_ribbonEventsCheckBoxGroups == null)
            {
                _ribbonEventsCheckBoxGroups = new List<RibbonCheckBoxGroup>();
            }
            if (_ribbonEventsCheckBoxes == null)
            {
                _ribbonEventsCheckBoxes = new List<HCheckBox>();
            }

            // Clearing the page and both lists drops the previous device's boxes before the new
            // ones are built.
            _discontinuousRibbonPage.Controls.Clear();
            _ribbonEventsCheckBoxGroups.Clear();
            _ribbonEventsCheckBoxes.Clear();

            RibbonCheckBoxGroup ribbonCheckBoxGroup = new RibbonCheckBoxGroup();
            _discontinuousRibbonPage.Controls.Add(ribbonCheckBoxGroup);
            ribbonCheckBoxGroup.Dock = DockStyle.Left;
            // With Dock set to Left, the control at the front is docked last. Bringing each new
            // group to the front therefore places the groups left to right in the order they are
            // created.
            ribbonCheckBoxGroup.BringToFront();
            ribbonCheckBoxGroup.Enabled = true;
            _ribbonEventsCheckBoxGroups.Add(ribbonCheckBoxGroup);

            foreach (EventGroupName curEventGroupName in eventGroups)
            {
                if (ribbonCheckBoxGroup.IsFull)
                {
                    ribbonCheckBoxGroup = new RibbonCheckBoxGroup();
                    _discontinuousRibbonPage.Controls.Add(ribbonCheckBoxGroup);
                    ribbonCheckBoxGroup.Dock = DockStyle.Left;
                    ribbonCheckBoxGroup.BringToFront();
                    ribbonCheckBoxGroup.Enabled = true;
                    _ribbonEventsCheckBoxGroups.Add(ribbonCheckBoxGroup);
                }
                // The event group passed here is read back from the box's Value and cast to
                // EventGroupName by the translation, filter and enabling code.
                HCheckBox hCheckBox = ribbonCheckBoxGroup.AddCheckBox(curEventGroupName, TranslationMapping.GetTranslation(curEventGroupName));
                // Fixed backgrounds for the normal states, plus event-specific icons for the
                // hover, pressed and disabled states.
                Dictionary<HControlImageName, Image> dictionary =new Dictionary<HControlImageName, Image>
                    {
                        { HControlImageName.Checked, Resources.CheckBox_IconBackground_Orange2 },
                        { HControlImageName.ImageEnabled, Resources.CheckBox_IconBackground_Black2 },
                        { HControlImageName.UncheckedHover, Resources.CheckBox_IconBackground_Black2 },
                        { HControlImageName.Unchecked, Resources.CheckBox_IconBackground_Black2 },
                        { HControlImageName.ImageDisabled, Resources.CheckBox_IconBackground_Grey2 },

                        { HControlImageName.CheckedHover, PictureHelper.GetFilterPictureToEntryType(curEventGroupName, PictureHelper.IconState.Unselected) },
                        { HControlImageName.CheckedPressed, PictureHelper.GetFilterPictureToEntryType(curEventGroupName, PictureHelper.IconState.Unselected) },
                        { HControlImageName.UncheckedPressed, PictureHelper.GetFilterPictureToEntryType(curEventGroupName, PictureHelper.IconState.Unselected) },

                        { HControlImageName.UncheckedDisabled, PictureHelper.GetFilterPictureToEntryType(curEventGroupName, PictureHelper.IconState.Inactive) }
                    };
                hCheckBox.SetImages(dictionary);

                hCheckBox.Checked = false;
                hCheckBox.Enabled = false;
                // Each toggle re-sends the full filter list to the discontinuous view.
                hCheckBox.CheckedUnchecked += On_RibbonCheckBoxChecked;
                hCheckBox.TextColorChecked = EasySetTheme.White;
                hCheckBox.TextColorUnchecked = EasySetTheme.LightGrey;
                hCheckBox.TextColorDisabled = EasySetTheme.NormalGrey;
                hCheckBox.TextColorHover = EasySetTheme.White;
                hCheckBox.Font = EasySetTheme.SegoeUiRegular10;
                _ribbonEventsCheckBoxes.Add(hCheckBox);
            }

            ResizeWidthCheckBoxGroup();
        }

        /// <summary>
        /// Gives every group the largest minimum width among them, so the columns line up. For
        /// example, minimum widths of 120, 150 and 90 set all three groups to 150. With no groups
        /// nothing changes.
        /// </summary>
        private void ResizeWidthCheckBoxGroup()
        {
            int maxWidth = 0;

            foreach (RibbonCheckBoxGroup curCheckBoxGroup in _discontinuousRibbonPage.Controls.OfType<RibbonCheckBoxGroup>())
            {
                int curMinWidth = curCheckBoxGroup.GetMinWidth();
                if (curMinWidth > maxWidth)
                {
                    maxWidth = curMinWidth;
                }
            }

            foreach (RibbonCheckBoxGroup curCheckBoxGroup in _discontinuousRibbonPage.Controls.OfType<RibbonCheckBoxGroup>())
            {
                curCheckBoxGroup.Width = maxWidth;
            }
        }

        /// <summary>
        /// performs the actions that are needed due to page selection in the ribbon
        /// </summary>
        private void DoSilentRibbonPageSelection()
        {
            if (_ribbon.IsStartButtonSelected)
            {
                _concealerPanel.Visible = true;
                _concealerPanel.BringToFront();
                _startMenuView.Visible = false;
                // Passes null event arguments, so the start menu's handler must cope with them.
                _startMenuView.On_MainView_StartButtonClick(this, null);
                _ribbon.IsStartButtonSelected = false;
            }

            if (_ribbon.SelectedPage == _settingsRibbonPage)
            {
                if (_parameterView != null)
                {
                    _parameterView.Visible = true;
                    _parameterView.BringToFront();
                }
            }
            else if (_ribbon.SelectedPage == _continuousRibbonPage)
            {
                if (_continuousDataView != null)
                {
                    _continuousDataView.Visible = true;
                    _continuousDataView.BringToFront();
                }
            }
            else if (_ribbon.SelectedPage == _discontinuousRibbonPage)
            {
                if (_discontinuousDataView != null)
                {
                    _discontinuousDataView.Visible = true;
                    _discontinuousDataView.BringToFront();
                }
            }
            else if (_ribbon.SelectedPage == _statisticRibbonPage)
            {
                if (_statisticView != null)
                {
                    _statisticView.Visible = true;
                    _statisticView.BringToFront();
                }
            }

            // Hides every view not belonging to the selected page. A page with no view leaves all
            // of them hidden.
            if (_ribbon.SelectedPage != _settingsRibbonPage)
            {
                if (_parameterView != null)
                {
                    _parameterView.Visible = false;
                }
            }
            if (_ribbon.SelectedPage != _continuousRibbonPage)
            {
                if (_continuousDataView != null)
                {
                    _continuousDataView.Visible = false;
                }
            }
            if (_ribbon.SelectedPage != _discontinuousRibbonPage)
            {
                if (_discontinuousDataView != null)
                {
                    _discontinuousDataView.Visible = false;
                }
            }
            if (_ribbon.SelectedPage != _statisticRibbonPage)
            {
                if (_statisticView != null)
                {
                    _statisticView.Visible = false;
                }
            }
        }

        /// <summary>
        /// executes all needed manipulations on the different view controls; afterwards the start menu view is
        /// shown
        /// </summary>
        private void ShowStartMenuView()
        {
            if (_startMenuView != null)
            {
                _concealerPanel.Visible = true;
                _concealerPanel.BringToFront();
                _startMenuView.Visible = true;
                _startMenuView.BringToFront();
            }
            // hide controls
            if (_parameterView != null)
            {
                _parameterView.Visible = false;
            }
            if (_continuousDataView != null)
            {
                _continuousDataView.Visible = false;
            }
            if (_discontinuousDataView != null)
            {
                _discontinuousDataView.Visible = false;
            }
            if (_statisticView != null)
            {
                _statisticView.Visible = false;
            }
        }

        /// <summary>
        /// sets the text of the loading bar at bottom of MainView with contents depending on the log type
        /// </summary>
        /// <param name="curLogType">log type of actual log to display</param>
        private void SetLoadingBarText(LogType curLogType)
        {
            switch (curLogType)
            {
                case LogType.compliance:
                    feedLine.LoadingBarText = TranslationProvider.GetTranslation(TranslationEntryId.ComplianceReadLoading);
                    return;

                case LogType.continuous:
                    feedLine.LoadingBarText = TranslationProvider.GetTranslation(TranslationEntryId.KordsReadLoading);
                    return;

                case LogType.discontinuous:
                    feedLine.LoadingBarText = TranslationProvider.GetTranslation(TranslationEntryId.SessionReadLoading);
                    return;

                case LogType.statistic:
                    feedLine.LoadingBarText = TranslationProvider.GetTranslation(TranslationEntryId.StatisticReadLoading);
                    return;
            }
        }

        /// <summary>
        /// Keeps the feed line's user and tooltip current without a full retranslation.
        /// </summary>
        private void _userManagement_UserChanged(object sender, UserChangedArgs e)
        {
            feedLine.UserType = e.UserType;
            feedLine.ServiceTextToolTip = TranslationProvider.GetTranslation(TranslationEntryId.CustomerName) + " - " + TranslationMapping.GetTranslation(e.UserType) + " " + e.CustomerId;
        }

        /// <summary>
        /// Marks the old online identity as disconnected, and the new one as connected only when it
        /// has a communication object. Non-online identities and nulls are skipped.
        /// </summary>
        private void SetConnectionStatus(IDeviceIdentity oldIdentity, IDeviceIdentity newIdentity)
        {
            IDeviceIdentityOnline connectedDeviceIdentity = oldIdentity as IDeviceIdentityOnline;
            if (connectedDeviceIdentity != null)
            {
                connectedDeviceIdentity.IsConnected = false;
            }

            connectedDeviceIdentity = newIdentity as IDeviceIdentityOnline;
            if (connectedDeviceIdentity != null && connectedDeviceIdentity.Communication != null)
            {
                connectedDeviceIdentity.IsConnected = true;
            }
        }

        #endregion

        #region Event handling

        private void On_RibbonSelectedPageChanged(object sender, EventArgs e)
        {
            DoSilentRibbonPageSelection();
        }

        /// <summary>
        /// A selected start button opens the start menu. Without a device the start button is
        /// forced back to selected, so the start menu cannot be left. With a device, a visible
        /// start menu is hidden behind the concealer panel. Otherwise the selected page's view is
        /// shown again.
        /// </summary>
        private void On_RibbonStartButtonClicked(object sender, EventArgs e)
        {
            if (_ribbon.IsStartButtonSelected) ShowStartMenuView(); 

            else
            {
                if (_curDeviceModel == null)
                {
                    _ribbon.IsStartButtonSelected = true;
                    return;
                }

                if (_startMenuView != null)
                {
                    if (_startMenuView.Visible)
                    {
                        _concealerPanel.Visible = true;
                        _concealerPanel.BringToFront();
                        _startMenuView.Visible = false;
                        return;
                    }
                    DoSilentRibbonPageSelection();                    
                }
            }
        }

        /// <summary>
        /// Only boxes that are both enabled and checked count as filters. Disabled boxes belong to
        /// event groups not yet found in the logs.
        /// </summary>
        private void On_RibbonCheckBoxChecked(object sender, EventArgs e)
        {
            List<EventGroupName> curValues = _ribbonEventsCheckBoxes.Where(hCheckBox => hCheckBox.Enabled && hCheckBox.Checked).Select(hCheckBox => (EventGroupName)hCheckBox.Value).ToList();
            _discontinuousDataView.FiltersChanged(curValues);

        }

        /// <summary>
        /// Starts the auto updater once the form loads, without opening a download page.
        /// </summary>
        private void On_MainView_Load(object sender, EventArgs e)
        {
            _autoUpdater.OpenDownloadPage = false;
            _autoUpdater.Start();
        }

        /// <summary>
        /// ShowDialog blocks until the splash view is closed.
        /// </summary>
        private void On_MainView_Shown(object sender, EventArgs e)
        {
            MainSplashView startOverlayView = new MainSplashView();
            startOverlayView.ShowDialog();
        }

        /// <summary>
        /// Switches to the device chosen in the start menu, or returns to the start menu when the
        /// arguments or their model are null. Choosing the device that is already open does
        /// nothing.
        /// </summary>
        private void On_SelectedDeviceChanged(object sender, ParameterModelEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(()=> { On_SelectedDeviceChanged(sender, e); })); 
                return;
            }
            // Identities are compared with Equals, so selecting the same device again keeps the
            // running session and its logs.
            if (e?.DeviceModel != null
                && _curDeviceModel != null
                && _curDeviceModel.DeviceIdentity.Equals(e.DeviceModel.DeviceIdentity))
            {
                return;         // the new device is the same as the old
            }

            SetConnectionStatus(_curDeviceModel?.DeviceIdentity, e?.DeviceModel?.DeviceIdentity);
            // The old session is always closed with null first. Hiding views, saving patient data
            // and detaching listeners therefore also happen when no new device follows.
            InitializeNewDeviceSession(null);
            if (e?.DeviceModel != null)
            {
                InitializeNewDeviceSession(e.DeviceModel, e.PatientModel);
                DoSilentRibbonPageSelection();
            }
            else
            {
                // Without a new device the start button is selected and the start menu shown.
                _ribbon.IsStartButtonSelected = true;
                ShowStartMenuView();
            }
        }

        /// <summary>
        /// Only a change of the language setting causes a retranslation.
        /// </summary>
        private void On_Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
            }
        }

        /// <summary>
        /// Enables and checks the box of every event group now active in the discontinuous logs.
        /// Boxes are never disabled or unchecked here. The new filter set is then applied as if the
        /// user had toggled a box.
        /// </summary>
        private void On_DeviceLogs_DiscontinuousLogsEntriesAdded(object sender, DiscontinuousLogEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { On_DeviceLogs_DiscontinuousLogsEntriesAdded(sender, e); }));
                return;
            }

            if (e?.LogEntries != null && _ribbonEventsCheckBoxes != null && _ribbonEventsCheckBoxes.Count > 0)
            {
                List<EventGroupName> eventGroups = _curDeviceLogs.Discontinuous.ActiveEventGroups;

                foreach (HCheckBox checkBox in _ribbonEventsCheckBoxes)
                {
                    if (checkBox?.Value is EventGroupName)
                    {
                        EventGroupName curGroup = (EventGroupName)checkBox.Value;
                        if (eventGroups.Contains(curGroup))
                        {
                            checkBox.Enabled = true;
                            checkBox.Checked = true;
                        }
                    }
                }

                On_RibbonCheckBoxChecked(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lists every parameter whose initialisation failed. A string concatenated with null is
        /// treated as empty, so the list starts at the first newline. The message text is fixed and
        /// not taken from the translations.
        /// </summary>
        private void On_model_InitFailed(object sender, InitialisationFailedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<InitialisationFailedEventArgs>(On_model_InitFailed), sender, e);
                return;
            }

            string failedParameterNames = null;

            foreach (DataName curParameterName in e.FailedInitialisation)
            {
                failedParameterNames += Environment.NewLine + TranslationMapping.GetTranslation(curParameterName);
            }

            MessageView.Show(
                "Ein Fehler bei der Initialisierung ist aufgetreten." + "Folgende Parameter konnten nicht initialisiert werden: " + failedParameterNames,
                MessageView.Kind.Error, MessageView.MessageButtons.Ok);
        }

        /// <summary>
        /// A change made in the views (sender 1) goes into the change history; undo and redo send theirs as 2.
        /// The table model gives the old values as parameters, the plug-in model as plain values.
        /// </summary>
        private void On_model_ParameterChangedByUser(object sender, ParameterChangedEventArgs e)
        {
            // Only keys present in both the new and the old values, with an IParameterExchangeData
            // new value, are recorded. For example, a user change of one parameter from 5 to 7
            // becomes a single memo holding 5 and 7. Sender 2 is never recorded, so undo and redo
            // do not add entries of their own.
            if (e is ParameterChangedFullInfoEventArgs info && info.SenderId == 1u)
            {
                var changedParas = info.NewParameterValues
                    .Where(p => p.Value is IParameterExchangeData && info.OldParameterValues.ContainsKey(p.Key))
                    .ToDictionary(p => p.Key, p => new ParameterMemo(p.Key,
                        (info.OldParameterValues[p.Key] as IParameterExchangeData)?.CurrentUserValueAsExchangeData ?? info.OldParameterValues[p.Key],
                        ((IParameterExchangeData)p.Value).CurrentUserValueAsExchangeData));
                if (changedParas.Count > 0)
                {
                    BaseSingleton<ParameterChangeHistory>.Instance.ExecuteCommand(new ChangeParametersHistoryCommand(_curDeviceModel, changedParas));
                }
            }
        }

        /// <summary>
        /// Ctrl+Z undoes and Ctrl+Y redoes the last parameter change of the session.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (_parameterView != null && keyData == (Keys.Control | Keys.Z))
            {
                BaseSingleton<ParameterChangeHistory>.Instance.Undo();
                return true;
            }
            if (_parameterView != null && keyData == (Keys.Control | Keys.Y))
            {
                BaseSingleton<ParameterChangeHistory>.Instance.Redo();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The patient values the user changed in the parameter view are stored for the device when its session ends.
        /// </summary>
        private void SavePatientData()
        {
            if (_curPatientModel is PatientDataModel patientModel)
            {
                var changedValues = patientModel.GetAllParameters()
                    .Where(p => p.Value is IParameterExchangeData data && data.UserChange && data.CurrentUserValueAsExchangeData.Value != null)
                    .ToDictionary(p => p.Key, p => p.Value);
                // A new patient gets its Guid here, so that the model, which the device's entry in the search keeps,
                // saves into the same patient next time.
                var patientGuid = patientModel.PatientGuid ?? Guid.NewGuid();
                if (changedValues.Count > 0
                    && BaseSingleton<PatientDataProvider>.Instance.SaveOnePatientData(patientGuid, changedValues, patientModel.DeviceIdentity.SerialNumber))
                {
                    patientModel.Init(patientGuid, changedValues.ToDictionary(p => p.Key, p => ((IParameterExchangeData)p.Value).CurrentUserValueAsExchangeData));
                }
            }
        }

        /// <summary>
        /// Closing the form raises FormClosing, where closing can still be cancelled.
        /// </summary>
        private void On_ExitButtonClicked(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The start menu decides first: Cancel keeps the form open, and OK pauses closing for 2000
        /// ms. Then an open communication and the directory processor are closed, and the patient
        /// data is saved.
        /// </summary>
        private void On_MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result = _startMenuView.DontCloseAndSendParameters();
            if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            if (result == DialogResult.OK)
            {
                Thread.Sleep(2000);
            }
            
            IDeviceIdentityOnline connectedDeviceIdentity = _curDeviceModel?.DeviceIdentity as IDeviceIdentityOnline;
            if (connectedDeviceIdentity != null)
            {
                // The comparison with false is false when Communication is null, so a missing
                // communication is not closed.
                if (connectedDeviceIdentity.Communication? .Closed == false)
                {
                    connectedDeviceIdentity.Communication?.Close();
                }
            }

            _curDeviceModel?.DeviceIdentity?.DirectoryProcessor?.Close();
            SavePatientData();
        }

        /// <summary>
        /// Switches the feed line to progress mode while a backup is saved. When saving ends, the
        /// final progress stays visible for one second before the bar is cleared.
        /// </summary>
        private void On_SavingIsRunning(object sender, FileSavingEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { On_SavingIsRunning(sender, e); }));
                return;
            }
            if (e.SavingIsRunning)
            {
                if (feedLine.Loading == false)
                {
                    feedLine.StartProgressLoading();
                }
                feedLine.SetProgress(e.ProgressValue);
                feedLine.LoadingBarText = TranslationProvider.GetTranslation(TranslationEntryId.SavingBackupText);
                // Refresh repaints at once instead of waiting for the message loop, so each
                // progress value is drawn immediately.
                Refresh();
            }
            else
            {
                feedLine.SetProgress(e.ProgressValue);
                Refresh();

                // Blocks the UI thread for one second, so the finished progress remains readable
                // before StopLoading.
                Thread.Sleep(1000);
                feedLine.LoadingBarText = string.Empty;
                feedLine.StopLoading();
                Refresh();
            }
        }


        /// <summary>
        /// Only a ConnectionToDeviceAlive message updates the ventilation status, on both the
        /// current identity and the feed line. Other messages are ignored.
        /// </summary>
        private void On_ConnectionCheckerNotified(object sender, ConnectionCheckerEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { On_ConnectionCheckerNotified(sender, e); }));
                return;
            }
            if (e.Message == ConnectionCheckerMessage.ConnectionToDeviceAlive)
            {
                if (_curDeviceModel.DeviceIdentity is IDeviceIdentityOnline curIdentity)
                {
                    curIdentity.VentilationStatus = e.DeviceIdentity.VentilationStatus;
                }
                feedLine.VentilationStatus = e.DeviceIdentity.VentilationStatus;
            }
        }

        /// <summary>
        /// Asks the user whether to restart the lost connection. An exception from
        /// RestartCommunication counts as failure. On failure or a No answer, the communication is
        /// closed, the identity is removed from the device search and the form returns to the start
        /// menu through On_SelectedDeviceChanged(null). A successful restart keeps the current
        /// session.
        /// </summary>
        private void On_ConnectionLost(object sender, IDeviceIdentityOnline e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { On_ConnectionLost(sender, e); }));
                return;
            }
            // A second loss reported while this dialog is open is dropped.
            if (_isReconnectionRequested)
                return;
            _isReconnectionRequested = true;
            Log.Debug("Connection Lost ist angekommen");

            if (MessageView.Show(TranslationProvider.GetTranslation(TranslationEntryId.UserDialogLostConnection),
                    MessageView.Kind.Error, MessageView.MessageButtons.YesNo) == DialogResult.Yes)
            {
                bool success = false;
                // user wants to rescan and restart connection
                try
                {
                    success = e.Communication.RestartCommunication();
                }
                catch (Exception ex)
                {
                    Log.Error("Fehler beim Neustart der Communication. \r\n" +
                              "Fehlernachricht: " + ex.Message);
                    success = false;
                }

                if (!success)
                {
                    MessageView.Show(TranslationProvider.GetTranslation(TranslationEntryId.UserDialogConnectionFailed),
                        MessageView.Kind.Error, MessageView.MessageButtons.Ok);
                    e.Communication?.Close();
                    DeviceSearcher.GetInstance().RemoveIdentity(e);
                    On_SelectedDeviceChanged(this, null);
                }
            }
            else
            {
                e.Communication?.Close();
                DeviceSearcher.GetInstance().RemoveIdentity(e);
                On_SelectedDeviceChanged(this, null);
            }

            // Cleared only after the dialog and any session reset, so a later loss is handled
            // again.
            _isReconnectionRequested = false;
        }

        /// <summary>
        /// Saves the current state before minimising, so that restoring returns to it, for example
        /// Maximized, rather than to Normal.
        /// </summary>
        private void On_MainView_Minimize(object sender, MinimizeViewEventArgs e)
        {
            if (e.ShouldBeMinimized)
            {
                _curWindowState = WindowState;
            }

            WindowState = e.ShouldBeMinimized ? FormWindowState.Minimized : _curWindowState;
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the component container if one was created, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the ribbon, skinning manager and feed line and sets their layout. The feed line
        /// is added to Controls before the ribbon. It also hooks the form's Load, Shown and
        /// FormClosing handlers. Text and WindowState set here are assigned again in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            _ribbon = new HRibbon();
            skinningManager = new SkinningManager();
            feedLine = new ViewFeedLine();
            SuspendLayout();
            // 
            // _ribbon
            // 
            _ribbon.BackColor = Color.FromArgb(252, 252, 252);
            _ribbon.BackgroundImageLayout = ImageLayout.Stretch;
            _ribbon.Dock = DockStyle.Top;
            _ribbon.IsStartButtonSelected = false;
            _ribbon.Location = new Point(0, 0);
            _ribbon.Margin = new Padding(0);
            _ribbon.MaximumSize = new Size(0, 113);
            _ribbon.MinimumSize = new Size(0, 23);
            _ribbon.Name = "_ribbon";
            _ribbon.NormalTextColor = Color.Empty;
            _ribbon.SelectedPage = null;
            _ribbon.SelectedTextColor = Color.Empty;
            _ribbon.Size = new Size(984, 113);
            _ribbon.TabIndex = 0;
            // 
            // skinningManager
            // 
            skinningManager.ParentForm = null;
            // 
            // feedLine
            // 
            feedLine.BackColor = Color.Transparent;
            feedLine.DeviceTextToolTip = null;
            feedLine.Dock = DockStyle.Bottom;
            feedLine.ForeColor = Color.White;
            feedLine.Loading = false;
            feedLine.Location = new Point(0, 636);
            feedLine.Margin = new Padding(0);
            feedLine.Name = "feedLine";
            feedLine.Padding = new Padding(0, 3, 3, 0);
            feedLine.ServiceTextToolTip = null;
            feedLine.Size = new Size(984, 26);
            feedLine.TabIndex = 1;
            feedLine.VentilationStatusToolTip = null;
            // 
            // MainView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(242, 242, 242);
            ClientSize = new Size(984, 662);
            Controls.Add(feedLine);
            Controls.Add(_ribbon);
            ForeColor = Color.DarkGray;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(1000, 700);
            Name = "MainView";
            Text = "easySET";
            WindowState = FormWindowState.Maximized;
            FormClosing += On_MainView_FormClosing;
            Load += On_MainView_Load;
            Shown += On_MainView_Shown;
            ResumeLayout(false);
        }

        #endregion
    }
}
