/*
 * Runs the start menu of the application as a WinForms control: a left-docked panel of menu
 * buttons plus three content views (device search, settings, printing) that share the remaining
 * area, with only one of them shown at a time. It holds the device model of the current session,
 * and whether that model is present decides if Save, Save As, Close and Print are enabled.
 * Sessions reach the host through DeviceSelected: from an opened file, from the device search
 * view, or with null models after a close. Saving is chosen by connection type, and its progress
 * is passed on through SavingIsRunning. The constructor must run InitializeComponent before Init,
 * and InitStartMenuViews must run before the DeviceModelOfCurSession setter is used.
 */
#region NameSpace Diretives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommunicationLayer;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.DeviceSearch;
using easySET.LookupTablesXml;
using easySET.UserManagement;
using easySET.Views.ParameterChangedView;
using easySET.Views.StartMenuViews.AboutBox;
using easySET.Views.StartMenuViews.DevSearchView;
using easySET.Views.StartMenuViews.LoginView;
using easySET.Views.StartMenuViews.PrintingView;
using easySET.Views.StartMenuViews.SettingsView;
using easySET.Views.Updater;
using DomainModel;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.EventArgs;
using ExchangeData.Logs;
using ExchangeData.TLV;
using DorneMex.LayoutControls;
using TaldaLix;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using Storage;
using Storage.FileData.TlvFileDescriptions;
using TLV;
using log4net;

#endregion

namespace easySET.Views.StartMenuViews
{
    public class StartMenu : UserControl
    {
        #region Constants, Enums, Properties, Events

        /// <summary>
        /// Class-wide log4net logger named after the declaring type, used for user-action info and
        /// for open and delete errors.
        /// </summary>
        private static readonly ILog Logger = (LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));

        /// <summary>
        /// Content views that SetToVisible switches between. After a switch, exactly one of them is
        /// visible.
        /// </summary>
        private readonly List<UserControl> _menuViewList = new List<UserControl>();
        /// <summary>
        /// Maps each menu button to the translation entry for its text. UpdateTranslations walks it
        /// to set texts and the panel width, and SetBigButtonAsSelected walks its keys to find Big
        /// buttons. The login entry is replaced whenever the user changes.
        /// </summary>
        private readonly Dictionary<ButtonStartMenu, TranslationEntryId> _menuButtonList = new Dictionary<ButtonStartMenu, TranslationEntryId>();

        /// <summary>
        /// Created in InitStartMenuViews and null before it runs. The session setter and the click
        /// handlers dereference these views without checks.
        /// </summary>
        private SettingsMainView _curSettingsView;
        private DeviceSearchingView _curDevSearchView;
        private PrintingMainView _curPrintingView;

        /// <summary>
        /// Null means no open session. Enablement, saving, closing and the parameter-change prompt
        /// all read this field.
        /// </summary>
        private IDomainModel _deviceModelOfCurSession;
        /// <summary>
        /// Set through the DeviceLogs property. SaveOnlineTlvLogsData reads LogEventsForSaving from
        /// it and skips log data while it is null.
        /// </summary>
        private global::DeviceLogs.BaseDeviceLog _deviceLogs = null;

        /// <summary>
        /// Empty means nothing has been saved in this session yet, so Save falls back to the Save
        /// As dialog. The session setter resets it to empty.
        /// </summary>
        private String _lastSavingPath = String.Empty;
        /// <summary>
        /// In-memory copy of the RecentlyUsedFiles setting. SavePathToRecentlyUsedSettings writes
        /// it back whenever it changes.
        /// </summary>
        private List<String> _recentlyUsedPathList = new List<string>();


        /// <summary>
        /// Raised with the models of a newly opened file, with the models forwarded from the device
        /// search view, or with null models after the session was closed.
        /// </summary>
        public event EventHandler<ParameterModelEventArgs> DeviceSelected;
        /// <summary>
        /// Raised when the Exit button is clicked, passing on the button's MouseEventArgs.
        /// </summary>
        public event EventHandler<EventArgs> ExitSelected;

        /// <summary>
        /// Progress reports during a save: (true, 0) at the start, intermediate values such as 10
        /// to 50, and (false, 100) at the end. Progress from the directory processor and from
        /// FileSaving is relayed through On_Saving_Running.
        /// </summary>
        public event EventHandler<FileSavingEventArgs> SavingIsRunning;

        #region Components

        private ButtonStartMenu _buttonSave;
        private ButtonStartMenu _buttonSaveAs;
        private ButtonStartMenu _buttonOpen;
        private ButtonStartMenu _buttonClose;
        private ButtonStartMenu _buttonDevSearch;
        private ButtonStartMenu _buttonSettings;
        private ButtonStartMenu _buttonPrint;
        private ButtonStartMenu _buttonTutorial;
        private ButtonStartMenu _buttonLogin;
        private ButtonStartMenu _buttonDebugLogs;
        private ButtonStartMenu _buttonAboutBox;
        private ButtonStartMenu _buttonExit;

        /// <summary>
        /// Designer container. Dispose only disposes it when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Singleton whose UpdateAvailable event and IsUpdateAvailable flag drive the update bubble
        /// on the About button.
        /// </summary>
        private readonly AutoUpdater _autoUpdater;
        /// <summary>
        /// Singleton whose ActualUser decides the login or logout images and text and whether the
        /// Debug Logs button is visible.
        /// </summary>
        private readonly UserManagement.UserManagement _userManagement;

        /// <summary>
        /// Left-docked host for all menu buttons. UpdateTranslations sets its width to the widest
        /// preferred button width.
        /// </summary>
        private Panel _pnlButtons;
        /// <summary>
        /// The two dialogs are reused; filter, title and initial directory are set again before
        /// each ShowDialog.
        /// </summary>
        private SaveFileDialog saveFileDlg;
        private OpenFileDialog openFileDlg;

        #endregion

        #endregion

        #region Constructor, Init & Controls

        /// <summary>
        /// InitializeComponent creates _pnlButtons and the file dialogs, which Init needs when it
        /// adds buttons.
        /// </summary>
        public StartMenu()
        {
            InitializeComponent();

            // Handler swaps the login button images and text and toggles the Debug Logs button
            // when the user changes.
            _userManagement = BaseSingleton<UserManagement.UserManagement>.Instance;
            _userManagement.UserChanged += OnUserManagement_UserChanged;

            _autoUpdater = AutoUpdater.Instance;
            _autoUpdater.UpdateAvailable += On_AutoUpdater_UpdateAvailable;

            // Init must come after both fields are set, because InitStartMenuButtons reads
            // _userManagement.ActualUser and _autoUpdater.IsUpdateAvailable.
            Init();
        }

        /// <summary>
        /// Order matters: buttons must exist before CheckButtonEnability, which uses them without
        /// null checks. _menuButtonList must be filled before UpdateTranslations sizes the panel.
        /// The views are created last, and then the language and device-search handlers are
        /// attached.
        /// </summary>
        private void Init()
        {
            GetAndCheckSavedRecentlyUsedPaths();
            InitStartMenuButtons();
            CheckButtonEnability();
            UpdateTranslations();

            // Each view is brought to the front after being added. WinForms docks front-most
            // controls last, so each Fill view takes the area right of the Left-docked button
            // panel.
            InitStartMenuViews();


            // Only a change of the Language setting triggers anything; see
            // On_Settings_PropertyChanged.
            global::easySET.Properties.Settings.Default.PropertyChanged += On_Settings_PropertyChanged;

            if (_curDevSearchView != null)
            {
                // Selections from the search view are re-raised by this control as DeviceSelected.
                _curDevSearchView.DeviceSelected += OnSelectedDeviceChanged;
            }
        }

