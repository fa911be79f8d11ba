/*
 * Builds the device search screen: two singleton searchers, one for live connections and one for
 * directories, report lists of device identities, and the view turns each identity into a
 * FoundDevicePanel inside one of three docked lists (live search, changeable drives, recently used
 * files). Searcher and panel events may arrive on other threads, so handlers re-enter themselves
 * through Invoke before they add, prune or select panels. At most one panel is selected at a time.
 * Its device and patient models feed the info box on the right, and the load button's enabled
 * state and text follow that selection, the connection checker and the session identity set from
 * outside. Clicking the button resolves a device model and raises DeviceSelected, after parameter
 * initialisation for online controllers. Every list change ends by recomputing heights and minimum
 * widths and redrawing the splitter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommunicationLayer;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.DeviceSearch;
using DomainModel;
using DomainModel.Events;
using easySET.Properties;
using ExchangeData.DeviceIdentity;
using ExchangeData.EventArgs;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoCheckedCombo;
using DorneMex.LayoutControls.QuatenoScrollBar;
using TaldaLix.Translation;
using Storage;
using Translation = TaldaLix.Translation.TranslationProvider;


namespace easySET.Views.StartMenuViews.DevSearchView
{
    /// <summary>
    /// Both searchers are started from the constructor and are paused or resumed by
    /// ContinueOrPauseSearching whenever visibility changes.
    /// </summary>
    public class DeviceSearchingView : UserControl
    {
        /// <summary>
        /// One logger per declaring type, shared by all instances of the view.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Identity of the device whose session is currently open. It is compared against every
        /// panel's identity to mark that panel as having an open session.
        /// </summary>
        private IDeviceIdentity _deviceIdentityOfCurSession;

        /// <summary>
        /// Write-only from outside. Each assignment re-marks all panels, recomputes widths and
        /// re-evaluates the load button, so the button text switches between the connect and
        /// show-menu entries.
        /// </summary>
        public IDeviceIdentity DeviceIdentityOfCurSession
        {
            set
            {
                _deviceIdentityOfCurSession = value;
                UpdateConnectionStatus();
            }
        }

        //Controls and Fields
        private readonly FoundDeviceHeadline _liveSearchHeadline = new FoundDeviceHeadline();
        /// <summary>
        /// Each list panel starts at height 0 and is resized to the sum of its children's minimum
        /// heights by UpdateScrollContentHeight. An empty list therefore takes no vertical space
        /// under its headline.
        /// </summary>
        private readonly FoundDeviceHeadline _changeableDevicesHeadline = new FoundDeviceHeadline();
        private readonly FoundDeviceHeadline _recentlyUsedHeadline = new FoundDeviceHeadline();
        private readonly Panel _liveSearchDevices = new Panel() { Height = 0 };
        private readonly Panel _changeableDevices = new Panel() { Height = 0 };
        private readonly Panel _recentlyUsedDevices = new Panel() { Height = 0 };
        private DeviceSearcher _deviceSearcher;
        private DirectoryDeviceSearcher _directoryDevSearcher;
        /// <summary>
        /// False until the first UpdateCheckedCombo finishes. Before that the combo's check states
        /// come from the saved PortRestriction setting, and afterwards from the user's current
        /// selection.
        /// </summary>
        private bool _comboPortsIsInitialized;

        private IContainer components;
        private HScrollPanel _hvScrollPanelLeftSide;
        private VerticalSplitter _devSearchSplitter;
        private StartMnDialogCaption _devSearchCaption;
        private Panel _pnlDevSearchContent;
        private HScrollPanel _hvScrollPanelRightSide;
        private White3DBox _wBoxLiveSearch;
        private White3DBox _wBoxRecentlyUsedDevices;
        private White3DBox _wBoxChangableDevices;
        private Panel _pnlLeftScrollContent;
        private Panel _pnlPlaceHolder2;
        private Panel _pnlPlaceHolder1;
        private White3DBox _wBoxDeviceInfo;
        private FoundDeviceInfo _pnlDeviceInfo;
        private Panel _devSearchButtonPanel;
        private Panel _pnlRightScrollContent;
        private QuatenoButton _btnLoadDevice;



        /// <summary>
        /// The order matters. The designer controls must exist before InitControls wires them into
        /// boxes, and the handlers are attached before Start so that the first device and port
        /// reports are not missed. UpdateCheckedCombo needs _deviceSearcher already assigned, or
        /// the combo would be built empty.
        /// </summary>
        public DeviceSearchingView()
        {
            InitializeComponent();
            InitControls();
            InitCheckedCombo();
            UpdateTranslations();

            Settings.Default.PropertyChanged += On_Settings_PropertyChanged;

            // Both searchers are shared singletons obtained through GetInstance, so this view only
            // subscribes to them and starts or pauses them.
            _deviceSearcher = DeviceSearcher.GetInstance();
            _deviceSearcher.DevicesChanged += On_Update_OnlineDeviceIdentities;
            _deviceSearcher.AvailableRs232PortsChanged += On_deviceSearcher_AvailableRs232PortsChanged;
            _directoryDevSearcher = DirectoryDeviceSearcher.GetInstance();
            // Workspaces from the recently used files are handed to the directory searcher before
            // it starts, so its first scan already covers them.
            SetWorkspacesToSearchFor();
            _directoryDevSearcher.DevicesChanged += On_Update_OfflineDeviceIdentities;

            // The combo is filled from the ports known at this point, then the resulting selection
            // is pushed to the searcher as the port restriction.
            UpdateCheckedCombo();
            UpdatePortRestriction();
            UpdateScrollContentHeight();
            UpdateSplitterWidthLeftRight();
            _deviceSearcher.Start();
            _directoryDevSearcher.Start();
        }



        #region Init

        /// <summary>
        /// Applies theme colours and fonts and builds the left column. Each box gets a headline
        /// docked to the top with its list panel docked beneath it, and the left and right scroll
        /// contents are handed to the splitter and to the scroll panels.
        /// </summary>
        private void InitControls()
        {
            _btnLoadDevice.Font = EasySetTheme.SegoeUiRegular8;
            _btnLoadDevice.ForeColor = EasySetTheme.White;
            _btnLoadDevice.BackColor = Color.Transparent;
            _btnLoadDevice.ButtonColor = EasySetTheme.DarkGrey;
            _btnLoadDevice.HoverColor = EasySetTheme.Orange;
            _btnLoadDevice.DisabledTextColor = EasySetTheme.LightGrey;

            _devSearchCaption.Font = EasySetTheme.SegoeUiRegular18;
            _devSearchCaption.TextColor = EasySetTheme.White;

            //Splitter
            _devSearchSplitter.LeftPanelColor = Color.FromArgb(242, 242, 242);
            _devSearchSplitter.RightPanelColor = Color.FromArgb(242, 242, 242);
            // The splitter takes the two scroll panels as its halves. Their minimum sizes, set in
            // UpdateSplitterWidthLeftRight, then limit how far it can be dragged.
            _devSearchSplitter.LeftContent = _hvScrollPanelLeftSide;
            _devSearchSplitter.RightContent = _hvScrollPanelRightSide;

            //Box 1: Found Devices
            _liveSearchHeadline.CheckedComboPorts.Visible = true;
            // Only the live search headline gets a visible port combo; the other two headlines
            // show just text and counts.
            _wBoxLiveSearch.PanelContent.Controls.Add(_liveSearchHeadline);
            _liveSearchHeadline.Dock = DockStyle.Top;

            _wBoxLiveSearch.PanelContent.Controls.Add(_liveSearchDevices);
            _liveSearchDevices.Dock = DockStyle.Top;
            // With DockStyle.Top, WinForms docks controls from the back of the z-order to the
            // front. Bringing the list to the front docks it last, so it sits below the headline
            // added before it.
            _liveSearchDevices.BringToFront();

            _wBoxChangableDevices.PanelContent.Controls.Add(_changeableDevicesHeadline);
            _changeableDevicesHeadline.Dock = DockStyle.Top;
            // The changeable drives headline shows its loading indicator permanently. The live
            // headline's indicator instead depends on whether any port is selected.
            _changeableDevicesHeadline.ShowLoading = true;

            _wBoxChangableDevices.PanelContent.Controls.Add(_changeableDevices);
            _changeableDevices.Dock = DockStyle.Top;
            _changeableDevices.BringToFront();

            _wBoxRecentlyUsedDevices.PanelContent.Controls.Add(_recentlyUsedHeadline);
            _recentlyUsedHeadline.Dock = DockStyle.Top;

            _wBoxRecentlyUsedDevices.PanelContent.Controls.Add(_recentlyUsedDevices);
            _recentlyUsedDevices.Dock = DockStyle.Top;
            _recentlyUsedDevices.BringToFront();

            _hvScrollPanelLeftSide.ScrollContent = _pnlLeftScrollContent;

            //Box 2: Device Info and connection button
            _hvScrollPanelRightSide.ScrollContent = _pnlRightScrollContent;
            _wBoxDeviceInfo.PanelContent.Controls.Add(_pnlDeviceInfo);
            _pnlDeviceInfo.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Gives the port combo its images: button states, box borders, scrollbar borders and the
        /// three checkbox states. It also sets fonts and colours for the items and for the OK and
        /// Cancel buttons. The default and mouse-over button states share the rollover image.
        /// </summary>
        private void InitCheckedCombo()
        {
            
            var normalImages = new Dictionary<HControlImageName, Image>
            {
                {
                    HControlImageName.ButtonDefaultImage,
                    Resources.comboRounded_rollover
                },
                {
                    HControlImageName.ButtonDisabledImage,
                    Resources.comboRounded_disabled
                },
                {
                    HControlImageName.ButtonNormalImage,
                    Resources.comboRounded_normal
                },
                {
                    HControlImageName.ButtonMouseOverImage,
                    Resources.comboRounded_rollover
                },

                //backgrounds
                {
                    HControlImageName.BoxBorderLeftImage,
                    Resources.Combo_LeftBorder
                },
                {
                    HControlImageName.BoxBorderCenterImage,
                    Resources.Combo_Center
                },
                {
                    HControlImageName.BoxBorderRightImage,
                    Resources.Combo_RightBorder
                },

                //for scrollbar
                {
                    HControlImageName.ScrollBarBoxBorderLeftImage,
                    Resources.Combo_Red_LeftBorder
                },
                {
                    HControlImageName.ScrollBarBoxBorderCenterImage,
                    Resources.Combo_Red_Center
                },
                {
                    HControlImageName.ScrollBarBoxBorderRightImage,
                    Resources.Combo_Red_RightBorder
                }
            };

            // Background, button and scrollbar images go in one dictionary, keyed by
            // HControlImageName.
            _liveSearchHeadline.CheckedComboPorts.SetBackGroundImages(normalImages);

            var checkboxImages = new Dictionary<HControlImageName, Image>
            {
                {
                    HControlImageName.CheckboxCheckedImage,
                    Resources.Checkbox_ok
                },
                {
                    HControlImageName.CheckboxUncheckedImage,
                    Resources.Checkbox
                },
                {
                    HControlImageName.CheckboxIndeterminateImage,
                    Resources.Checkbox_Indeterminate
                }
            };
            // Checked, unchecked and indeterminate checkbox images are passed as a separate map.
            _liveSearchHeadline.CheckedComboPorts.SetCheckboxImages(checkboxImages);

            _liveSearchHeadline.CheckedComboPorts.TextColor = EasySetTheme.DarkGrey;

            _liveSearchHeadline.CheckedComboPorts.Font = EasySetTheme.SegoeUiRegular10;
            _liveSearchHeadline.CheckedComboPorts.OkButton.Font = EasySetTheme.SegoeUiRegular8;
            _liveSearchHeadline.CheckedComboPorts.OkButton.ForeColor = EasySetTheme.White;
            _liveSearchHeadline.CheckedComboPorts.OkButton.BackColor = EasySetTheme.DarkGrey;
            _liveSearchHeadline.CheckedComboPorts.OkButton.ButtonColor = EasySetTheme.DarkGrey;
            _liveSearchHeadline.CheckedComboPorts.OkButton.HoverColor = EasySetTheme.Orange;
            _liveSearchHeadline.CheckedComboPorts.CancelButton.Font = EasySetTheme.SegoeUiRegular8;
            _liveSearchHeadline.CheckedComboPorts.CancelButton.ForeColor = EasySetTheme.White;
            _liveSearchHeadline.CheckedComboPorts.CancelButton.BackColor = EasySetTheme.DarkGrey;
            _liveSearchHeadline.CheckedComboPorts.CancelButton.ButtonColor = EasySetTheme.DarkGrey;
            _liveSearchHeadline.CheckedComboPorts.CancelButton.HoverColor = EasySetTheme.Orange;
            _liveSearchHeadline.CheckedComboPorts.ItemsFont = EasySetTheme.SegoeUiRegular10;
            _liveSearchHeadline.CheckedComboPorts.ItemsForeColor = EasySetTheme.White;
            _liveSearchHeadline.CheckedComboPorts.ItemsBackColor = EasySetTheme.DarkGrey;
        }

        /// <summary>
        /// Rebuilds the combo items from the searcher's available RS-232 ports. A port is checked
        /// if it was selected before, or on the very first call if it appears in the saved
        /// PortRestriction setting. Example: ports COM1 and COM3 are available and COM3 was
        /// checked. After a rebuild COM3 stays checked, COM1 stays unchecked, and a port that
        /// disappeared simply drops out of the list.
        /// </summary>
        private void UpdateCheckedCombo()
        {
            var comboItems = new List<ComboCheckboxItem>();
            if (_deviceSearcher != null)
            {
                // Without a searcher the item list stays empty, and the combo is cleared by
                // SetItems below.
                var curAvailablePortNames = _deviceSearcher.AvailableRs232Ports;

                //Save current checkbox states + new found ports
                var curSelectedPortNames = _liveSearchHeadline.CheckedComboPorts.SelectedItems.Select(item => item.Value.ToString()).ToList();

                foreach (string portName in curAvailablePortNames)
                {
                    // After the first build, the user's current choice wins over the saved
                    // setting, so a port newly found later starts unchecked.
                    if (_comboPortsIsInitialized)
                    {
                        comboItems.Add(new ComboCheckboxItem(portName, portName,
                            curSelectedPortNames.Contains(portName) ? CheckState.Checked : CheckState.Unchecked));
                    }
                    else
                    {
                        // A null setting leaves every port unchecked on the first build.
                        if (Settings.Default.PortRestriction != null)
                        {
                            comboItems.Add(new ComboCheckboxItem(portName, portName,
                                Settings.Default.PortRestriction.Contains(portName) ? CheckState.Checked : CheckState.Unchecked));

                        }
                        else
                            comboItems.Add(new ComboCheckboxItem(portName, portName, CheckState.Unchecked));
                    }
                }

            }

            // The handler is detached while the items are replaced, so any ValuesAccepted raised
            // during the replacement does not run UpdatePortRestriction. Pairing -= with += also
            // keeps repeated rebuilds from subscribing twice.
            _liveSearchHeadline.CheckedComboPorts.ValuesAccepted -= On_CheckedCombo_ValuesAccepted;
            _liveSearchHeadline.CheckedComboPorts.SetItems(comboItems);
            _liveSearchHeadline.CheckedComboPorts.ValuesAccepted += On_CheckedCombo_ValuesAccepted;

            // The width follows the preferred width because the summary text changes with the
            // selected ports.
            _liveSearchHeadline.CheckedComboPorts.Width = _liveSearchHeadline.CheckedComboPorts.PreferredWidth;
            _comboPortsIsInitialized = true;
        }

        /// <summary>
        /// Sends the selected combo ports to the searcher as the set of ports to search. The live
        /// headline shows its loading indicator only while at least one port is selected, so an
        /// empty selection hides it. This must run after UpdateCheckedCombo, because it reads the
        /// combo's selection.
        /// </summary>
        private void UpdatePortRestriction()
        {
            //Safe PortNames to restrict
            var portNames = _liveSearchHeadline.CheckedComboPorts.SelectedItems.Select(item => item.Value.ToString()).ToList();

            _deviceSearcher.RestrictRs232Ports(portNames);

            _liveSearchHeadline.ShowLoading = portNames.Count > 0;
        }

        /// <summary>
        /// Sets every visible text from the translation provider. It runs at construction and again
        /// after a language change. The headline captions share the found, device and
        /// searching-active entries.
        /// </summary>
        private void UpdateTranslations()
        {
            _devSearchCaption.Text = Translation.GetTranslation(TranslationEntryId.Geraetesuche);

            _liveSearchHeadline.Text = Translation.GetTranslation(TranslationEntryId.LiveSuche);
            _changeableDevicesHeadline.Text = Translation.GetTranslation(TranslationEntryId.AngeschlosseneMedicclicks);
            _recentlyUsedHeadline.Text = Translation.GetTranslation(TranslationEntryId.ZuletztVerwendeteMedicclicks);

            _liveSearchHeadline.FoundDevicesText = Translation.GetTranslation(TranslationEntryId.Gefunden);
            _liveSearchHeadline.FoundDeviceText = Translation.GetTranslation(TranslationEntryId.Medicclick);
            _liveSearchHeadline.SearchingActiveText = Translation.GetTranslation(TranslationEntryId.SucheAktiv);

            _changeableDevicesHeadline.FoundDevicesText = Translation.GetTranslation(TranslationEntryId.Gefunden);
            _changeableDevicesHeadline.FoundDeviceText = Translation.GetTranslation(TranslationEntryId.Medicclick);
            _changeableDevicesHeadline.SearchingActiveText = Translation.GetTranslation(TranslationEntryId.SucheAktiv);

            _recentlyUsedHeadline.FoundDevicesText = Translation.GetTranslation(TranslationEntryId.Gefunden);
            _recentlyUsedHeadline.FoundDeviceText = Translation.GetTranslation(TranslationEntryId.Medicclick);
            _recentlyUsedHeadline.SearchingActiveText = Translation.GetTranslation(TranslationEntryId.SucheAktiv);

            _pnlDeviceInfo.DeviceInfo = Translation.GetTranslation(TranslationEntryId.Geraeteinfo);
            _pnlDeviceInfo.DevNameText = Translation.GetTranslation(TranslationEntryId.Name);
            _pnlDeviceInfo.DevSerialText = Translation.GetTranslation(TranslationEntryId.SerialNumber);
            _pnlDeviceInfo.DevSversionText = Translation.GetTranslation(TranslationEntryId.SwVersion);
            _pnlDeviceInfo.DevRoomNumberText = Translation.GetTranslation(TranslationEntryId.Zimmernummer);
            _pnlDeviceInfo.DevBedNumberText = Translation.GetTranslation(TranslationEntryId.Bettennummer);
            _pnlDeviceInfo.PatDataHeadline = Translation.GetTranslation(TranslationEntryId.PatientendatenDaten);
            _pnlDeviceInfo.PatNameText = Translation.GetTranslation(TranslationEntryId.Name);
            _pnlDeviceInfo.PatIdText = Translation.GetTranslation(TranslationEntryId.PatientID);
            _pnlDeviceInfo.PatBdayText = Translation.GetTranslation(TranslationEntryId.Geburtsdatum);

            // The button text depends on whether the selected panel has an open session. Its width
            // is then re-measured, because the translated text length changes.
            SetLoadButtonText(GetSelectedDevPanel());
            _btnLoadDevice.Width = _btnLoadDevice.PreferredWidth;

            _liveSearchHeadline.CheckedComboPorts.AllSelectedText = Translation.GetTranslation(TranslationEntryId.ComboAlleAuswaehlen);
            _liveSearchHeadline.CheckedComboPorts.OkButton.Text = Translation.GetTranslation(TranslationEntryId.OK);
            _liveSearchHeadline.CheckedComboPorts.CancelButton.Text = Translation.GetTranslation(TranslationEntryId.Abbrechen);
            _liveSearchHeadline.CheckedComboPorts.NoPortSelectedText = Translation.GetTranslation(TranslationEntryId.ComboKeineAuswahl);
            _liveSearchHeadline.CheckedComboPorts.SeparatorChar = ',';

            // Forces a repaint so the new texts show at once.
            Refresh();

        }
        #endregion

        #region Public Methods and Events

        /// <summary>
        /// Raised with the chosen device model and the selected panel's patient model. Online
        /// controllers raise it only after their parameter initialisation succeeds.
        /// </summary>
        public event EventHandler<ParameterModelEventArgs> DeviceSelected;

        /// <summary>
        /// Starting needs both a request to continue and the view being visible. Any other
        /// combination, including continueSearching true while hidden, pauses both searchers.
        /// </summary>
        public void ContinueOrPauseSearching(bool continueSearching)
        {
            if (Visible && continueSearching)
            {
                _deviceSearcher.Start();
                _directoryDevSearcher.Start();
            }
            else
            {
                _deviceSearcher.Pause();
                _directoryDevSearcher.Pause();
            }
        }
        #endregion

        #region private Methods

        /// <summary>
        /// Creates one FoundDevicePanel per identity and docks it into devicePanel. Identities that
        /// are null or have an empty Source are skipped, and so are online identities whose
        /// communication is already closed. For supported devices it either waits for the TCP/IP
        /// connection checker or starts building the device model at once. If no device is shown in
        /// the info box yet, the panel for the first identity in the list is selected. Callers pass
        /// only identities that have no panel yet.
        /// </summary>
        private void AddNewFoundDevPanels(List<IDeviceIdentity> deviceIdentities, Panel devicePanel)
        {
            // Called from the searcher callbacks. Control creation and Controls.Add must run on
            // the UI thread, so the call re-enters itself there through Invoke and returns.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() =>
                {
                    AddNewFoundDevPanels(deviceIdentities, devicePanel);
                }));

                return;
            }

            foreach (var deviceIdentity in deviceIdentities)
            {
                if (deviceIdentity != null && !string.IsNullOrEmpty(deviceIdentity.Source))
                {
                    var onlineDeviceIdentity = deviceIdentity as IDeviceIdentityOnline;
                    var isTcpIpDevice = onlineDeviceIdentity != null;
                    // A closed online identity is skipped entirely; any other identity continues,
                    // even one that is not online.
                    var tcpIpDevIdOpen = isTcpIpDevice && !(onlineDeviceIdentity.Communication.Closed);

                    if (isTcpIpDevice && !tcpIpDevIdOpen)
                        continue;

                    var newFoundDevPanel = new FoundDevicePanel(deviceIdentity)
                    {
                        Dock = DockStyle.Top
                    };

                    newFoundDevPanel.MouseClick += On_FoundDevPanel_Clicked;
                    newFoundDevPanel.ContentChanged += On_FoundDevPanel_ContentChanged;

                    // Panels for unsupported devices are still listed but get no device or patient
                    // model. EnableLoadButton then keeps the button disabled for them.
                    if (newFoundDevPanel.DeviceSupport == DeviceSupport.TestMode ||
                        newFoundDevPanel.DeviceSupport == DeviceSupport.Yes)
                    {
                        //LiveSearchgeräte können erst wenn die Verbindung geprüft wurde zugeordnet werden
                        if (newFoundDevPanel.DeviceIdentity is IDeviceIdentityOnline onlineIdentity
                            && onlineIdentity.ConnectionType == ConnectionType.CommTcpIp
                            && onlineIdentity.Communication?.CommunicationEvents != null)
                            
                            {
                                // For TCP/IP devices no model is built here; one is created on
                                // demand when the load button is clicked. Detaching before
                                // attaching keeps a communication object that is reported again
                                // from collecting a second subscription.
                                onlineIdentity.Communication.CommunicationEvents.ConnectionCheckerOccupationChanged -= On_CommunicationEvents_ConnectionCheckerOccupationChanged;
                                onlineIdentity.Communication.CommunicationEvents.ConnectionCheckerOccupationChanged += On_CommunicationEvents_ConnectionCheckerOccupationChanged;
                            }
                        else
                        {
                            // Offline devices and non-TCP/IP online devices start building their
                            // model right away. Success and failure come back through the two
                            // handlers attached below.
                            newFoundDevPanel.CreateDeviceModel();
                            Log.Debug("Gerätemodell für das gefundene Gerät laden, wenn Testmodus oder Gerät unterstützt wird.");
                            newFoundDevPanel.DeviceModelInitialized += On_FoundDevPanel_ModelInitialized;
                            newFoundDevPanel.DeviceModelInitFailed += On_FoundDevPanel_ModelInitFailed; 
                        }

                        // The patient model is created for every supported device, whichever
                        // branch was taken above.
                        newFoundDevPanel.CreatePatientModel();
                    }

                    devicePanel.Controls.Add(newFoundDevPanel);
                    // Bringing each new panel to the front docks it last, so later devices appear
                    // below earlier ones. It also puts the panel first in the Controls order,
                    // which SelectAnotherDevicePanel and GetSelectedDevPanel walk through.
                    newFoundDevPanel.BringToFront();
                    devicePanel.Refresh();

                    //wenn das erste Gerät gefunden wird und es wurde noch kein anderes Gerät ausgewählt, soll das gefunden Gerät ausgewählt werden
                    if (deviceIdentities.IndexOf(deviceIdentity) == 0 && _pnlDeviceInfo.DeviceIdentity == null)
                    {
                        // Auto-selection applies only to index 0 of the list passed in, and only
                        // while the info box shows no device identity.
                        SelectDevicePanel(newFoundDevPanel);
                    }

                    // Re-marks the open session on every panel and re-evaluates the button for the
                    // current selection.
                    UpdateConnectionStatus();
                }
            }
        }

        /// <summary>
        /// Syncs one list panel with the identities just reported. Panels whose identity is still
        /// in the list stay and are struck from that list. All other panels are deleted, and
        /// whatever identities are left get new panels. Example: the panels show A and B and the
        /// report is B and C. A is removed, B is kept, and only C is passed on to
        /// AddNewFoundDevPanels. The passed list is modified in place.
        /// </summary>
        private void UpdateDevicePanelContent(List<IDeviceIdentity> deviceIdentities, Panel devicePanel)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() =>
                {
                    UpdateDevicePanelContent(deviceIdentities, devicePanel);
                }));

                return;
            }

            // An empty report clears the whole list in one step. The selection then moves to a
            // panel in another list, or the info box is cleared.
            if (deviceIdentities.Count > 0)
            {
                var devicePanelToRemove = new List<FoundDevicePanel>();
                foreach (FoundDevicePanel devPanel in devicePanel.Controls)
                {
                    if (deviceIdentities.Contains(devPanel.DeviceIdentity))
                    {
                        // Removing matched identities is what keeps existing panels from being
                        // duplicated when AddNewFoundDevPanels runs.
                        deviceIdentities.Remove(devPanel.DeviceIdentity);
                    }
                    else
                    {
                        devicePanelToRemove.Add(devPanel);
                    }
                }

                foreach (var devPanel in devicePanelToRemove)
                {
                    // Deletion happens after the loop, because removing controls while enumerating
                    // devicePanel.Controls would change the collection during iteration.
                    DeleteDevicePanelOf(devPanel);
                }
                AddNewFoundDevPanels(deviceIdentities, devicePanel);
            }
            else
            {
                devicePanel.Controls.Clear();
                SelectAnotherDevicePanel();
            }
        }

        /// <summary>
        /// Makes this panel the only selected one and shows its device and patient models in the
        /// info box. The raw identity is handed over only when there is no device model yet; with a
        /// model, the info box gets its data from the model. Afterwards the button state, heights
        /// and widths are refreshed.
        /// </summary>
        private void SelectDevicePanel(FoundDevicePanel selectedDevPanel)
        {
            SetDevPanelAsSelected(selectedDevPanel);
            _pnlDeviceInfo.ModelOfFoundDevice = selectedDevPanel.DeviceModel;
            _pnlDeviceInfo.PatientModelOfFoundDevice = selectedDevPanel.PatientModel;
            if (selectedDevPanel.DeviceModel == null)
            {
                _pnlDeviceInfo.DeviceIdentity = selectedDevPanel.DeviceIdentity;
            }
            EnableLoadButton(selectedDevPanel);
            UpdateScrollContentHeight();
            UpdateSplitterWidthLeftRight();
        }

        /// <summary>
        /// Keeps an existing selection if any panel in the three lists is still selected. Otherwise
        /// it selects the first panel found, checking the live, changeable and recently used lists
        /// in that order. If all three lists are empty, the info box is cleared and the load button
        /// disabled.
        /// </summary>
        private void SelectAnotherDevicePanel()
        {
            Log.Debug("Versuche das erste gefundene Gerätepanel von allen im GUI vorhadenen, zu selektieren.");
            var foundDevPanelCollection = new List<Panel> {_liveSearchDevices, _changeableDevices, _recentlyUsedDevices};

            foreach (var vPanel in foundDevPanelCollection)
            {
                foreach (FoundDevicePanel fDevPanel in vPanel.Controls)
                {
                    if (fDevPanel.IsSelected) return;
                }
            }
            // The inner loop returns on its first pass, so only the first panel in Controls order
            // of the first non-empty list is selected.
            foreach (var vPanel in foundDevPanelCollection)
            {
                foreach (FoundDevicePanel fDevPanel in vPanel.Controls)
                {
                    SelectDevicePanel(fDevPanel);
                    return;
                }
            }

            // Reached only when none of the three lists holds a panel.
            Log.Debug("Es konnte kein Gerätepanel selektiert werden. Geräteinformationspanel löschen und Ladebutton deaktivieren.");
            _pnlDeviceInfo.Clear();
            _btnLoadDevice.Enabled = false;
        }

        /// <summary>
        /// Sets IsSelected on every panel in the three lists, true only for the given one. Passing
        /// a panel that is not in any list deselects all of them.
        /// </summary>
        private void SetDevPanelAsSelected(FoundDevicePanel focusedDevPanel)
        {
            var allFoundPanels = new List<Panel>
            {
                _liveSearchDevices, _changeableDevices, _recentlyUsedDevices
            };

            foreach (var panel in allFoundPanels)
            {
                foreach (Control control in panel.Controls)
                {
                    if (control is FoundDevicePanel devPanel)
                    {
                        devPanel.IsSelected = devPanel == focusedDevPanel;
                    }
                }
            }
        }

        /// <summary>
        /// Marks as having an open session each panel whose identity equals the given session
        /// identity, and clears the mark on all others.
        /// </summary>
        private void SetDevPanelConnectionStatus(IDeviceIdentity selectedDeviceIdentity)
        {
            var allFoundPanels = new List<Panel>
            {
                _liveSearchDevices, _changeableDevices, _recentlyUsedDevices
            };

            foreach (var panel in allFoundPanels)
            {
                foreach (Control control in panel.Controls)
                {
                    if (control is FoundDevicePanel devPanel)
                    {
                        devPanel.IsDeviceSessionOpen = devPanel.DeviceIdentity.Equals(selectedDeviceIdentity);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the panel from whichever of the three lists holds it, then recomputes the
        /// layout. The panel keeps its IsSelected flag after removal. That is how a deleted
        /// selected panel is noticed and replaced by SelectAnotherDevicePanel.
        /// </summary>
        private void DeleteDevicePanelOf(FoundDevicePanel devicePanelToDelete)
        {
            var allFoundPanels = new List<Panel>
            {
                _liveSearchDevices, _changeableDevices, _recentlyUsedDevices
            };

            foreach (var panel in allFoundPanels)
            {
                if (panel.Controls.Contains(devicePanelToDelete))
                {
                    panel.Controls.Remove(devicePanelToDelete);

                    if (devicePanelToDelete.IsSelected)
                        SelectAnotherDevicePanel();
                }

            }
            UpdateScrollContentHeight();
            UpdateSplitterWidthLeftRight();
        }

        /// <summary>
        /// Asks the device over its communication to read its identity again and waits for the
        /// DeviceIdentityRead event. A reply counts only if it is a TCP/IP TLV identity with the
        /// same serial number and firmware version. On a match, the TLV data and identity data are
        /// copied into the given identity, which is refreshed and verified. There are up to two
        /// attempts, each followed by a 3000 ms sleep, so the calling thread (here the button
        /// click) blocks for 3 or 6 seconds. Returns false if there is no communication or no
        /// matching reply.
        /// </summary>
        private bool LoadAdditionalIdentityInfos(TlvDeviceIdentityOnline avahiOnlineDeviceIdentity)
        {
            bool identityReadSuccessfully = false;
            if (avahiOnlineDeviceIdentity.Communication?.CommunicationEvents != null)
            {
                // The handler sets a flag captured from this method; the method reads it after
                // each sleep.
                avahiOnlineDeviceIdentity.Communication.CommunicationEvents.DeviceIdentityRead += delegate (object s, DeviceIdentityEventArgs args)
                {
                    if (avahiOnlineDeviceIdentity.ConnectionType == ConnectionType.CommTcpIp
                        && args.DeviceIdentity is TlvDeviceIdentityOnline tcpIpDeviceIdentity
                        && tcpIpDeviceIdentity.SerialNumber == avahiOnlineDeviceIdentity.SerialNumber
                        && tcpIpDeviceIdentity.FirmwareVersion == avahiOnlineDeviceIdentity.FirmwareVersion)
                    {
                        avahiOnlineDeviceIdentity.TlvDataList = tcpIpDeviceIdentity.TlvDataList;
                        avahiOnlineDeviceIdentity.IdentityData = tcpIpDeviceIdentity.IdentityData;
                        avahiOnlineDeviceIdentity.RefreshIdentity();
                        DeviceIdentityDefinitions.VerifyDeviceIdentity(avahiOnlineDeviceIdentity);
                        identityReadSuccessfully = true;
                    }
                    else
                    {
                        Log.Error("Fehler beim nachträglichen Auslesen der OnlineDeviceIdenty. " + Environment.NewLine + "Falsche Geräteidentität vom Absender erhalten. ");
                    }
                };

                // First attempt. The reply is expected to arrive on another thread within the 3000
                // ms sleep.
                avahiOnlineDeviceIdentity.Communication.ReadDeviceIdentity();
                Thread.Sleep(3000);
                if (!identityReadSuccessfully) // second try
                {
                    avahiOnlineDeviceIdentity.Communication.ReadDeviceIdentity();
                    Thread.Sleep(3000);
                }

                if (!identityReadSuccessfully)
                {
                    Log.Error("Timeout-Fehler beim nachträglichen Auslesen der OnlineDeviceIdenty. " + Environment.NewLine + "Keine Geräteantwort erhalten. ");
                }
            }

            return identityReadSuccessfully;
        }

        /// <summary>
        /// Builds a device model from the online identity through DomainFactory. Any exception is
        /// logged and turned into a null result, which the caller reports as a failed load.
        /// </summary>
        private IDomainModel CreateTcpIpDeviceModel(IDeviceIdentityOnline onlineDeviceIdentity)
        {
            IDomainModel tcpIpDeviceModel = null;
            try
            {
                Log.Debug("Tcp/Ip-Gerätemodell wird erstellt.");
                tcpIpDeviceModel = DomainFactory.CreateDeviceModel(onlineDeviceIdentity, false);
            }
            catch (Exception err)
            {
                Log.Error("Fehler beim nachträglichen Erstellen des Tcp/Ip-Gerätemodells. " + err);
            }

            return tcpIpDeviceModel;
        }
        #endregion

        #region private Event Handling

        //Events
        private void On_Update_OfflineDeviceIdentities(object sender, DeviceIdentitiesArgs deviceIdentitiesArgs)
        {
            // Handles the directory searcher's report. Identities with connection type Drive go to
            // the changeable list and those with type File go to the recently used list; other
            // types are ignored. The headline counts are the identity counts, so they can include
            // identities that AddNewFoundDevPanels later skips.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() =>
                {
                    On_Update_OfflineDeviceIdentities(sender, deviceIdentitiesArgs);
                }));

                return;
            }

            //Wenn auf die Geräteliste zugegriffen wird und diese noch nicht initialisiert (nicht in die Form geladen), wurde erhält man ein NullpointerException, deshalb Abfrage auf null und return
            if (_changeableDevices == null || _recentlyUsedDevices == null) return;

            // Each filtered list is a fresh copy, so UpdateDevicePanelContent can strike entries
            // from it without touching the event arguments.
            var identitiesFromChangeableDrives = deviceIdentitiesArgs.DeviceIdentities
                .Where(aIdentity => aIdentity.ConnectionType == ConnectionType.Drive).ToList();
            var identitiesFromHardDrives = deviceIdentitiesArgs.DeviceIdentities
                .Where(aIdentity => aIdentity.ConnectionType == ConnectionType.File).ToList();

            // After the Invoke at the top, this code already runs on the UI thread, so each
            // headline is set directly.
            if (_changeableDevicesHeadline.InvokeRequired)
            {
                _changeableDevicesHeadline.Invoke((MethodInvoker) (() =>
                {
                    _changeableDevicesHeadline.CntOfFoundDevices = identitiesFromChangeableDrives.Count;
                }));
            }
            else
            {
                _changeableDevicesHeadline.CntOfFoundDevices = identitiesFromChangeableDrives.Count;
            }
            if (_recentlyUsedHeadline.InvokeRequired)
            {
                _recentlyUsedHeadline.Invoke((MethodInvoker)(() =>
                {
                    _recentlyUsedHeadline.CntOfFoundDevices = identitiesFromHardDrives.Count;
                }));
            }
            else
            {
                _recentlyUsedHeadline.CntOfFoundDevices = identitiesFromHardDrives.Count;
            }
            // Each list is synced on its own, so a device moving between Drive and File ends up in
            // the matching list only.
            UpdateDevicePanelContent(identitiesFromChangeableDrives, _changeableDevices);
            UpdateDevicePanelContent(identitiesFromHardDrives, _recentlyUsedDevices);

            UpdateScrollContentHeight();
            UpdateSplitterWidthLeftRight();
        }
        /// <summary>
        /// A resize of the left scroll panel changes only its viewport, so only the content height
        /// is recomputed.
        /// </summary>
        private void On_hvScrollPanelLeftSide_Resize(object sender, EventArgs e)
        {
            UpdateScrollContentHeight();
        }

        /// <summary>
        /// Handles the live searcher's report, which lists every identity the searcher currently
        /// holds. The list syncs to it through UpdateDevicePanelContent. The headline count is
        /// taken from the panels left afterwards, so skipped identities are not counted.
        /// </summary>
        private void On_Update_OnlineDeviceIdentities(object sender, DeviceIdentitiesArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => { On_Update_OnlineDeviceIdentities(sender, e); }));

                return;
            }

            //Wenn auf die Geräteliste zugegriffen wird und diese noch nicht initialisiert (nicht in die Form geladen), wurde erhält man ein NullpointerException, deshalb Abfrage auf null und return
            if (_liveSearchDevices == null) return;

            // The reported identities are copied into a new list, because UpdateDevicePanelContent
            // removes entries from the list it is given.
            var deviceIdentities = new List<IDeviceIdentity>();

            Log.Debug($"Erweitere Liste der Onlinegeräte um:  {e.DeviceIdentities.Count()} neu hinzugekommene Geräte.");

            deviceIdentities.AddRange(e.DeviceIdentities);

            UpdateDevicePanelContent(deviceIdentities, _liveSearchDevices);

            _liveSearchHeadline.CntOfFoundDevices = _liveSearchDevices.Controls.Count;
            UpdateScrollContentHeight();
            UpdateSplitterWidthLeftRight();
        }

        /// <summary>
        /// A panel's model has finished building. The info box and button are updated only if that
        /// panel is still selected; for any other panel, SelectDevicePanel picks up its model
        /// later. The button is enabled only for supported or test-mode devices.
        /// </summary>
        private void On_FoundDevPanel_ModelInitialized(object sender, ParameterChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { On_FoundDevPanel_ModelInitialized(sender, e); }));

                return;
            }
            if (!(sender is FoundDevicePanel devPanel) || !devPanel.IsSelected) return;

            _pnlDeviceInfo.ModelOfFoundDevice = devPanel.DeviceModel;
            _btnLoadDevice.Enabled = (devPanel.DeviceSupport == DeviceSupport.TestMode || devPanel.DeviceSupport == DeviceSupport.Yes);
        }

        /// <summary>
        /// The button is disabled before the panel is deleted. Deleting a selected panel then
        /// selects another one, which sets the button again. A panel already taken from the list
        /// is left alone.
        /// </summary>
        private void On_FoundDevPanel_ModelInitFailed(object sender, InitialisationFailedEventArgs e)
        {
            // Runs on the UI thread, because it changes controls and shows a message box.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { On_FoundDevPanel_ModelInitFailed(sender, e); }));

                return;
            }
            // A panel with no parent has already been removed from its list, for example by a
            // newer search report, so nothing is done for it.
            if (!(sender is FoundDevicePanel devPanel) || devPanel.Parent == null) return;

            if (devPanel.IsSelected)
                _btnLoadDevice.Enabled = false;

            DeleteDevicePanelOf(devPanel);
            MessageBox.Show("Fehler: Das Gerätemodell des Gerätes " + devPanel.DeviceIdentity.Id +
                            " konnte nicht korrekt initialisiert werden.");
        }

        /// <summary>
        /// Clicking the panel that is already selected does nothing, so the info box is not
        /// reloaded.
        /// </summary>
        private void On_FoundDevPanel_Clicked(object sender, MouseEventArgs e)
        {
            if (!(sender is FoundDevicePanel selectedFoundDevPanel)) return;

            if (!selectedFoundDevPanel.IsSelected)
            {
                SelectDevicePanel(selectedFoundDevPanel);
            }
        }

        /// <summary>
        /// The port list changed. This overload of Invoke passes sender and args to a typed
        /// delegate of the same handler.
        /// </summary>
        private void On_deviceSearcher_AvailableRs232PortsChanged(object sender, Rs232PortsEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<Rs232PortsEventArgs>(On_deviceSearcher_AvailableRs232PortsChanged), sender, e);

                return;
            }
            // The combo must be rebuilt first, because UpdatePortRestriction reads its new
            // selection.
            UpdateCheckedCombo();
            UpdatePortRestriction();
            UpdateScrollContentHeight();
            UpdateSplitterWidthLeftRight();
        }

        /// <summary>
        /// The user confirmed the combo, so the selection becomes the searcher's port restriction
        /// and the layout is recomputed for the resized combo.
        /// </summary>
        private void On_CheckedCombo_ValuesAccepted(object sender, EventArgs e)
        {
            UpdatePortRestriction();
            UpdateScrollContentHeight();
            UpdateSplitterWidthLeftRight();
        }

        /// <summary>
        /// A language change re-translates all texts and re-measures the layout. A change of
        /// recently used files passes the workspaces to the directory searcher again.
        /// </summary>
        private void On_Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
                UpdateScrollContentHeight();
                UpdateSplitterWidthLeftRight();
            }

            if (e.PropertyName == EasySetSettings.RecentlyUsedFiles.ToString())
            {
                SetWorkspacesToSearchFor();
            }
        }

        /// <summary>
        /// Resolves the model to open and raises DeviceSelected. A TCP/IP TLV device that is not
        /// occupied and has no model yet first has its identity re-read, and its model is built
        /// now. Every other case uses the model already shown in the info box. A null result shows
        /// an error and moves the selection. An online ModelController whose parameters are not
        /// initialised reads them first, and DeviceSelected is raised only when that succeeds.
        /// </summary>
        private void On_btnLoadDevice_MouseClick(object sender, MouseEventArgs e)
        {
            // Disabled at once, so further clicks have no effect while this load runs. It is
            // enabled again through EnableLoadButton or the model-initialised handler.
            _btnLoadDevice.Enabled = false;
            IDomainModel selectedDeviceModel = null;

            // If the identity re-read fails, the else branch takes ModelOfFoundDevice, which is
            // still null in this case. The null check below then shows the error.
            if (_pnlDeviceInfo.ModelOfFoundDevice == null
                && _pnlDeviceInfo.DeviceIdentity is TlvDeviceIdentityOnline avahiOnlineDeviceIdentity
                && avahiOnlineDeviceIdentity.ConnectionType == ConnectionType.CommTcpIp
                && !avahiOnlineDeviceIdentity.IsConnectionOccupied
                && LoadAdditionalIdentityInfos(avahiOnlineDeviceIdentity))
            {
                selectedDeviceModel = CreateTcpIpDeviceModel(avahiOnlineDeviceIdentity);
            }
            else
            {
                selectedDeviceModel = _pnlDeviceInfo.ModelOfFoundDevice;
            }

            // Covers a failed TCP/IP model creation and a selected panel whose model never
            // arrived.
            if (selectedDeviceModel == null)
            {
                MessageView.Show(
                    Translation.GetTranslation(TranslationEntryId.DevModelUeberLeitungssuchePatientendatenFehlgeschlagen) + " " + Translation.GetTranslation(TranslationEntryId.TextErneutUeberLeitungssucheVersuchen),
                    MessageView.Kind.Error);
                SelectAnotherDevicePanel();
                return;
            }
            // If no panel is selected, the null-conditional comparisons yield false and
            // DeviceSelected is raised immediately in the else branch.
            if (selectedDeviceModel is ModelController mController &&
                GetSelectedDevPanel()?.IsOfflineDevice == false &&
                GetSelectedDevPanel()?.IsOnlineModelParametersInitialized == false)
            {
                // The patient model is read from the info box when initialisation succeeds, not at
                // click time.
                mController.InitialisationSuccessful += delegate {
                    DeviceSelected?.Invoke(this, new ParameterModelEventArgs(selectedDeviceModel, _pnlDeviceInfo.PatientModelOfFoundDevice));
                };
                // On failure the same error as above is shown and SelectAnotherDevicePanel runs.
                mController.InitialisationFailed += delegate
                {
                    MessageView.Show(
                        Translation.GetTranslation(TranslationEntryId.DevModelUeberLeitungssuchePatientendatenFehlgeschlagen) + " " +
                        Translation.GetTranslation(TranslationEntryId.TextErneutUeberLeitungssucheVersuchen), MessageView.Kind.Error);
                    SelectAnotherDevicePanel();
                };
                // Lese Parameterwerte für Initialisierung aus je nach Gerätesuche
                ((ModelController)selectedDeviceModel).ReadParameterForInit();
            }
            else
            {
                // Offline devices, and online ones whose parameters are already initialised, are
                // handed over at once.
                DeviceSelected?.Invoke(this, new ParameterModelEventArgs(selectedDeviceModel, _pnlDeviceInfo.PatientModelOfFoundDevice));
            }
        }

        /// <summary>
        /// The whole view resized, so heights, minimum widths and the splitter are recomputed.
        /// </summary>
        private void On_DeviceSearch_Resize(object sender, EventArgs e)
        {
            UpdateScrollContentHeight();
            UpdateSplitterWidthLeftRight();

        }

        /// <summary>
        /// The splitter is redrawn only when the view becomes visible, because
        /// RedrawSplitterControl ignores hidden views. Hiding the view pauses both searchers, and
        /// showing it starts them again.
        /// </summary>
        private void On_DeviceSearch_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                RedrawSplitterControl();
            }
            ContinueOrPauseSearching(Visible);
        }

        /// <summary>
        /// A panel's content changed, which may change its minimum width, so the minimum widths and
        /// splitter are recomputed.
        /// </summary>
        private void On_FoundDevPanel_ContentChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { On_FoundDevPanel_ContentChanged(sender, e); }));

                return;
            }
            UpdateSplitterWidthLeftRight();
        }
        /// <summary>
        /// The connection checker's occupation feeds IsConnectionOccupied, which EnableLoadButton
        /// tests for TCP/IP devices. The button is therefore re-evaluated for whichever panel is
        /// selected when the event fires.
        /// </summary>
        private void On_CommunicationEvents_ConnectionCheckerOccupationChanged(object sender, EventArgs<bool> e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { EnableLoadButton(GetSelectedDevPanel()); }));

                return;
            }
            EnableLoadButton(GetSelectedDevPanel());
        }
        #endregion

        #region Panel size calculation

        /// <summary>
        /// Sizes each list panel to the sum of its children's minimum heights. Each white box is
        /// set to headline height plus list height plus its bottom padding, and the left scroll
        /// height is the sum of the three boxes and the two spacer panels. Example: two panels with
        /// minimum height 40 give a list height of 80. With a 30 px headline and the designer's
        /// bottom padding of 1, the box is 111 px.
        /// </summary>
        private void UpdateScrollContentHeight()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)UpdateScrollContentHeight);

                return;
            }
            _liveSearchDevices.Height = GetNewDevPanelHeight(_liveSearchDevices);
            _wBoxLiveSearch.Height = _liveSearchHeadline.Height + _liveSearchDevices.Height + _wBoxLiveSearch.Padding.Bottom;


            _changeableDevices.Height = GetNewDevPanelHeight(_changeableDevices);
            _wBoxChangableDevices.Height = _changeableDevicesHeadline.Height + _changeableDevices.Height + _wBoxChangableDevices.Padding.Bottom;


            _recentlyUsedDevices.Height = GetNewDevPanelHeight(_recentlyUsedDevices);
            _wBoxRecentlyUsedDevices.Height = _recentlyUsedHeadline.Height + _recentlyUsedDevices.Height + _wBoxRecentlyUsedDevices.Padding.Bottom;

            // The right side's height does not depend on the lists: the info panel's minimum
            // height, the box padding, and the button panel below it.
            _wBoxDeviceInfo.Height = _pnlDeviceInfo.MinimumSize.Height + _wBoxDeviceInfo.Padding.Bottom;
            _hvScrollPanelRightSide.ScrollContentHeight = _pnlDeviceInfo.MinimumSize.Height + _wBoxDeviceInfo.Padding.Bottom + _devSearchButtonPanel.Height;

            // Runs on the UI thread after the Invoke at the top, so the direct branch is the one
            // taken.
            if (_hvScrollPanelLeftSide.InvokeRequired)
            {
                _hvScrollPanelLeftSide.Invoke((MethodInvoker) (() =>
                {
                    _hvScrollPanelLeftSide.ScrollContentHeight = _wBoxLiveSearch.Height + _wBoxChangableDevices.Height
                                                                 + _wBoxRecentlyUsedDevices.Height
                                                                 + _pnlPlaceHolder1.Height + _pnlPlaceHolder2.Height;
                }));
            }
            else
            {
                _hvScrollPanelLeftSide.ScrollContentHeight = _wBoxLiveSearch.Height + _wBoxChangableDevices.Height
                                                             + _wBoxRecentlyUsedDevices.Height
                                                             + _pnlPlaceHolder1.Height + _pnlPlaceHolder2.Height;
            }
        }

        /// <summary>
        /// Sets the left scroll panel's minimum width to the widest of the three lists and three
        /// headlines. The right side's minimum width is the larger of the info panel's minimum
        /// width and the load button's preferred width. The splitter then drops its cached minimum
        /// sizes and is redrawn. Example: list widths 0, 220 and 0 with headline widths 180, 150
        /// and 150 give a left minimum of 220.
        /// </summary>
        private void UpdateSplitterWidthLeftRight()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) UpdateSplitterWidthLeftRight);

                return;
            }

            var widthPanelCollection = new List<int>
            {
                GetNewDevPanelMinWidth(_liveSearchDevices),
                GetNewDevPanelMinWidth(_changeableDevices),
                GetNewDevPanelMinWidth(_recentlyUsedDevices),
                _liveSearchHeadline.MinimumSize.Width,
                _changeableDevicesHeadline.MinimumSize.Width,
                _recentlyUsedHeadline.MinimumSize.Width
            };
            var maxWidth = 0;
            foreach (var width in widthPanelCollection)
            {
                if (maxWidth < width)
                    maxWidth = width;
            }

            _hvScrollPanelLeftSide.MinimumSize = new Size(maxWidth, 0);

            // The button width is counted too, because a long translated caption can be wider than
            // the info panel.
            _hvScrollPanelRightSide.MinimumSize = _pnlDeviceInfo.MinimumSize.Width < _btnLoadDevice.PreferredWidth ? new Size(_btnLoadDevice.PreferredWidth, 0) : new Size(_pnlDeviceInfo.MinimumSize.Width, 0);

            // Without the reset, the splitter would keep limits computed from the previous minimum
            // sizes.
            _devSearchSplitter.ResetMinSizes();
            RedrawSplitterControl();
        }

        /// <summary>
        /// Returns the sum of the children's minimum heights, and 0 for an empty list.
        /// </summary>
        private static int GetNewDevPanelHeight(Panel devPanelCollection)
        {
            var newVerticalDim = 0;
            foreach (FoundDevicePanel devPanel in devPanelCollection.Controls)
            {
                newVerticalDim += devPanel.MinimumSize.Height;
            }

            return newVerticalDim;
        }

        /// <summary>
        /// Returns the largest minimum width among the children, and 0 for an empty list, so an
        /// empty list never widens the left side.
        /// </summary>
        private static int GetNewDevPanelMinWidth(Panel devPanelCollection)
        {
            //Je nach breitesten Panel der Devicesearch im linken Bereich soll die Scrollbar auch verschoben werden
            var newWidthMin = 0;
            foreach (FoundDevicePanel devPanel in devPanelCollection.Controls)
            {
                if (newWidthMin < devPanel.MinimumSize.Width)
                    newWidthMin = devPanel.MinimumSize.Width;
            }

            return newWidthMin;
        }

        /// <summary>
        /// Fits the splitter to the content panel minus its padding. With the designer's 1001 x 519
        /// size and 15/10/15/10 padding, it is placed at (15, 10) with size 971 x 499. Nothing
        /// happens while the view is hidden.
        /// </summary>
        private void RedrawSplitterControl()
        {
            if (Visible)
            {
                _devSearchSplitter.Redraw(new Point(_pnlDevSearchContent.Padding.Left, _pnlDevSearchContent.Padding.Top),
                    new Size(_pnlDevSearchContent.Width - _pnlDevSearchContent.Padding.Horizontal,
                        _pnlDevSearchContent.Height - _pnlDevSearchContent.Padding.Vertical));
            }
        }
        #endregion
        /// <summary>
        /// With no selected panel the button is disabled. Otherwise it is enabled only for a
        /// supported or test-mode device that is offline, or has initialised online parameters, or
        /// is a TCP/IP online device whose connection is not occupied. Example: a supported TCP/IP
        /// device that the checker currently occupies stays disabled until the occupation event
        /// fires again.
        /// </summary>
        private void EnableLoadButton(FoundDevicePanel selectedDevPanel)
        {
            if (selectedDevPanel == null)
                _btnLoadDevice.Enabled = false;
            else
            {
                _btnLoadDevice.Enabled = (selectedDevPanel.IsOfflineDevice || selectedDevPanel.IsOnlineModelParametersInitialized ||
                                       ((selectedDevPanel.DeviceIdentity.ConnectionType == ConnectionType.CommTcpIp) 
                                        && (selectedDevPanel.DeviceIdentity is IDeviceIdentityOnline onlineIdentity && !onlineIdentity.IsConnectionOccupied))) &&
                    (selectedDevPanel.DeviceSupport == DeviceSupport.TestMode || selectedDevPanel.DeviceSupport == DeviceSupport.Yes);
            }

            // The text is updated even when the button is disabled, so it already matches the
            // session state when it becomes enabled.
            SetLoadButtonText(selectedDevPanel);
        }

        /// <summary>
        /// A selected panel with an open session shows the AnzeigenGeratemenu entry. No selection,
        /// or any other panel, shows VerbindungHerstellen.
        /// </summary>
        private void SetLoadButtonText(FoundDevicePanel selectedDevPanel)
        {
            if (selectedDevPanel != null && selectedDevPanel.IsDeviceSessionOpen)
            {
                _btnLoadDevice.Text = Translation.GetTranslation(TranslationEntryId.AnzeigenGeratemenu);
            }
            else
            {
                _btnLoadDevice.Text = Translation.GetTranslation(TranslationEntryId.VerbindungHerstellen);
            }
        }
        /// <summary>
        /// Walks the live, changeable and recently used lists in that order and returns the first
        /// selected FoundDevicePanel, or null if none is selected.
        /// </summary>
        private FoundDevicePanel GetSelectedDevPanel()
        {
            return new List<Panel>() { _liveSearchDevices, _changeableDevices, _recentlyUsedDevices }
                .SelectMany(foundDevicesPanel => foundDevicesPanel.Controls.Cast<Control>(),
                    (foundDevicesPanel, cntrl) => cntrl as FoundDevicePanel).FirstOrDefault(devPanel => devPanel != null && devPanel.IsSelected);
        }

        /// <summary>
        /// A null RecentlyUsedFiles setting adds nothing. Otherwise the list is reversed before the
        /// workspaces are handed to the directory searcher.
        /// </summary>
        private void SetWorkspacesToSearchFor()
        {
            if (Settings.Default.RecentlyUsedFiles != null)
            {
                var workspaceList = Settings.Default.RecentlyUsedFiles.Cast<string>().ToList();
                workspaceList.Reverse();
                _directoryDevSearcher.AddWorkspaces(workspaceList);
            }
        }

        /// <summary>
        /// Called whenever the session identity changes or a panel is added. It marks the
        /// open-session panel, recomputes widths, and re-evaluates the button and its text.
        /// </summary>
        private void UpdateConnectionStatus()
        {
            SetDevPanelConnectionStatus(_deviceIdentityOfCurSession);
            UpdateSplitterWidthLeftRight();
            EnableLoadButton(GetSelectedDevPanel());
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the designer controls and nests them. Layout is suspended on all containers
        /// while properties are set and resumed at the end without an immediate layout pass. The
        /// button click, view visibility, view resize and left scroll resize handlers are wired
        /// here rather than in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            _pnlDevSearchContent = new Panel();
            _pnlRightScrollContent = new Panel();
            _devSearchButtonPanel = new Panel();
            _btnLoadDevice = new QuatenoButton();
            _wBoxDeviceInfo = new White3DBox();
            _pnlDeviceInfo = new FoundDeviceInfo();
            _pnlLeftScrollContent = new Panel();
            _wBoxRecentlyUsedDevices = new White3DBox();
            _pnlPlaceHolder2 = new Panel();
            _wBoxChangableDevices = new White3DBox();
            _pnlPlaceHolder1 = new Panel();
            _wBoxLiveSearch = new White3DBox();
            _hvScrollPanelRightSide = new HScrollPanel();
            _devSearchSplitter = new VerticalSplitter();
            _hvScrollPanelLeftSide = new HScrollPanel();
            _devSearchCaption = new StartMnDialogCaption();
            _pnlDevSearchContent.SuspendLayout();
            _pnlRightScrollContent.SuspendLayout();
            _devSearchButtonPanel.SuspendLayout();
            _wBoxDeviceInfo.SuspendLayout();
            _pnlLeftScrollContent.SuspendLayout();
            _wBoxRecentlyUsedDevices.SuspendLayout();
            _wBoxChangableDevices.SuspendLayout();
            _wBoxLiveSearch.SuspendLayout();
            SuspendLayout();
            // 
            // _pnlDevSearchContent
            // 
            _pnlDevSearchContent.BackColor = Color.FromArgb(242, 242, 242);
            _pnlDevSearchContent.Controls.Add(_pnlRightScrollContent);
            _pnlDevSearchContent.Controls.Add(_pnlDeviceInfo);
            _pnlDevSearchContent.Controls.Add(_pnlLeftScrollContent);
            _pnlDevSearchContent.Controls.Add(_hvScrollPanelRightSide);
            _pnlDevSearchContent.Controls.Add(_devSearchSplitter);
            _pnlDevSearchContent.Controls.Add(_hvScrollPanelLeftSide);
            _pnlDevSearchContent.Dock = DockStyle.Fill;
            _pnlDevSearchContent.Location = new Point(0, 70);
            _pnlDevSearchContent.Margin = new Padding(0);
            _pnlDevSearchContent.Name = "_pnlDevSearchContent";
            _pnlDevSearchContent.Padding = new Padding(15, 10, 15, 10);
            _pnlDevSearchContent.Size = new Size(1001, 519);
            _pnlDevSearchContent.TabIndex = 3;
            // 
            // _pnlRightScrollContent
            // 
            _pnlRightScrollContent.Controls.Add(_devSearchButtonPanel);
            _pnlRightScrollContent.Controls.Add(_wBoxDeviceInfo);
            _pnlRightScrollContent.Location = new Point(301, 270);
            _pnlRightScrollContent.Name = "_pnlRightScrollContent";
            _pnlRightScrollContent.Size = new Size(200, 141);
            _pnlRightScrollContent.TabIndex = 10;
            // 
            // _devSearchButtonPanel
            // 
            _devSearchButtonPanel.BackColor = Color.FromArgb(242, 242, 242);
            _devSearchButtonPanel.Controls.Add(_btnLoadDevice);
            _devSearchButtonPanel.Dock = DockStyle.Top;
            _devSearchButtonPanel.Location = new Point(0, 64);
            _devSearchButtonPanel.Margin = new Padding(0);
            _devSearchButtonPanel.Name = "_devSearchButtonPanel";
            _devSearchButtonPanel.Padding = new Padding(0, 15, 0, 0);
            _devSearchButtonPanel.Size = new Size(200, 45);
            _devSearchButtonPanel.TabIndex = 9;
            // 
            // _btnLoadDevice
            // 
            _btnLoadDevice.BackColor = Color.Transparent;
            _btnLoadDevice.BorderOffset = 10;
            _btnLoadDevice.ButtonColor = Color.FromArgb(44, 44, 44);
            _btnLoadDevice.DisabledTextColor = Color.FromArgb(193, 193, 193);
            _btnLoadDevice.Dock = DockStyle.Right;
            _btnLoadDevice.Enabled = false;
            _btnLoadDevice.ForeColor = Color.FromArgb(46, 46, 46);
            _btnLoadDevice.HoverColor = Color.FromArgb(233, 93, 15);
            _btnLoadDevice.Location = new Point(73, 15);
            _btnLoadDevice.Margin = new Padding(0);
            _btnLoadDevice.Name = "_btnLoadDevice";
            _btnLoadDevice.Size = new Size(127, 30);
            _btnLoadDevice.TabIndex = 0;
            _btnLoadDevice.WithShadow = true;
            _btnLoadDevice.MouseClick += On_btnLoadDevice_MouseClick;
            // 
            // _wBoxDeviceInfo
            // 
            _wBoxDeviceInfo.BackColor = Color.White;
            _wBoxDeviceInfo.Dock = DockStyle.Top;
            _wBoxDeviceInfo.Location = new Point(0, 0);
            _wBoxDeviceInfo.Name = "_wBoxDeviceInfo";
            _wBoxDeviceInfo.Padding = new Padding(0, 0, 1, 1);
            _wBoxDeviceInfo.PanelContent.Dock = DockStyle.Fill;
            _wBoxDeviceInfo.PanelContent.Location = new Point(0, 0);
            _wBoxDeviceInfo.PanelContent.Name = "PanelContent";
            _wBoxDeviceInfo.PanelContent.Size = new Size(199, 63);
            _wBoxDeviceInfo.PanelContent.TabIndex = 0;
            _wBoxDeviceInfo.Size = new Size(200, 64);
            _wBoxDeviceInfo.TabIndex = 7;
            _wBoxDeviceInfo.WhiteBoxPreferredSize = new Size(0, 0);
            // 
            // _pnlDeviceInfo
            // 
            _pnlDeviceInfo.DeviceIdentity = null;
            _pnlDeviceInfo.DeviceInfoColor = Color.FromArgb(44, 44, 44);
            _pnlDeviceInfo.DeviceInfoFont = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _pnlDeviceInfo.DeviceSignifierInfoFont = new Font("Segoe UI Semibold", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _pnlDeviceInfo.HeadlineColor = Color.FromArgb(255, 255, 255);
            _pnlDeviceInfo.HeadlineFont = new Font("Segoe UI Semibold", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _pnlDeviceInfo.Location = new Point(327, 135);
            _pnlDeviceInfo.ModelOfFoundDevice = null;
            _pnlDeviceInfo.Name = "_pnlDeviceInfo";
            _pnlDeviceInfo.PatientModelOfFoundDevice = null;
            _pnlDeviceInfo.Size = new Size(174, 125);
            _pnlDeviceInfo.TabIndex = 8;
            // 
            // _pnlLeftScrollContent
            // 
            _pnlLeftScrollContent.BackColor = Color.FromArgb(242, 242, 242);
            _pnlLeftScrollContent.Controls.Add(_wBoxRecentlyUsedDevices);
            _pnlLeftScrollContent.Controls.Add(_pnlPlaceHolder2);
            _pnlLeftScrollContent.Controls.Add(_wBoxChangableDevices);
            _pnlLeftScrollContent.Controls.Add(_pnlPlaceHolder1);
            _pnlLeftScrollContent.Controls.Add(_wBoxLiveSearch);
            _pnlLeftScrollContent.Location = new Point(19, 270);
            _pnlLeftScrollContent.Name = "_pnlLeftScrollContent";
            _pnlLeftScrollContent.Size = new Size(262, 226);
            _pnlLeftScrollContent.TabIndex = 6;
            // 
            // _wBoxRecentlyUsedDevices
            // 
            _wBoxRecentlyUsedDevices.BackColor = Color.White;
            _wBoxRecentlyUsedDevices.Dock = DockStyle.Top;
            _wBoxRecentlyUsedDevices.Location = new Point(0, 129);
            _wBoxRecentlyUsedDevices.Name = "_wBoxRecentlyUsedDevices";
            _wBoxRecentlyUsedDevices.Padding = new Padding(0, 0, 1, 1);
            _wBoxRecentlyUsedDevices.PanelContent.Dock = DockStyle.Fill;
            _wBoxRecentlyUsedDevices.PanelContent.Location = new Point(0, 0);
            _wBoxRecentlyUsedDevices.PanelContent.Name = "PanelContent";
            _wBoxRecentlyUsedDevices.PanelContent.Size = new Size(261, 64);
            _wBoxRecentlyUsedDevices.PanelContent.TabIndex = 0;
            _wBoxRecentlyUsedDevices.Size = new Size(262, 65);
            _wBoxRecentlyUsedDevices.TabIndex = 5;
            _wBoxRecentlyUsedDevices.WhiteBoxPreferredSize = new Size(0, 0);
            // 
            // _pnlPlaceHolder2
            // 
            _pnlPlaceHolder2.BackColor = Color.FromArgb(242, 242, 242);
            _pnlPlaceHolder2.Dock = DockStyle.Top;
            _pnlPlaceHolder2.Location = new Point(0, 124);
            _pnlPlaceHolder2.Name = "_pnlPlaceHolder2";
            _pnlPlaceHolder2.Size = new Size(262, 5);
            _pnlPlaceHolder2.TabIndex = 6;
            // 
            // _wBoxChangableDevices
            // 
            _wBoxChangableDevices.BackColor = Color.White;
            _wBoxChangableDevices.Dock = DockStyle.Top;
            _wBoxChangableDevices.Location = new Point(0, 63);
            _wBoxChangableDevices.Name = "_wBoxChangableDevices";
            _wBoxChangableDevices.Padding = new Padding(0, 0, 1, 1);
            _wBoxChangableDevices.PanelContent.Dock = DockStyle.Fill;
            _wBoxChangableDevices.PanelContent.Location = new Point(0, 0);
            _wBoxChangableDevices.PanelContent.Name = "PanelContent";
            _wBoxChangableDevices.PanelContent.Size = new Size(261, 60);
            _wBoxChangableDevices.PanelContent.TabIndex = 0;
            _wBoxChangableDevices.Size = new Size(262, 61);
            _wBoxChangableDevices.TabIndex = 4;
            _wBoxChangableDevices.WhiteBoxPreferredSize = new Size(0, 0);
            // 
            // _pnlPlaceHolder1
            // 
            _pnlPlaceHolder1.BackColor = Color.FromArgb(242, 242, 242);
            _pnlPlaceHolder1.Dock = DockStyle.Top;
            _pnlPlaceHolder1.Location = new Point(0, 58);
            _pnlPlaceHolder1.Name = "_pnlPlaceHolder1";
            _pnlPlaceHolder1.Size = new Size(262, 5);
            _pnlPlaceHolder1.TabIndex = 5;
            // 
            // _wBoxLiveSearch
            // 
            _wBoxLiveSearch.BackColor = Color.White;
            _wBoxLiveSearch.Dock = DockStyle.Top;
            _wBoxLiveSearch.Location = new Point(0, 0);
            _wBoxLiveSearch.Name = "_wBoxLiveSearch";
            _wBoxLiveSearch.Padding = new Padding(0, 0, 1, 1);
            _wBoxLiveSearch.PanelContent.Dock = DockStyle.Fill;
            _wBoxLiveSearch.PanelContent.Location = new Point(0, 0);
            _wBoxLiveSearch.PanelContent.Name = "PanelContent";
            _wBoxLiveSearch.PanelContent.Size = new Size(261, 57);
            _wBoxLiveSearch.PanelContent.TabIndex = 0;
            _wBoxLiveSearch.Size = new Size(262, 58);
            _wBoxLiveSearch.TabIndex = 3;
            _wBoxLiveSearch.WhiteBoxPreferredSize = new Size(0, 0);
            // 
            // _hvScrollPanelRightSide
            // 
            _hvScrollPanelRightSide.BackColor = Color.FromArgb(242, 242, 242);
            _hvScrollPanelRightSide.HorizontalScrolling = false;
            _hvScrollPanelRightSide.Location = new Point(162, 150);
            _hvScrollPanelRightSide.Margin = new Padding(0);
            _hvScrollPanelRightSide.Name = "_hvScrollPanelRightSide";
            _hvScrollPanelRightSide.ScrollContent = null;
            _hvScrollPanelRightSide.ScrollContentHeight = 130;
            _hvScrollPanelRightSide.ScrollContentWidth = 101;
            _hvScrollPanelRightSide.ScrollHPosition = 0;
            _hvScrollPanelRightSide.ScrollingActive = true;
            _hvScrollPanelRightSide.ScrollVPosition = 0;
            _hvScrollPanelRightSide.Size = new Size(119, 110);
            _hvScrollPanelRightSide.SmallHChange = 10;
            _hvScrollPanelRightSide.SmallVChange = 10;
            _hvScrollPanelRightSide.TabIndex = 2;
            // 
            // _devSearchSplitter
            // 
            _devSearchSplitter.BackColor = Color.Transparent;
            _devSearchSplitter.LeftContent = null;
            _devSearchSplitter.LeftPanelRatio = 0.5F;
            _devSearchSplitter.Location = new Point(19, 12);
            _devSearchSplitter.MinimumSize = new Size(5, 0);
            _devSearchSplitter.Name = "_devSearchSplitter";
            _devSearchSplitter.RightContent = null;
            _devSearchSplitter.Size = new Size(232, 114);
            _devSearchSplitter.TabIndex = 1;
            // 
            // _hvScrollPanelLeftSide
            // 
            _hvScrollPanelLeftSide.BackColor = Color.FromArgb(242, 242, 242);
            _hvScrollPanelLeftSide.HorizontalScrolling = false;
            _hvScrollPanelLeftSide.Location = new Point(19, 150);
            _hvScrollPanelLeftSide.Margin = new Padding(0);
            _hvScrollPanelLeftSide.Name = "_hvScrollPanelLeftSide";
            _hvScrollPanelLeftSide.ScrollContent = null;
            _hvScrollPanelLeftSide.ScrollContentHeight = 130;
            _hvScrollPanelLeftSide.ScrollContentWidth = 108;
            _hvScrollPanelLeftSide.ScrollHPosition = 0;
            _hvScrollPanelLeftSide.ScrollingActive = true;
            _hvScrollPanelLeftSide.ScrollVPosition = 0;
            _hvScrollPanelLeftSide.Size = new Size(126, 110);
            _hvScrollPanelLeftSide.SmallHChange = 10;
            _hvScrollPanelLeftSide.SmallVChange = 10;
            _hvScrollPanelLeftSide.TabIndex = 0;
            _hvScrollPanelLeftSide.Resize += On_hvScrollPanelLeftSide_Resize;
            // 
            // _devSearchCaption
            // 
            _devSearchCaption.CaptionImage = Resources.Lupe_Geraetesuche;
            _devSearchCaption.Dock = DockStyle.Top;
            _devSearchCaption.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _devSearchCaption.Location = new Point(0, 0);
            _devSearchCaption.Margin = new Padding(0);
            _devSearchCaption.Name = "_devSearchCaption";
            _devSearchCaption.Size = new Size(1001, 70);
            _devSearchCaption.TabIndex = 2;
            _devSearchCaption.TextColor = Color.FromArgb(255, 255, 255);
            // 
            // DeviceSearchingView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(242, 242, 242);
            Controls.Add(_pnlDevSearchContent);
            Controls.Add(_devSearchCaption);
            DoubleBuffered = true;
            Name = "DeviceSearchingView";
            Size = new Size(1001, 589);
            VisibleChanged += On_DeviceSearch_VisibleChanged;
            Resize += On_DeviceSearch_Resize;
            _pnlDevSearchContent.ResumeLayout(false);
            _pnlRightScrollContent.ResumeLayout(false);
            _devSearchButtonPanel.ResumeLayout(false);
            _wBoxDeviceInfo.ResumeLayout(false);
            _pnlLeftScrollContent.ResumeLayout(false);
            _wBoxRecentlyUsedDevices.ResumeLayout(false);
            _wBoxChangableDevices.ResumeLayout(false);
            _wBoxLiveSearch.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