        /// <summary>
        /// Loads the saved recent-file list, drops entries whose file no longer exists, and writes
        /// the list back only if something was removed. When the setting is null, the list stays
        /// empty. Example: saved [a, b] with b deleted gives [a], which is then saved.
        /// </summary>
        private void GetAndCheckSavedRecentlyUsedPaths()
        {
            if (global::easySET.Properties.Settings.Default.RecentlyUsedFiles != null)
            {
                bool needSaving = false;
                _recentlyUsedPathList = global::easySET.Properties.Settings.Default.RecentlyUsedFiles.Cast<String>().ToList();
                // Remove paths from list that are not valid more.
                foreach (string curItem in _recentlyUsedPathList.Where(path => !File.Exists(path)).ToList())
                {
                    // The Where result was copied with ToList, so removing from
                    // _recentlyUsedPathList inside the loop does not disturb the enumeration.
                    needSaving = true;
                    _recentlyUsedPathList.Remove(curItem);
                }
                // Save recently used paths, if list changed due to detecting of not valid paths.
                if (needSaving)
                {
                    SavePathToRecentlyUsedSettings();
                }
            }
        }

        private void InitStartMenuButtons()
        {
            // Transparent 20-pixel spacer panels separate the button groups. They are not in
            // _menuButtonList, so they are neither translated nor measured for the panel width.
            Panel firstUnvisibleButton = new Panel { Height = 20, BackColor = System.Drawing.Color.Transparent, Dock = DockStyle.Top };
            _pnlButtons.Controls.Add(firstUnvisibleButton);
            firstUnvisibleButton.BringToFront();

            // Each AddStartMenuButton call docks Top and brings the button to the front, so
            // buttons stack top to bottom in the order they are created here. The five images
            // cover inactive, normal, pressed, mouse-down and hover states.
            _buttonOpen = AddStartMenuButton(ButtonStartMenu.KindOfStartButton.Normal, new Dictionary<HControlImageName, Image>
                {
                    {HControlImageName.Inactive, global::easySET.Properties.Resources.open_inactive},
                    {HControlImageName.Normal, global::easySET.Properties.Resources.open_normal},
                    {HControlImageName.ExtPressed, global::easySET.Properties.Resources.open_pressed},
                    {HControlImageName.MouseDown, global::easySET.Properties.Resources.open_pressed},
                    {HControlImageName.MouseOver, global::easySET.Properties.Resources.open_mouseover}
                });
            if (_buttonOpen != null)
            {
                _buttonOpen.MouseClick += OnOpenButtonClicked;
                // Dictionary.Add throws on a duplicate key, so each button must be registered only
                // once.
                _menuButtonList.Add(_buttonOpen, TranslationEntryId.EasySetMenuButton_Open);
            }

            _buttonSave = AddStartMenuButton(ButtonStartMenu.KindOfStartButton.Normal, new Dictionary<HControlImageName, Image>
                {
                    {HControlImageName.Inactive, global:: easySET.Properties.Resources.save_inactive},
                    {HControlImageName.Normal, global::easySET.Properties.Resources.save_normal},
                    {HControlImageName.ExtPressed, global::easySET.Properties.Resources.save_pressed},
                    {HControlImageName.MouseDown, global::easySET.Properties.Resources.save_pressed},
                    {HControlImageName.MouseOver, global::easySET.Properties.Resources.save_mouseover}
                });
            if (_buttonSave != null)
            {
                _buttonSave.MouseClick += OnSaveButtonClicked;
                _menuButtonList.Add(_buttonSave, TranslationEntryId.EasySetMenuButton_Save);
            }

            _buttonSaveAs = AddStartMenuButton(ButtonStartMenu.KindOfStartButton.Normal, new Dictionary<HControlImageName, Image>
                                               {
                                                   {HControlImageName.Inactive, global::easySET.Properties.Resources.save_as_inactive},
                                                   {HControlImageName.Normal, global::easySET.Properties.Resources.save_as_normal},
                                                   {HControlImageName.ExtPressed, global::easySET.Properties.Resources.save_as_pressed},
                                                   { HControlImageName.MouseDown, global::easySET.Properties.Resources.save_as_pressed},
                                                   {HControlImageName.MouseOver, global::easySET.Properties.Resources.save_as_mouseover}
                                               });
            if (_buttonSaveAs != null)
            {
                _buttonSaveAs.MouseClick += OnSaveAsButtonClicked;
                _menuButtonList.Add(_buttonSaveAs, TranslationEntryId.EasySetMenuButton_SaveAs);
            }

            // Close sits at the end of the file group (Open, Save, Save As, Close).
            _buttonClose = AddStartMenuButton(ButtonStartMenu.KindOfStartButton.Normal, new Dictionary<HControlImageName, Image>
                                              {
                                                  {HControlImageName.Inactive, global::easySET.Properties.Resources.Close_inactive},
                                                  {HControlImageName.Normal, global::easySET.Properties.Resources.Close_normal},
                                                  {HControlImageName.ExtPressed, global::easySET.Properties.Resources.Close_pressed},
                                                  {HControlImageName.MouseDown, global::easySET.Properties.Resources.Close_pressed},
                                                  {HControlImageName.MouseOver, global::easySET.Properties.Resources.Close_mouseover}
                                              });
            if (_buttonClose != null)
            {
                _buttonClose.MouseClick += OnCloseButtonClicked;
                _menuButtonList.Add(_buttonClose, TranslationEntryId.EasySetMenuButton_Close);

                // Set to active, to close the current session.
                _buttonClose.Enabled = true;
            }

            Panel secondUnvisibleButton = new Panel { Height = 20, BackColor = System.Drawing.Color.Transparent, Dock = DockStyle.Top };
            _pnlButtons.Controls.Add(secondUnvisibleButton);
            secondUnvisibleButton.BringToFront();


            // Device Search, Settings and Print are the Big buttons that SetBigButtonAsSelected
            // keeps mutually exclusive. For these, the pressed and mouse-down states reuse the
            // normal image.
            _buttonDevSearch = AddStartMenuButton(ButtonStartMenu.KindOfStartButton.Big, new Dictionary<HControlImageName, Image>
                                                  {
                                                      {HControlImageName.Inactive, global::easySET.Properties.Resources.Device_search_inactive},
                                                      {HControlImageName.Normal, global::easySET.Properties.Resources.Device_search_normal},
                                                      {HControlImageName.ExtPressed, global::easySET.Properties.Resources.Device_search_normal},
                                                      {HControlImageName.MouseDown, global::easySET.Properties.Resources.Device_search_normal},
                                                      {HControlImageName.MouseOver, global::easySET.Properties.Resources.Device_search_mouseover}
                                                  });
            if (_buttonDevSearch != null)
            {
                _buttonDevSearch.MouseClick += OnDevSearchButtonClicked;
                // Starts selected to match the device search view, which InitStartMenuViews
                // creates visible.
                _buttonDevSearch.IsSelected = true;
                _menuButtonList.Add(_buttonDevSearch, TranslationEntryId.EasySetMenuButton_DevSearch);
            }

            _buttonSettings = AddStartMenuButton(ButtonStartMenu.KindOfStartButton.Big, new Dictionary<HControlImageName, Image>
                                                 {
                                                     {HControlImageName.Inactive, global::easySET.Properties.Resources.Settings_inactive},
                                                     {HControlImageName.Normal, global::easySET.Properties.Resources.Settings_normal},
                                                     {HControlImageName.ExtPressed, global::easySET.Properties.Resources.Settings_normal},
                                                     {HControlImageName.MouseDown, global::easySET.Properties.Resources.Settings_normal},
                                                     {HControlImageName.MouseOver, global::easySET.Properties.Resources.Settings_mouseover}
                                                 });
            if (_buttonSettings != null)
            {
                _buttonSettings.MouseClick += OnSettingsButtonClicked;
                _menuButtonList.Add(_buttonSettings, TranslationEntryId.EasySetMenuButton_Settings);
            }

            _buttonPrint = AddStartMenuButton(ButtonStartMenu.KindOfStartButton.Big, new Dictionary<HControlImageName, Image>
                                              {
                                                  {HControlImageName.Inactive, global::easySET.Properties.Resources.print_inactive},
                                                  {HControlImageName.Normal, global::easySET.Properties.Resources.print_normal},
                                                  {HControlImageName.ExtPressed, global::easySET.Properties.Resources.print_normal},
                                                  {HControlImageName.MouseDown,  global::easySET.Properties.Resources.print_normal},
                                                  {HControlImageName.MouseOver, global::easySET.Properties.Resources.print_mouseover}
                                              });
            if (_buttonPrint != null)
            {
                _buttonPrint.MouseClick += OnPrintButtonClicked;
                _menuButtonList.Add(_buttonPrint, TranslationEntryId.EasySetMenuButton_Print);
            }

            Panel thirdUnvisibleButton = new Panel { Height = 20, BackColor = System.Drawing.Color.Transparent, Dock = DockStyle.Top };
            _pnlButtons.Controls.Add(thirdUnvisibleButton);
            thirdUnvisibleButton.BringToFront();
            
            _buttonTutorial = AddStartMenuButton(ButtonStartMenu.KindOfStartButton.Normal, new Dictionary<HControlImageName, Image>
                                           {
                                               {HControlImageName.Inactive, global::easySET.Properties.Resources.Help_inactive},
                                               {HControlImageName.Normal, global::easySET.Properties.Resources.Help_normal},
                                               {HControlImageName.ExtPressed, global::easySET.Properties.Resources.Help_pressed},
                                               {HControlImageName.MouseDown, global::easySET.Properties.Resources.Help_pressed},
                                               {HControlImageName.MouseOver, global::easySET.Properties.Resources.Help_mouseover}
                                           });
            if (_buttonTutorial != null)
            {
                _buttonTutorial.MouseClick += OnManualsButtonClicked;
                _menuButtonList.Add(_buttonTutorial, TranslationEntryId.EasySetMenuButtonText_Tutorial);
            }

            _buttonAboutBox = AddStartMenuButton(ButtonStartMenu.KindOfStartButton.Normal, new Dictionary<HControlImageName, Image>
                                            {
                                                {HControlImageName.Inactive, global::easySET.Properties.Resources.Info_inactive},
                                                {HControlImageName.Normal, global::easySET.Properties.Resources.Info_normal},
                                                {HControlImageName.ExtPressed, global::easySET.Properties.Resources.Info_pressed},
                                                {HControlImageName.MouseDown, global::easySET.Properties.Resources.Info_pressed},
                                                {HControlImageName.MouseOver, global::easySET.Properties.Resources.Info_mouseover}
                                            });
            if (_buttonAboutBox != null)
            {
                // The bubble text is also refreshed in UpdateTranslations. Its visibility follows
                // the updater's current flag and is later updated by
                // On_AutoUpdater_UpdateAvailable.
                _buttonAboutBox.BubbleText = TranslationProvider.GetTranslation(TranslationEntryId.EasySetAboutBox_NewUpdateIsAvailable);
                _buttonAboutBox.BubbleVisible = _autoUpdater.IsUpdateAvailable;
                _buttonAboutBox.MouseClick += OnAboutBoxButtonClicked;
                _menuButtonList.Add(_buttonAboutBox, TranslationEntryId.EasySetMenuButtonText_AboutBox);
            }


            // Read once for the initial state. A Normal user gets login images and text and no
            // Debug Logs button; any other user type gets logout images and text and sees Debug
            // Logs.
            UserType actualUser = _userManagement.ActualUser;
            _buttonLogin = AddStartMenuButton(ButtonStartMenu.KindOfStartButton.Normal, GetLoginPics(actualUser));
            if (_buttonLogin != null)
            {
                _buttonLogin.MouseClick += OnLoginLogoutButtonClicked;
                _menuButtonList.Add(_buttonLogin, actualUser != UserType.Normal ? TranslationEntryId.EasySetMenuButtonText_Logout : TranslationEntryId.EasySetMenuButtonText_Login);
            }

            Panel fourthUnvisibleButton = new Panel { Height = 20, BackColor = System.Drawing.Color.Transparent, Dock = DockStyle.Top };
            _pnlButtons.Controls.Add(fourthUnvisibleButton);
            fourthUnvisibleButton.BringToFront();

            _buttonDebugLogs = AddStartMenuButton(ButtonStartMenu.KindOfStartButton.Normal, new Dictionary<HControlImageName, Image>
                                                  {
                                                      {HControlImageName.Inactive, global::easySET.Properties.Resources.Log_inactive},
                                                      {HControlImageName.Normal, global::easySET.Properties.Resources.Log_normal},
                                                      {HControlImageName.ExtPressed, global::easySET.Properties.Resources.Log_pressed},
                                                      {HControlImageName.MouseDown, global::easySET.Properties.Resources.Log_pressed},
                                                      {HControlImageName.MouseOver, global::easySET.Properties.Resources.Log_mouseover}
                                                  });
            if (_buttonDebugLogs != null)
            {
                _buttonDebugLogs.MouseClick += OnDebugLogsButtonClicked;
                _menuButtonList.Add(_buttonDebugLogs, TranslationEntryId.EasySetMenuButtonText_DebugLogs);

                // Hidden for Normal users. OnUserManagement_UserChanged keeps this in sync later.
                _buttonDebugLogs.Visible = actualUser != UserType.Normal;
            }

            // Exit is built directly instead of through AddStartMenuButton so it can dock to the
            // bottom of the panel. It gets no DisabledTextColor, but it is still in
            // _menuButtonList, so it is translated and counted for the panel width.
            _buttonExit = new ButtonStartMenu(ButtonStartMenu.KindOfStartButton.Exit);
            var exitPics = new Dictionary<HControlImageName, Image>
                           {
                               {HControlImageName.Inactive, global::easySET.Properties.Resources.Exit_inactive},
                               {HControlImageName.Normal, global::easySET.Properties.Resources.Exit_normal},
                               {HControlImageName.ExtPressed, global::easySET.Properties.Resources.Exit_pressed},
                               {HControlImageName.MouseDown, global::easySET.Properties.Resources.Exit_pressed},
                               {HControlImageName.MouseOver, global::easySET.Properties.Resources.Exit_moueseover}
                           };
            _buttonExit.SetButtonImages(exitPics);
            _pnlButtons.Controls.Add(_buttonExit);
            _buttonExit.Dock = DockStyle.Bottom;
            _buttonExit.MouseClick += OnExitButtonClicked;
            _menuButtonList.Add(_buttonExit, TranslationEntryId.EasySetMenuButton_Exit);

        }

        /// <summary>
        /// Tests if the easySET command 'DontCloseAndSendParameters' is allowed to be send to the connected device.
        /// If there are parameter changes that has not been sent to the device yet, a User-Message is
        /// displayed and the user may still close the easySET without sending them to the device.
        /// </summary>
        /// <returns>The 'DialogResult'.</returns>
        public DialogResult DontCloseAndSendParameters()
        {
            // The prompt appears only with an open session whose identity allows communication and
            // at least one user-level parameter change counted by ChangedParaInfoFactory. In every
            // other case the result is No.
            if (_deviceModelOfCurSession != null && _deviceModelOfCurSession.DeviceIdentity.CommunicationIsAllowed && ChangedParaInfoFactory.GetCounter(_deviceModelOfCurSession, _userManagement.ActualUser).User > 0)
            {
                // A No answer falls through to DialogResult.No, the same as when nothing is
                // pending.
                DialogResult res = MessageView.Show(TranslationProvider.GetTranslation(TranslationEntryId.Message_SendDeviceParameters), MessageView.Kind.Warning, MessageView.MessageButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    // The using block disposes the compare view after the modal dialog returns.
                    using (CompareBeforeSendView view = new CompareBeforeSendView(_deviceModelOfCurSession))
                    {
                        // Cancel means the dialog was not confirmed with OK or the user did not
                        // choose SendPcChanges. For example, OK with any other result still gives
                        // Cancel, and CloseCurrentDeviceSession then keeps the session open.
                        if (view.ShowDialog() != DialogResult.OK || view.UserResult != CompareBeforeSendView.Results.SendPcChanges)
                        {
                            return DialogResult.Cancel;
                        }
                        return DialogResult.OK;
                    }
                }
            }
            return DialogResult.No;
        }

        /// <summary>
        /// Only online identities with a communication event source get a listener. Removing and
        /// then re-adding the handler ensures repeated calls for the same communication leave
        /// exactly one subscription.
        /// </summary>
        private void RegisterListener()
        {
            var onlineIdentity = _deviceModelOfCurSession?.DeviceIdentity as IDeviceIdentityOnline;
            if (onlineIdentity != null)
            {
                if (onlineIdentity.Communication?.CommunicationEvents != null)
                {
                    onlineIdentity.Communication.CommunicationEvents.DeviceDataDeleted -= On_DeviceDataDeleted;
                    onlineIdentity.Communication.CommunicationEvents.DeviceDataDeleted += On_DeviceDataDeleted;
                }
            }
        }

        /// <summary>
        /// Chooses the login image set for a Normal user and the logout set for every other user
        /// type, one image per button state.
        /// </summary>
        private static Dictionary<HControlImageName, Image> GetLoginPics(UserType actualUser)
        {
            return new Dictionary<HControlImageName, Image>
                   {
                       {HControlImageName.Inactive, actualUser == UserType.Normal ? global::easySET.Properties.Resources.Login_inactive : global::easySET.Properties.Resources.Logout_inactive},
                       {HControlImageName.Normal, actualUser == UserType.Normal ? global::easySET.Properties.Resources.Login_normal : global::easySET.Properties.Resources.Logout_normal},
                       {HControlImageName.ExtPressed, actualUser == UserType.Normal ? global::easySET.Properties.Resources.Login_pressed : global::easySET.Properties.Resources.Logout_pressed},
                       {HControlImageName.MouseDown, actualUser == UserType.Normal ? global::easySET.Properties.Resources.Login_pressed : global::easySET.Properties.Resources.Logout_pressed},
                       {HControlImageName.MouseOver, actualUser == UserType.Normal ? global::easySET.Properties.Resources.Login_mouseover : global::easySET.Properties.Resources.Logout_mouseover}
                   };
        }

        /// <summary>
        /// Save, Save As, Close and Print are enabled exactly when a session model exists. Refresh
        /// repaints the control so the inactive images show at once.
        /// </summary>
        private void CheckButtonEnability()
        {
            if (_deviceModelOfCurSession != null)
            {
                _buttonSave.Enabled = true;
                _buttonSaveAs.Enabled = true;
                _buttonClose.Enabled = true;
                _buttonPrint.Enabled = true;
            }
            else
            {
                _buttonSave.Enabled = false;
                _buttonSaveAs.Enabled = false;
                _buttonClose.Enabled = false;
                _buttonPrint.Enabled = false;
            }

            Refresh();
        }

        /// <summary>
        /// Always returns a new button, already added to the panel. Disabled buttons draw their
        /// text in the theme's normal grey.
        /// </summary>
        private ButtonStartMenu AddStartMenuButton(ButtonStartMenu.KindOfStartButton aKindOfStartButton,
            Dictionary<HControlImageName, Image> buttonPics)
        {
            var button = new ButtonStartMenu(aKindOfStartButton);
            button.SetButtonImages(buttonPics);
            button.DisabledTextColor = EasySetTheme.NormalGrey;

            _pnlButtons.Controls.Add(button);
            button.Dock = DockStyle.Top;
            // Bringing the button to the front makes it dock after the controls added earlier,
            // placing it below them.
            button.BringToFront();

            return button;
        }

        /// <summary>
        /// Null and non-Big buttons leave the selection unchanged. Among Big buttons only the given
        /// one is marked selected. Example: clicking Settings marks Settings selected and clears
        /// Device Search and Print.
        /// </summary>
        private void SetBigButtonAsSelected(ButtonStartMenu selectedButton)
        {
            if (_menuButtonList != null && selectedButton != null)
            {
                if (selectedButton.ButtonKind != ButtonStartMenu.KindOfStartButton.Big)
                {
                    return;
                }

                foreach (var key in _menuButtonList.Keys)
                {
                    if (key.ButtonKind == ButtonStartMenu.KindOfStartButton.Big)
                    {
                        key.IsSelected = key == selectedButton;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing for null or an already visible view. Otherwise it shows the given view and
        /// hides every other view in _menuViewList. A view not in the list would leave all listed
        /// views hidden.
        /// </summary>
        private void SetToVisible(UserControl curMenuView)
        {
            if (curMenuView == null)
            {
                return;
            }

            if (curMenuView.Visible)
            {
                return;
            }

            foreach (UserControl view in _menuViewList)
            {
                view.Visible = (view == curMenuView);
            }
        }

        /// <summary>
        /// All three views are created once and kept for the life of the control. Only device
        /// search starts visible.
        /// </summary>
        private void InitStartMenuViews()
        {
            _curDevSearchView = new DeviceSearchingView { Visible = true };
            _menuViewList.Add(_curDevSearchView);
            Controls.Add(_curDevSearchView);
            _curDevSearchView.BringToFront();
            _curDevSearchView.Dock = DockStyle.Fill;

            _curSettingsView = new SettingsMainView { Visible = false };
            _menuViewList.Add(_curSettingsView);
            Controls.Add(_curSettingsView);
            _curSettingsView.BringToFront();
            _curSettingsView.Dock = DockStyle.Fill;

            _curPrintingView = new PrintingMainView { Visible = false };
            _menuViewList.Add(_curPrintingView);
            Controls.Add(_curPrintingView);
            _curPrintingView.BringToFront();
            _curPrintingView.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Sets each button's text from its translation entry and sizes the panel to the widest
        /// PreferredWidth, hidden buttons included. Example: widths 90, 120 and 105 give a panel
        /// width of 120. An empty dictionary would give width 0.
        /// </summary>
        private void UpdateTranslations()
        {
            int maxWidth = 0;
            foreach (var buttonKey in _menuButtonList.Keys)
            {
                buttonKey.Text = TranslationProvider.GetTranslation(_menuButtonList[buttonKey]);
                if (maxWidth < buttonKey.PreferredWidth)
                {
                    maxWidth = buttonKey.PreferredWidth;
                }
            }
            // The bubble text is not in _menuButtonList, so it is translated separately.
            if (_buttonAboutBox != null)
            {
                _buttonAboutBox.BubbleText = TranslationProvider.GetTranslation(TranslationEntryId.EasySetAboutBox_NewUpdateIsAvailable);
            }
            _pnlButtons.Width = maxWidth;
            _pnlButtons.Refresh();
        }

        #endregion

        #region Public Method(s)

        /// <summary>
        /// Write-only. Storing null ends the session in this view: buttons are disabled, the search
        /// view's identity is cleared and RegisterListener does nothing.
        /// </summary>
        public IDomainModel DeviceModelOfCurSession
        {
            set
            {
                _deviceModelOfCurSession = value;
                // Requires InitStartMenuViews to have run, since _curPrintingView is dereferenced
                // without a check.
                _curPrintingView.DeviceModel = value;

                CheckButtonEnability();

                // Resetting the path makes the first Save of a new session open the Save As dialog
                // instead of overwriting the previous session's file.
                _lastSavingPath = String.Empty;

                // Save Device Identity from current session.
                // If later a new connection will be established it must be checked,
                // if the present device identity is the same as the new one.
                _curDevSearchView.DeviceIdentityOfCurSession = _deviceModelOfCurSession?.DeviceIdentity;
                // Registers after the new model is stored, because RegisterListener reads
                // _deviceModelOfCurSession.
                RegisterListener();
            }
        }

        public IDomainModel PatientModelOfCurSession
        {
            // The patient model only goes to the printing view; this control keeps no copy.
            set { _curPrintingView.PatientModel = value; }
        }

        public global::DeviceLogs.BaseDeviceLog DeviceLogs
        {
            set
            {
                // Kept for SaveOnlineTlvLogsData and also passed to the printing view.
                _deviceLogs = value;
                _curPrintingView.DeviceLogs = _deviceLogs;
            }
        }
        /// <summary>
        /// Starts saving file dialog, if the device-file is of type (xesh)[DirectoryFDP, ...]
        /// and afterwards saving the device-file to (xesh, ash)
        /// </summary>
        private void StartSaveAsDialogAndSave()
        {
            // SD card sessions save as "ash" unencrypted. File sessions reuse the source file's
            // extension without its dot (for example ".xash" becomes "xash"), falling back to
            // "xesh", and are not encrypted. The three online connection types save as "xesh"
            // encrypted. Any other type keeps "xesh" unencrypted.
            String extension = "xesh";
            bool encrypt = false;
            // Dereferences the session model without a check; both callers return early when the
            // model or its identity is null.
            if (_deviceModelOfCurSession.DeviceIdentity.ConnectionType == ConnectionType.TlvSdCard)
            {
                extension = "ash";
            }
            else if (_deviceModelOfCurSession.DeviceIdentity.ConnectionType == ConnectionType.File)
            {
                if (_deviceModelOfCurSession.DeviceIdentity.DirectoryProcessor?.TlvFileInfo != null)
                {
                    extension = _deviceModelOfCurSession.DeviceIdentity.DirectoryProcessor.TlvFileInfo.Extension.Replace(".",
                        "");    // Delete '.'
                }
            }
            else if (_deviceModelOfCurSession.DeviceIdentity.ConnectionType == ConnectionType.HTC2002UsbConnection || _deviceModelOfCurSession.DeviceIdentity.ConnectionType == ConnectionType.HTC2002PciConnection || _deviceModelOfCurSession.DeviceIdentity.ConnectionType == ConnectionType.PlugNPlug)
            {
                extension = "xesh";
                encrypt = true;
            }

            // For the "ash" case this yields the filter "ash (*.ash)|*.ash".
            saveFileDlg.Filter = extension + " (*." + extension + ")|*." + extension;

            // Starts in the folder of the last save. Without one, it uses the StandardSavingPath
            // setting, or the Personal folder plus the product name when that setting is empty.
            String initDir;
            if (_lastSavingPath != String.Empty)
            {
                initDir = Path.GetDirectoryName(_lastSavingPath);
            }
            else
            {
                initDir = (global::easySET.Properties.Settings.Default.StandardSavingPath == String.Empty)
                              ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName)
                              : global::easySET.Properties.Settings.Default.StandardSavingPath;
            }
            saveFileDlg.InitialDirectory = initDir;

            // Default name is "<DeviceNameExtern>-<SerialNumber>.<extension>", e.g. a serial of
            // 123 and extension "xesh" ends in "-123.xesh".
            saveFileDlg.FileName = _deviceModelOfCurSession.DeviceIdentity.DeviceNameExtern + "-" +
                                    _deviceModelOfCurSession.DeviceIdentity.SerialNumber + "." + extension;

            // Cancelling saves nothing and leaves _lastSavingPath unchanged.
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDlg.FileName;
                // Stored before saving, so a later Save writes to this path without asking again.
                _lastSavingPath = fileName;

                SaveFile(_lastSavingPath, encrypt);
            }
        }

        /// <summary>
        /// Save all device data, depending on the device's communication type.
        /// </summary>
        /// <param name="savingPath">The saving path</param>
        /// <param name="encrypt">Decide if file comunication data must be stored plain text or EncryptHeadline.</param>
        private void SaveFile(String savingPath, bool encrypt)
        {

            // Only TlvDeviceIdentity sessions write anything; for other identities listeners only
            // see the start and end reports.
            SavingIsRunning?.Invoke(this, new FileSavingEventArgs(true, 0));
            var tlvIdentity = _deviceModelOfCurSession.DeviceIdentity as TlvDeviceIdentity;
            if (tlvIdentity != null)
            {

                if (tlvIdentity.ConnectionType == ConnectionType.TlvSdCard)
                {
                    if (tlvIdentity.DirectoryProcessor != null)
                    {
                        // The directory processor's own progress is relayed through
                        // On_Saving_Running until the handler is removed below.
                        tlvIdentity.DirectoryProcessor.SavingIsRunning += On_Saving_Running;
                        // The SD card branch passes the encrypt flag on to the directory
                        // processor.
                        tlvIdentity.DirectoryProcessor.SaveSdCardDeviceData(savingPath, encrypt);
                    }
                }
                else if (tlvIdentity.ConnectionType == ConnectionType.File)
                {
                    if (tlvIdentity.DirectoryProcessor != null)
                    {
                        tlvIdentity.DirectoryProcessor.SavingIsRunning += On_Saving_Running;

                        // The File branch copies the source file as-is, so the encrypt flag has no
                        // effect here. Nothing is copied when the source file info is null.
                        FileInfo srcFileInfo = tlvIdentity.DirectoryProcessor.TlvFileInfo;
                        if (srcFileInfo != null)
                        {
                            SavingIsRunning?.Invoke(this, new FileSavingEventArgs(true, 50));

                            // Comparing Uris keeps a file from being copied onto itself when the
                            // user saves over the opened file.
                            if (new Uri(srcFileInfo.FullName) != new Uri(savingPath))
                            {
                                // Overwrite is true, so an existing target file is replaced.
                                tlvIdentity.DirectoryProcessor.TlvFileInfo.CopyTo(savingPath, true);
                            }
                        }
                    }
                }
                else if (tlvIdentity.ConnectionType == ConnectionType.HTC2002UsbConnection || tlvIdentity.ConnectionType == ConnectionType.HTC2002PciConnection || tlvIdentity.ConnectionType == ConnectionType.PlugNPlug)
                {
                    // Online devices have no source file; their data is built from the session
                    // model and the device logs.
                    SaveOnlineTlvLogsData(savingPath, encrypt, tlvIdentity);
                }

                // Removed for every TLV branch. In the online branch no handler was added, and
                // removing one that is not attached has no effect.
                if (tlvIdentity.DirectoryProcessor != null)
                {
                    tlvIdentity.DirectoryProcessor.SavingIsRunning -= On_Saving_Running;
                }
            }

            // Listeners receive this end report even when nothing was written.
            SavingIsRunning?.Invoke(this, new FileSavingEventArgs(false, 100));
        }

        /// <summary>
        /// Saves with the specified directory processor the data of the online TLV-device to file.
        /// </summary>
        /// <param name="savingPath"></param>
        /// <param name="encrypt"></param>
        /// <param name="curTlvDeviceIdentity"></param>
        private void SaveOnlineTlvLogsData(string savingPath, bool encrypt, TlvDeviceIdentity curTlvDeviceIdentity)
        {
            // Builds the file content in order: device identity, then transmission parameters
            // converted to TLV complexes, then optional log sections. Conversion problems are
            // collected per DataName in creationExceptions instead of stopping the save.
            TlvDeviceIdFileData tlvDeviceIdFileData = new TlvDeviceIdFileData(curTlvDeviceIdentity);
            Dictionary<DataName, Exception> creationExceptions = new Dictionary<DataName, Exception>();
            TlvParameterFileData tlvParameterFileData = new TlvParameterFileData(
                TlvDataMapper.ConvertDataToTlv(_deviceModelOfCurSession.GetAllTransmissionParameters(), true, true, creationExceptions).Values.Cast<TlvComplex>().ToList());

            List<BaseTlvFileData> tlvFileData = new List<BaseTlvFileData>
                                                {
                                                    tlvDeviceIdFileData, tlvParameterFileData
                                                };

            SavingIsRunning?.Invoke(this, new FileSavingEventArgs(true, 10));

            // Without device logs, the file holds only the identity and parameter sections.
            if (_deviceLogs != null && _deviceLogs.LogEventsForSaving != null)
            {
                // Events
                TlvEventLogsFileData tlvEventLogsFileData =
                    new TlvEventLogsFileData(_deviceLogs.LogEventsForSaving.Where(
                        logEventArgs => logEventArgs.LogType == LogType.Events).ToList());

                tlvFileData.Add(tlvEventLogsFileData);

                SavingIsRunning?.Invoke(this, new FileSavingEventArgs(true, 20));

                // Statistic
                TlvStatisticFileData tlvStatisticFileData =
                    new TlvStatisticFileData(_deviceLogs.LogEventsForSaving.Where(
                        logEventArgs => logEventArgs.LogType == LogType.Statistic).ToList());

                tlvFileData.Add(tlvStatisticFileData);

                SavingIsRunning?.Invoke(this, new FileSavingEventArgs(true, 30));

                // TherapyCompression
                TlvTherapyCompFileData tlvTherapyCompFileData =
                    new TlvTherapyCompFileData(_deviceLogs.LogEventsForSaving.Where(
                        logEventArgs => logEventArgs.LogType == LogType.TherapyCompression).ToList());

                tlvFileData.Add(tlvTherapyCompFileData);

                SavingIsRunning?.Invoke(this, new FileSavingEventArgs(true, 40));
            }

            // The static FileSaving event is attached only around this call, so its progress is
            // relayed for this save alone.
            FileSaving.SavingIsRunning += On_Saving_Running;
            // The list order set above (identity, parameters, events, statistics, therapy
            // compression) is the order handed to FileSaving.
            FileSaving.SaveTlvFileData(savingPath, tlvFileData, 40, encrypt);
            FileSaving.SavingIsRunning -= On_Saving_Running;
        }

        private void SavePathToRecentlyUsedSettings()
        {
            // Replaces the whole setting with a new StringCollection built from the list, then
            // persists all settings at once.
            StringCollection resultList = new StringCollection();
            resultList.AddRange(_recentlyUsedPathList.ToArray());
            global::easySET.Properties.Settings.Default.RecentlyUsedFiles = resultList;
            global::easySET.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Cancel returns false without closing the device connection. On OK or No it closes the file or
        /// SD path, closes the online communication and removes the identity from the device
        /// searcher. The menu then returns to device search. The session model field itself is not
        /// cleared here.
        /// </summary>
        private bool CloseCurrentDeviceSession()
        {
            // No and OK both continue with the close; only Cancel keeps the session. This method
            // never sets _deviceModelOfCurSession, so callers clear it separately.
            DialogResult dontClose = DontCloseAndSendParameters();

            if (dontClose == DialogResult.Cancel)
            {
                return false;
            }
            if (dontClose == DialogResult.OK)
            {
                // After the user confirmed sending the changes, the thread pauses two seconds
                // before the connection is closed.
                Thread.Sleep(2000);
            }

            // With no session model, only the switch back to the device search view below takes
            // place.
            if (_deviceModelOfCurSession != null)
            {
                // Close file or sd-path
                if (_deviceModelOfCurSession.DeviceIdentity.DirectoryProcessor != null)
                {
                    _deviceModelOfCurSession.DeviceIdentity.DirectoryProcessor.Close();
                }
                // Close online com.
                IDeviceIdentityOnline onlineIdent = _deviceModelOfCurSession.DeviceIdentity as IDeviceIdentityOnline;
                if (onlineIdent != null)
                {
                    if (onlineIdent.Communication != null)
                    {
                        onlineIdent.Communication.Close();
                    }
                    // Removing the identity from the DeviceSearcher singleton lets the same device
                    // be found again by a later search.
                    DeviceSearcher.GetInstance().RemoveIdentity(onlineIdent);
                }
            }

            // Returns the menu to the device search button and view so the user can pick the next
            // device.
            if (_buttonDevSearch != null && _curDevSearchView != null)
            {
                SetBigButtonAsSelected(_buttonDevSearch);
                SetToVisible(_curDevSearchView);
            }
            return true;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// The updater event may arrive on another thread. Invoke runs the handler again on the UI
        /// thread, and the current call returns without touching controls.
        /// </summary>
        private void On_AutoUpdater_UpdateAvailable(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => On_AutoUpdater_UpdateAvailable(sender, e)));

                return;
            }

            _buttonAboutBox.BubbleVisible = _autoUpdater.IsUpdateAvailable;
            _buttonAboutBox.Refresh();
        }

        private void OnDevSearchButtonClicked(object sender, MouseEventArgs e)
        {
            // sender is cast so a non-button sender only skips the selection update; the view
            // still switches.
            SetBigButtonAsSelected(sender as ButtonStartMenu);
            SetToVisible(_curDevSearchView);
        }

        /// <summary>
        /// Highlights the button while the manual is opened and then releases it. No session state
        /// is involved, so the handler is static.
        /// </summary>
        private static void OnManualsButtonClicked(object sender, MouseEventArgs e)
        {
            ButtonStartMenu selectedButton = sender as ButtonStartMenu;
            if (selectedButton == null)
            {
                return;
            }
            selectedButton.IsSelected = true;

            EasySetManual.OpenManual();

            selectedButton.IsSelected = false;
        }

        /// <summary>
        /// The About box is modal, so the button stays highlighted until the dialog closes.
        /// </summary>
        private static void OnAboutBoxButtonClicked(object sender, MouseEventArgs e)
        {
            ButtonStartMenu bsm = sender as ButtonStartMenu;
            if (bsm != null)
            {
                bsm.IsSelected = true;
                var aboutBox = new AboutBoxView();
                aboutBox.ShowDialog();
                bsm.IsSelected = false;
            }
        }

        /// <summary>
        /// A Normal user gets the login dialog; any other user is logged out at once. The button's
        /// images and text then change through OnUserManagement_UserChanged, not here.
        /// </summary>
        private void OnLoginLogoutButtonClicked(object sender, MouseEventArgs e)
        {
            ButtonStartMenu bsm = sender as ButtonStartMenu;
            if (bsm != null)
            {
                if (_userManagement.ActualUser == UserType.Normal)
                {
                    bsm.IsSelected = true;
                    LoginDialog loginDialog = new LoginDialog();
                    loginDialog.ShowDialog();
                    bsm.IsSelected = false;
                }
                else
                {
                    _userManagement.Logout();
                }
            }
        }

        /// <summary>
        /// Opens the debug log folder in the shell. It uses a fixed vendor and product subfolder
        /// under the local application data folder, falls back to that folder itself, and throws if
        /// neither exists.
        /// </summary>
        private static void OnDebugLogsButtonClicked(object sender, MouseEventArgs e)
        {
            ButtonStartMenu selectedButton = sender as ButtonStartMenu;
            if (selectedButton == null)
            {
                return;
            }
            selectedButton.IsSelected = true;

            // Path is built by string concatenation with a leading backslash rather than
            // Path.Combine.
            string dataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                                        + @"\Quateno_GmbH\easySET";

            if (!Directory.Exists(dataDirectory))
            {
                dataDirectory = (Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
                if (!Directory.Exists(dataDirectory))
                {
                    throw new ArgumentException(@"Der Pfad für die Debug-Logdaten: {0} existiert nicht.", dataDirectory);
                }
            }

            EasySetManual.OpenInShell(dataDirectory);

            selectedButton.IsSelected = false;
        }

        /// <summary>
        /// Reacts to login or logout: swaps the login images and text entry and re-runs
        /// UpdateTranslations so the new text and panel width apply. The Debug Logs button is shown
        /// only for non-Normal users.
        /// </summary>
        private void OnUserManagement_UserChanged(object sender, UserChangedArgs e)
        {
            UserType newUser = e.UserType;

            if (_buttonLogin != null)
            {
                _buttonLogin.SetButtonImages(GetLoginPics(newUser));
                // The key is present whenever the login button was created; the check keeps the
                // indexer from adding a new entry.
                if (_menuButtonList.ContainsKey(_buttonLogin))
                {
                    _menuButtonList[_buttonLogin] = newUser != UserType.Normal
                        ? TranslationEntryId.EasySetMenuButtonText_Logout
                        : TranslationEntryId.EasySetMenuButtonText_Login;

                    UpdateTranslations();
                }
            }

            if (_buttonDebugLogs != null)
            {
                _buttonDebugLogs.Visible = newUser != UserType.Normal;
            }
        }

        private void OnPrintButtonClicked(object sender, MouseEventArgs e)
        {
            // Print is a Big button, so its selection clears the other Big buttons before the
            // printing view is shown.
            SetBigButtonAsSelected(sender as ButtonStartMenu);
            if (!_curPrintingView.Visible)
            {
                SetToVisible(_curPrintingView);
            }
        }

        private void OnSettingsButtonClicked(object sender, MouseEventArgs e)
        {
            // Settings follows the same pattern as Print: select the Big button, then show its
            // view.
            SetBigButtonAsSelected(sender as ButtonStartMenu);
            if (!_curSettingsView.Visible)
            {
                SetToVisible(_curSettingsView);
            }
        }

        /// <summary>
        /// Saving is offered only for the Carat, Lavi and Trend3 groups. For any other group
        /// the button is highlighted and released without saving.
        /// </summary>
        private void OnSaveButtonClicked(object sender, MouseEventArgs e)
        {
            // Without a session identity the click is ignored and the button is never highlighted.
            if (_deviceModelOfCurSession?.DeviceIdentity == null)
            {
                return;
            }

            ButtonStartMenu selectedButton = sender as ButtonStartMenu;
            if (selectedButton == null)
            {
                return;
            }
            selectedButton.IsSelected = true;

            Logger.Info("User action:  SaveFile clicked!");

            // Check if the current selected device has the 'Save' function active.
            if (_deviceModelOfCurSession.DeviceIdentity.GroupName == DeviceGroupName.Carat ||
                _deviceModelOfCurSession.DeviceIdentity.GroupName == DeviceGroupName.Lavi ||
                _deviceModelOfCurSession.DeviceIdentity.GroupName == DeviceGroupName.Trend3)
            {
                // Has a last file been saved? If not let the user decide how to save the file.
                if (_lastSavingPath != String.Empty)
                {
                    // A repeat Save writes to the last path with encrypt set to true, whereas the
                    // Save As path derives the flag from the connection type.
                    SaveFile(_lastSavingPath, true);
                }
                else
                {
                    StartSaveAsDialogAndSave();
                }


            }

            selectedButton.IsSelected = false;
        }

        private void OnSaveAsButtonClicked(object sender, MouseEventArgs e)
        {
            // Same guards as Save, but Save As always shows the dialog, even when a path was used
            // before.
            if (_deviceModelOfCurSession?.DeviceIdentity == null)
            {
                return;
            }

            ButtonStartMenu selectedButton = sender as ButtonStartMenu;
            if (selectedButton == null)
            {
                return;
            }
            selectedButton.IsSelected = true;

            Logger.Info("User action:  SaveAs clicked!");

            // Check if the current selected device has the 'Save' function active.
            if (_deviceModelOfCurSession.DeviceIdentity.GroupName == DeviceGroupName.Carat ||
                _deviceModelOfCurSession.DeviceIdentity.GroupName == DeviceGroupName.Lavi ||
                _deviceModelOfCurSession.DeviceIdentity.GroupName == DeviceGroupName.Trend3)
            {
                StartSaveAsDialogAndSave();
            }

            selectedButton.IsSelected = false;
        }

        /// <summary>
        /// Opens a saved device file. Only TLV data that is not a preset becomes a new session; any
        /// other file is ignored and the button is simply released.
        /// </summary>
        private void OnOpenButtonClicked(object sender, MouseEventArgs e)
        {
            ButtonStartMenu selectedButton = sender as ButtonStartMenu;
            if (selectedButton == null)
            {
                return;
            }
            selectedButton.IsSelected = true;

            openFileDlg.Title = TranslationProvider.GetTranslation(TranslationEntryId.EasySetOpenDialogMessage);
            openFileDlg.InitialDirectory = global::easySET.Properties.Settings.Default.StandardSavingPath;

            // The first filter entry limits the list to the four easySET extensions; the second
            // shows all files.
            openFileDlg.Filter = "easySET files (*.esh;*.xesh;*.ash;*.xash)|*.esh;*.xesh;*.ash;*.xash|All files (*.*)|*.*";
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDlg.FileName;
                // An empty name or a file missing after the dialog closes leads to the
                // ApplicationException in the else branch.
                if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo(fileName);
                        if (FileOpening.IsTlvFileData(fileInfo) && !FileOpening.IsTlvPresetData(fileInfo))
                        {
                            // The file's identity is read through a TLV directory processor opened
                            // on the chosen file, and the device model is then built from it.
                            IDeviceIdentity newDeviceIdentity =
                            new TlvDirectoryProcessor(fileInfo, ConnectionType.TlvFile).GetFileIdentity();
                            IDomainModel newModel = DomainFactory.CreateDeviceModel(newDeviceIdentity, true);
                            if (newModel != null)
                            {
                                // Save recently used path to settings, if file was successfully opened.
                                if (!_recentlyUsedPathList.Contains(fileInfo.FullName))
                                {
                                    _recentlyUsedPathList.Add(fileInfo.FullName);
                                }
                                SavePathToRecentlyUsedSettings();

                                // The patient model comes from the PatientDataProvider singleton
                                // for the new identity, and both models go out with
                                // DeviceSelected.
                                IDomainModel patientModel =
                                    BaseSingleton<PatientDataProvider>.Instance.GetDeviceSpecificPatientModel(newDeviceIdentity);

                                DeviceSelected?.Invoke(this, new ParameterModelEventArgs(newModel, patientModel));
                            }
                            else
                            {
                                Logger.Error("Das Gerätemodell konnte beim Öffnen der Datei im Pfad: " + fileName +
                                              " nicht erstellt werden.");
                                selectedButton.IsSelected = false;
                                // This exception is thrown inside the try block, so the catch
                                // below wraps it again with the translated cancel text.
                                throw new ApplicationException("Die Gerätedatei konnte nicht geöffnet werden.");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every failure in the try block ends as a new ApplicationException whose
                        // message is the translated cancel text, a newline and the original
                        // message. The log entry adds the stack trace.
                        string message = TranslationProvider.GetTranslation(TranslationEntryId.EasySetMessageCancel) + Environment.NewLine +
                                         ex.Message;
                        Logger.Error(message + Environment.NewLine + ex.StackTrace);
                        selectedButton.IsSelected = false;
                        throw new ApplicationException(message);
                    }
                }
                else
                {
                    selectedButton.IsSelected = false;
                    throw new ApplicationException("Fehler beim Laden der Datei: Die ausgewählte Datei ist beschädigt oder nicht existent.");
                }
            }

            // Reached after a cancelled dialog, an ignored file type or a successful open.
            selectedButton.IsSelected = false;
        }

        /// <summary>
        /// Listeners receive a null device and patient model after the close routine has closed the session.
        /// </summary>
        private void OnCloseButtonClicked(object sender, MouseEventArgs e)
        {
            ButtonStartMenu selectedButton = sender as ButtonStartMenu;
            if (selectedButton == null)
            {
                return;
            }

            selectedButton.IsSelected = true;
            // When CloseCurrentDeviceSession returns false (the user cancelled), the session stays
            // open and no event is raised.
            bool closed = CloseCurrentDeviceSession();
            selectedButton.IsSelected = false;
            if (closed)
            {
                DeviceSelected?.Invoke(this, new ParameterModelEventArgs(null, null));
            }
        }

        /// <summary>
        /// Handles the device's answer to the delete-memory command. On success the session is
        /// closed as with the Close button. On failure or missing arguments an error message is
        /// shown and logged, and the session stays open.
        /// </summary>
        private void On_DeviceDataDeleted(object sender, CommandSucceedEventArgs e)
        {
            if (InvokeRequired)
            {
                // Communication events can come from another thread, so the handler runs again on
                // the UI thread before touching controls.
                Invoke(new MethodInvoker(() => On_DeviceDataDeleted(sender, e)));
                return;
            }

            if (e != null && e.CommandSucceed)
            {
                // The close can still be cancelled through the pending-parameters prompt; in that
                // case DeviceSelected is not raised.
                if (CloseCurrentDeviceSession())
                {
                    DeviceSelected?.Invoke(this, new ParameterModelEventArgs(null, null));
                }
            }
            else
            {
                MessageView.Show(TranslationProvider.GetTranslation(TranslationEntryId.Message_DeviceMsgDelivery_Error), MessageView.Kind.Error, MessageView.MessageButtons.Ok);
                Logger.Error("Fehler: Das Gerät hat eine Fehlermeldung aufgrund des Befehls: 'Delete Device Memory' zurückgesendet.");
            }
        }
        
        private void OnSelectedDeviceChanged(object sender, ParameterModelEventArgs e)
        {
            // New event args carry the same two models, with this control as the sender.
            DeviceSelected?.Invoke(this, new ParameterModelEventArgs(e.DeviceModel, e.PatientModel));
        }

        private void On_StartMenu_VisibleChanged(object sender, EventArgs e)
        {
            // Wired to VisibleChanged in InitializeComponent: device searching pauses while the
            // start menu is hidden and resumes when it is shown.
            _curDevSearchView.ContinueOrPauseSearching(Visible);
        }

        public void On_MainView_StartButtonClick(object sender, EventArgs e)
        {
            // Lets the main view apply the same pause-or-continue rule from its own start button,
            // using the current Visible state.
            _curDevSearchView.ContinueOrPauseSearching(Visible);
        }

        private void On_Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other setting changes are ignored.
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
            }
        }

        private void On_Saving_Running(object sender, FileSavingEventArgs e)
        {
            // Re-raises progress from the directory processor or FileSaving with this control as
            // the sender, keeping the running flag and progress value.
            SavingIsRunning?.Invoke(this, new FileSavingEventArgs(e.SavingIsRunning, e.ProgressValue));
        }

        private void OnExitButtonClicked(object sender, MouseEventArgs e)
        {
            // The host decides what exiting means; this control only reports the click.
            ExitSelected?.Invoke(this, e);
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls are disposed by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the button panel docked Left at 109 pixels wide (UpdateTranslations later
        /// resizes it), creates the two file dialogs and attaches On_StartMenu_VisibleChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlButtons = new System.Windows.Forms.Panel();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // _pnlButtons
            // 
            this._pnlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))),((int)(((byte)(44)))),((int)(((byte)(44)))));
            this._pnlButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlButtons.Location = new System.Drawing.Point(0, 0);
            this._pnlButtons.Name = "_pnlButtons";
            this._pnlButtons.Size = new System.Drawing.Size(109, 400);
            this._pnlButtons.TabIndex = 0;
            // 
            // StartMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlButtons);
            this.Name = "StartMenu";
            this.Size = new System.Drawing.Size(468, 400);
            this.VisibleChanged += new System.EventHandler(this.On_StartMenu_VisibleChanged);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
