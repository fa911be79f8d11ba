/*
 * Shows a device's continuous log curves in two stacked panels: an upper overview panel and a
 * lower zoomed panel whose time window is set by the ROI overlay drawn over the upper curves. A
 * calendar on the left picks the day, and two groups of ribbon checkboxes pick which curves each
 * panel shows. Assigning DeviceLogs rebuilds the ribbon, the calendar and the curve views.
 * Choosing a day loads values into the curve views and into the mode and event bands. Scrolling
 * the upper time axis or an upper curve can move the calendar to another day, and the ROI's centre
 * time and span drive the lower panel. Log events that arrive on a reading thread are passed to
 * the UI thread with Invoke before any control is touched, and the shared state is the two curve
 * dictionaries, the two centre times and the height ratio of the upper panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DeviceLogs.Facilities;
using easySET.Views.Calendar;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoCaptionContainer;
using DorneMex.LayoutControls.QuatenoRibbon;
using ExchangeData;
using ExchangeData.Enums;
using DorneMex.LayoutControls.QuatenoScrollBar;
using easySET.Views.RibbonControls;
using DeviceLogs;
using DeviceLogs.Continuous;
using easySET.LookupTablesXml;
using easySET.Printings;
using TaldaLix.Translation;
using ExchangeData.Objects;

namespace easySET.Views.ContinuousDataViews
{
    public partial class ContinuousDataView : UserControl
    {
        /// <summary>
        /// Ribbon page handed in by the creator; UpdateContinuousRibbonPage clears its controls and
        /// refills them each time the set of available curves grows.
        /// </summary>
        private readonly HRibbonPage _ribbonPage;
        
        /// <summary>
        /// Checkboxes of the upper panel; each checkbox's Value holds the DataName it stands for,
        /// and UpdateUpperCurveSelection reads the checked ones to decide which upper curve views
        /// are visible.
        /// </summary>
        private readonly List<HCheckBox> _ribbonCurvesCheckBoxesLeft = new List<HCheckBox>();
        /// <summary>
        /// Checkboxes of the lower (ROI) panel, read the same way by UpdateRoiCurveSelection.
        /// </summary>
        private readonly List<HCheckBox> _ribbonCurvesCheckBoxesRight = new List<HCheckBox>();
        /// <summary>
        /// Curve names the ribbon was last built from. CheckForChangedLogsAndUpdateRibbon compares
        /// the log's current names against it and replaces the whole list when a new name appears.
        /// </summary>
        private List<DataName> _availableCurves = new List<DataName>();

        /// <summary>
        /// Created anew on every ribbon rebuild and null until the first one, which is why
        /// UpdateTranslations checks them for null before setting their captions.
        /// </summary>
        private RibbonButtonGroup _ribbonAutoAdjustButtonLeftGroup;
        private RibbonButtonGroup _ribbonAutoAdjustButtonRightGroup;
        private RibbonButton _ribbonAutoAdjustButtonLeft;
        private RibbonButton _ribbonAutoAdjustButtonRight;

        /// <summary>
        /// Log set through DeviceLogs. UpdateForNewDevice and the curve creation code read
        /// DeviceIdentity, Continuous and Discontinuous from it without a null check, so they run
        /// only after a log has been assigned.
        /// </summary>
        private BaseDeviceLog _deviceLogs;

        /// <summary>
        /// The six event bands of the upper panel, in their top-to-bottom order. FitCurvesYaxis
        /// walks this list so every band shares the common left panel width.
        /// </summary>
        private readonly List<CurveEventInfoView> _upperCurveEventInfoList;
        /// <summary>
        /// The matching six bands of the lower panel, used the same way.
        /// </summary>
        private readonly List<CurveEventInfoView> _roiCurveEventInfoList;

        /// <summary>
        /// Upper curve views keyed by curve name. A view is created the first time its curve is
        /// checked and is only hidden, never removed, when unchecked, so toggling a checkbox keeps
        /// the view's height and settings.
        /// </summary>
        public Dictionary<DataName, CurveView> UpperCurveViewList { get; } = new Dictionary<DataName, CurveView>();
        /// <summary>
        /// Lower curve views, kept by the same rules as the upper ones; UpdateCurveData gives a
        /// lower view data only when its curve also has an upper view.
        /// </summary>
        public Dictionary<DataName, CurveView> RoiCurveViewList { get; } = new Dictionary<DataName, CurveView>();

        /// <summary>
        /// True for the device group that uses the noon-to-noon therapy calendar. In that mode
        /// scrolled times from 12:00 on count as the next day, and a selected day is centred on its
        /// midnight instead of its noon.
        /// </summary>
        private bool _isTherapyDayView;
        /// <summary>
        /// Centre time of the upper panel; SetCenterTimeTop writes it and
        /// UpdateCentralTimeOfUpperCurveView copies it to the time scale, curves, bands and ROI.
        /// </summary>
        private DateTime _curCentralTimeTop;
        /// <summary>
        /// Centre time of the lower panel, taken from the ROI's centre in On_RoiCenterTimeChanged.
        /// </summary>
        private DateTime _curCentralTimeBottom;
        /// <summary>
        /// Share of the height below the headline that the upper panel gets. It starts at 0.5 in
        /// InitCurveViews, the drag on the touch panel updates it, and On_ContinuousDataView_Resize
        /// applies it.
        /// </summary>
        private float _upperCurvePanelRatio;
        /// <summary>
        /// Screen Y of the mouse when the touch panel was pressed; the drag measures its offset
        /// from this value.
        /// </summary>
        private int _mouseYpositionAtPressTime;
        /// <summary>
        /// Height of the upper panel when the drag began; the new height is this value plus the
        /// mouse's vertical movement.
        /// </summary>
        private int _curvesTopHeightAtMousePress;

        /// <summary>
        /// Write-only entry point for a new device log. Listeners move from the old log to the new
        /// one around the full rebuild in UpdateForNewDevice.
        /// </summary>
        public BaseDeviceLog DeviceLogs
        {
            set
            {
                // Under Mono InvokeRequired needs the view's own handle; without it the log events of the
                // reading thread build the curve views (and their Y axes' handles) on that thread.
                if (!IsHandleCreated)
                {
                    CreateHandle();
                }
                // Unsubscribing before the field is replaced removes the handler from the old log;
                // once the field points to the new log, the old one could no longer be reached.
                DeRegisterDeviceLogsListener();
                _deviceLogs = value;
                UpdateForNewDevice();
                // Subscribing after the rebuild means entries-added events only start arriving
                // once the ribbon, calendar and curve views match the new device.
                RegisterDeviceLogsListener();
            }
        }

        // Upper Curve Set Mode Info (Top)
        public CurveSetModeInfoView CurveSetModeInfoViewTop => curveSetModeInfoViewTop;

        // Upper Curve Event Info (Top)
        public CurveEventInfoView CurveEventInfoDevStateTop   => curveEventInfoDevStateTop;
        public CurveEventInfoView CurveEventInfoApneaTop      => curveEventInfoApneaTop;
        /// <summary>
        /// The "Central" and "Obstructive" properties return the "Centr" and "Obstr" designer
        /// fields; the constructor and the update methods use property and field interchangeably.
        /// </summary>
        public CurveEventInfoView CurveEventInfoCentralApneaTop   => curveEventInfoCentrApneaTop;
        public CurveEventInfoView CurveEventInfoObstructiveApneaTop => curveEventInfoObstrApneaTop;
        public CurveEventInfoView CurveEventInfoHypopneaTop => curveEventInfoHypopneaTop;
        public CurveEventInfoView CurveEventInfoSnoringTop    => curveEventInfoSnoringTop;

        // Roi Curve Set Mode Info (Bottom)
        public CurveSetModeInfoView CurveSetModeInfoViewRoi => curveSetModeInfoViewRoi;

        // Roi Curve Event Info (Bottom)
        public CurveEventInfoView CurveEventInfoDevStateRoi => curveEventInfoDevStateRoi;
        public CurveEventInfoView CurveEventInfoApneaRoi => curveEventInfoApneaRoi;
        public CurveEventInfoView CurveEventInfoCentralApneaRoi => curveEventInfoCentrApneaRoi;
        public CurveEventInfoView CurveEventInfoObstructiveApneaRoi => curveEventInfoObstrApneaRoi;
        public CurveEventInfoView CurveEventInfoHypopneaRoi => curveEventInfoHypopneaRoi;
        public CurveEventInfoView CurveEventInfoSnoringRoi => curveEventInfoSnoringRoi;

        /// <summary>
        /// Builds the view in a fixed order: designer controls first, then the band lists, the
        /// no-data state, event subscriptions, calendar setup, curve setup and translations. The
        /// ribbon stays empty until a device log is assigned.
        /// </summary>
        public ContinuousDataView(HRibbonPage continuousRibbonPage)
        {
            InitializeComponent();

            // init Printer
            Printer.Instance.ContinuousView = this;

            // Built after InitializeComponent because it holds the designer-created band
            // instances; the order matches the bands' stacking in the upper panel.
            _upperCurveEventInfoList = new List<CurveEventInfoView>
            {
                curveEventInfoDevStateTop,
                curveEventInfoApneaTop,
                CurveEventInfoCentralApneaTop,
                curveEventInfoObstrApneaTop,
                curveEventInfoHypopneaTop,
                curveEventInfoSnoringTop
            };

            _roiCurveEventInfoList = new List<CurveEventInfoView>
            {
                curveEventInfoDevStateRoi,
                curveEventInfoApneaRoi,
                CurveEventInfoCentralApneaRoi,
                curveEventInfoObstrApneaRoi,
                curveEventInfoHypopneaRoi,
                curveEventInfoSnoringRoi
            };


            // Both containers fill the whole control and overlap. SwitchViewToNoData shows exactly
            // one of them, so neither can hide the other through z-order.
            _pnlAllVisibleContent.Dock = DockStyle.Fill;
            _pnlAllVisibleContent.BringToFront();
            _noDataAvailableView.Dock = DockStyle.Fill;
            _noDataAvailableView.SendToBack();

            // The no-data view stays in front until a log with at least one entry arrives.
            SwitchViewToNoData(true);

            _ribbonPage = continuousRibbonPage;

            // Only the language setting is acted on; see On_Settings_PropertyChanged.
            Properties.Settings.Default.PropertyChanged += On_Settings_PropertyChanged;
            continuousViewCombo.TimeRangeChanged += On_TimeComboChanged;

            // InitCalendarView assigns the calendar as the scroll content and wires its events.
            // UpdateTranslations then calls FitCalendar, which sizes that scroll content and the
            // left box.
            InitCalendarView();
            InitCurveViews();
            UpdateTranslations();
        }

        private void RegisterDeviceLogsListener()
        {
            // A missing log is skipped, so the setter's first call, made while no log is held yet,
            // does nothing here.
            if (_deviceLogs != null)
            {
                _deviceLogs.Continuous.ContinuousLogsEntriesAdded += On_ContinuousLogsAdded;
            }
        }

        private void DeRegisterDeviceLogsListener()
        {
            if (_deviceLogs != null)
            {
                _deviceLogs.Continuous.ContinuousLogsEntriesAdded -= On_ContinuousLogsAdded;
            }
        }

        /// <summary>
        /// Resets everything that depends on the device: no-data view, calendar, ribbon,
        /// group-specific band settings, curve selections and calendar content. It then shows the
        /// curves only if the log holds entries.
        /// </summary>
        private void UpdateForNewDevice()
        {
            SwitchViewToNoData(true);

            CalendarDayView.Clear();

            // Clearing the remembered names makes the following check rebuild the ribbon whenever
            // the new log offers at least one curve, even if the names equal the previous
            // device's.
            _availableCurves.Clear();
            CheckForChangedLogsAndUpdateRibbon();

            // RenbeTor devices hide the set name, show the device-state band and use the
            // noon-to-noon therapy-day calendar. Other devices use the opposite settings.
            curveSetModeInfoViewTop.ShowSetName = !(_deviceLogs.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.RenbeTor);
            curveSetModeInfoViewRoi.ShowSetName = !(_deviceLogs.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.RenbeTor);

            pnlEventInfoDevStateTop.Visible = _deviceLogs.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.RenbeTor;
            pnlEventInfoDevStateRoi.Visible = _deviceLogs.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.RenbeTor;

            // Runs after the ribbon rebuild so the new checkboxes, all checked, decide which curve
            // views exist and are visible in each panel.
            UpdateUpperCurveSelection();
            UpdateRoiCurveSelection();

            _isTherapyDayView = (_deviceLogs.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.RenbeTor);
            CalendarDayView.IsTherapyCalendar = _isTherapyDayView;

            // The calendar's preferred size depends on the days it now holds, so FitCalendar
            // follows to resize its scroll content and the left box.
            CalendarDayView.UpdateContent(_deviceLogs.Continuous.GetLogs());
            FitCalendar();
            UpdateTranslations();

            // A null or empty log dictionary keeps the no-data view in front.
            SwitchViewToNoData(_deviceLogs.Continuous.GetLogs() == null || _deviceLogs.Continuous.GetLogs().Count == 0);
        }

        private void SwitchViewToNoData(bool showNoData)
        {
            _pnlAllVisibleContent.Visible = !showNoData;
            _noDataAvailableView.Visible = showNoData;
        }

        /// <summary>
        /// Moves the upper panel to a new centre time. The headline shows that time, and the ROI is
        /// redrawn because its overlay is positioned against the upper panel's centre. The init
        /// flag is passed on to the time scale.
        /// </summary>
        private void SetCenterTimeTop(DateTime centerTimeTop, bool init)
        {
            _curCentralTimeTop = centerTimeTop;
            _headLine.HeadlineTime = centerTimeTop;
            UpdateCentralTimeOfUpperCurveView(init);

            ROI.Refresh();
        }

        /// <summary>
        /// Moves the lower panel to a new centre time; called when the ROI's centre changes.
        /// </summary>
        private void SetCenterTimeBottom(DateTime centerTimeBottom, bool init)
        {
            _curCentralTimeBottom = centerTimeBottom;
            UpdateCentralTimeOfRoiCurves(init);
        }

        private void CheckForChangedLogsAndUpdateRibbon()
        {
            // Entries-added events can come from a reading thread, so the call is re-run on the UI
            // thread before any ribbon control is touched.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CheckForChangedLogsAndUpdateRibbon));
                return;
            }

            // The ribbon is rebuilt only when a name appears that is not in the remembered list.
            // With old names [A, B], new names [A, B, C] rebuild it, while [A] or [B, A] leave it
            // as it is.
            var availableCurves = _deviceLogs.Continuous.AvailableCurveNames.ToList();
            if (availableCurves.Any(curAvailableCurve => !_availableCurves.Contains(curAvailableCurve)))
            {
                _availableCurves = availableCurves;
                UpdateContinuousRibbonPage();
            }
        }

        /// <summary>
        /// Chooses the unit a curve is displayed in: four rest-data curves get a fixed unit
        /// (breaths per minute, percent, litres per second, beats per minute), and every other
        /// curve keeps the unit of its raw values from the log. A null result comes only from the
        /// log's lookup.
        /// </summary>
        public Unit? GetDefaultUnitInViewFromDataName(DataName dataName)
        {
            if (dataName == DataName.EVE_RestDataHumanFormat_Human_ThNs_RespirationRate)
            {
                return Unit.Apm;
            }
            if (dataName == DataName.EVE_RestDataHumanFormat_Human_ThNs_SpO2)
            {
                return Unit.Percent;
            }
            if (dataName == DataName.EVE_RestDataHumanFormat_Human_ThNs_LeakFlowRateCalc)
            {
                return Unit.LPerS;
            }
            if (dataName == DataName.EVE_RestDataHumanFormat_Human_ThNs_HeartRate)
            {
                return Unit.BPM;
            }
            // The TLV curves (pressure, flow, volume, FiO2) are shown in the unit of their raw values.
            return _deviceLogs.Continuous.GetRawDataUnitOfContiCurve(dataName);
        }

        /// <summary>
        /// Rebuilds the ribbon page from scratch. Each added control is docked Left and brought to
        /// front, which docks it after the earlier ones, so the items line up left to right in the
        /// order added: top arrow, left checkbox groups, left scale button, bottom arrow, right
        /// checkbox groups, right scale button.
        /// </summary>
        private void UpdateContinuousRibbonPage()
        {
            _ribbonPage.Controls.Clear();
            // Unsubscribing must come before the lists are cleared, because the lists are the only
            // way the old checkboxes are reached.
            UnRegisterCheckboxListener();

            _ribbonCurvesCheckBoxesLeft.Clear();
            _ribbonCurvesCheckBoxesRight.Clear();

            // Without a device log the page stays empty apart from the width pass below.
            if (_deviceLogs != null)
            {
                AddNewArrowPic(Properties.Resources.arrow_filter_top);
                // Both sides get a checkbox for every available curve, so either panel can show
                // any curve.
                AddNewRibbonCheckBoxes(_ribbonCurvesCheckBoxesLeft);

                foreach (var checkBox in _ribbonCurvesCheckBoxesLeft)
                {
                    checkBox.CheckedUnchecked += On_RibbonCheckBoxLeftSideClicked;
                }

                // left
                _ribbonAutoAdjustButtonLeftGroup = new RibbonButtonGroup();
                _ribbonAutoAdjustButtonLeft = CreateNewAutoAdjustButton();
                // Each side has its own button; the left one fits the upper curves, the right one
                // the lower curves.
                _ribbonAutoAdjustButtonLeft.ButtonClick += On_RibbonButton_AutoAdjustLeftClicked;

                _ribbonAutoAdjustButtonLeftGroup.AddRibbonButtonColOne(_ribbonAutoAdjustButtonLeft);

                _ribbonPage.Controls.Add(_ribbonAutoAdjustButtonLeftGroup);
                _ribbonAutoAdjustButtonLeftGroup.Dock = DockStyle.Left;
                _ribbonAutoAdjustButtonLeftGroup.BringToFront();
                _ribbonAutoAdjustButtonLeftGroup.Enabled = true;

                _ribbonAutoAdjustButtonLeftGroup.ButtonAlignmentColOne = ContentAlignment.MiddleCenter;

                AddNewArrowPic(Properties.Resources.arrow_filter_bottom);
                AddNewRibbonCheckBoxes(_ribbonCurvesCheckBoxesRight);

                foreach (var checkBox in _ribbonCurvesCheckBoxesRight)
                {
                    checkBox.CheckedUnchecked += On_RibbonCheckBoxRightSideClicked;
                }

                // right
                _ribbonAutoAdjustButtonRightGroup = new RibbonButtonGroup();
                _ribbonAutoAdjustButtonRight = CreateNewAutoAdjustButton();
                _ribbonAutoAdjustButtonRight.ButtonClick += On_RibbonButton_AutoAdjustRightClicked;

                _ribbonAutoAdjustButtonRightGroup.AddRibbonButtonColOne(_ribbonAutoAdjustButtonRight);

                _ribbonPage.Controls.Add(_ribbonAutoAdjustButtonRightGroup);
                _ribbonAutoAdjustButtonRightGroup.Dock = DockStyle.Left;
                _ribbonAutoAdjustButtonRightGroup.BringToFront();
                _ribbonAutoAdjustButtonRightGroup.Enabled = true;

                _ribbonAutoAdjustButtonRightGroup.ButtonAlignmentColOne = ContentAlignment.MiddleCenter;
            }

            // Runs on every rebuild so all checkbox groups end up with one shared width.
            ResizeWidthCheckBoxGroup();
        }

        /// <summary>
        /// Adds an arrow picture that separates the upper and lower checkbox sections. It is 20
        /// pixels wider than the image, and its zero height is overridden by the Left docking,
        /// which stretches it to the page height.
        /// </summary>
        private void AddNewArrowPic(Bitmap arrowFilterPic)
        {
            RibbonPicture ribbonPictureFilterPic = new RibbonPicture
            {
                Size = new Size(arrowFilterPic.Width + 20, 0),
                Image = arrowFilterPic,
                Dock = DockStyle.Left,
                PicTopDistance = 5
            };
            _ribbonPage.Controls.Add(ribbonPictureFilterPic);
            ribbonPictureFilterPic.BringToFront();
        }

        private void UnRegisterCheckboxListener()
        {
            foreach (var checkBox in _ribbonCurvesCheckBoxesLeft)
            {
                checkBox.CheckedUnchecked -= On_RibbonCheckBoxLeftSideClicked;
            }
            foreach (var checkBox in _ribbonCurvesCheckBoxesRight)
            {
                checkBox.CheckedUnchecked -= On_RibbonCheckBoxRightSideClicked;
            }
        }

        /// <summary>
        /// Fills checkbox groups one after another and opens a new group when the current one
        /// reports IsFull, so N curves spread over as many groups as needed. Every checkbox starts
        /// checked, so after a rebuild every available curve is shown in the panel this list
        /// belongs to.
        /// </summary>
        private void AddNewRibbonCheckBoxes(List<HCheckBox> curRibbonCurvesCheckBoxes)
        {
            //add new checkboxes
            RibbonCheckBoxGroup curCheckBoxGroup = AddNewCheckboxGroup();
            foreach (var availableCurve in _availableCurves)
            {
                if (curCheckBoxGroup.IsFull)
                {
                    curCheckBoxGroup = AddNewCheckboxGroup();
                }

                // The checkbox keeps the DataName as its value; the selection methods and
                // UpdateTranslations cast it back to DataName.
                HCheckBox checkBox = curCheckBoxGroup.AddCheckBox(availableCurve, TranslationMapping.GetTranslation(availableCurve));
                Dictionary<HControlImageName, Image> allImages = new Dictionary<HControlImageName, Image>
                {
                    {HControlImageName.NormalImageBack, Properties.Resources.CheckBox_IconBackground_Orange2},
                    {HControlImageName.CheckedImageBack, Properties.Resources.CheckBox_IconBackground_Black2},
                    {HControlImageName.MouseOverImageBack, Properties.Resources.CheckBox_IconBackground_Black2},
                    {HControlImageName.ToggledImageBack, Properties.Resources.CheckBox_IconBackground_Black2},
                    {HControlImageName.NormalImage, Properties.Resources.CheckBoxEye_normal},
                    {HControlImageName.CheckedImage, Properties.Resources.CheckBoxEye_normal},
                    {HControlImageName.MouseOverImage, Properties.Resources.CheckBoxEye_mousover},
                    {HControlImageName.InactiveImage, Properties.Resources.CheckBoxEye_inactive}
                };
                checkBox.SetImages(allImages);
                // Starting checked means a freshly rebuilt ribbon selects all curves; the
                // selection methods run afterwards and create the matching views.
                checkBox.Checked = true;

                checkBox.Enabled = true;
                checkBox.TextColorChecked = EasySetTheme.White;
                checkBox.TextColorUnchecked = EasySetTheme.LightGrey;
                checkBox.TextColorDisabled = EasySetTheme.DarkGrey;
                checkBox.TextColorHover = EasySetTheme.White;

                checkBox.Font = EasySetTheme.SegoeUiRegular10;
                checkBox.Refresh();

                curRibbonCurvesCheckBoxes.Add(checkBox);
            }
        }

        /// <summary>
        /// Adds an empty group docked Left and brought to front, so it sits to the right of the
        /// controls added before it.
        /// </summary>
        private RibbonCheckBoxGroup AddNewCheckboxGroup()
        {
            RibbonCheckBoxGroup curCheckBoxGroup = new RibbonCheckBoxGroup();

            _ribbonPage.Controls.Add(curCheckBoxGroup);
            curCheckBoxGroup.Dock = DockStyle.Left;
            curCheckBoxGroup.BringToFront();
            curCheckBoxGroup.Enabled = true;
            return curCheckBoxGroup;
        }

        /// <summary>
        /// Creates a scale button that starts unselected; the click handlers reset IsSelected after
        /// fitting, so the button does not stay in a selected look.
        /// </summary>
        private RibbonButton CreateNewAutoAdjustButton()
        {
            RibbonButton autoAdjustButton = new RibbonButton();
            Dictionary<HControlImageName, Image> allRibbonButtonImages = new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.MouseOverImageBack, Properties.Resources.auto_vertical_fit_normal},
                {HControlImageName.CheckedImageBack, Properties.Resources.auto_vertical_fit_inactive},
                {HControlImageName.NormalImageBack, Properties.Resources.auto_vertical_fit_pressed},
                {HControlImageName.ToggledImageBack, Properties.Resources.auto_vertical_fit_mouseover}
            };
            autoAdjustButton.SetImages(allRibbonButtonImages);
            autoAdjustButton.Enabled = true;
            autoAdjustButton.IsSelected = false;
            return autoAdjustButton;
        }

        /// <summary>
        /// Two passes: the first finds the largest minimum width of all checkbox groups on the
        /// page, the second gives every group that width. Groups needing 120, 150 and 90 pixels all
        /// become 150 wide; with no groups nothing changes.
        /// </summary>
        private void ResizeWidthCheckBoxGroup()
        {
            int biggestWidth = 0;
            foreach (var curCheckBoxGroup in _ribbonPage.Controls.OfType<RibbonCheckBoxGroup>())
            {
                var curWidth = curCheckBoxGroup.GetMinWidth();
                if (curWidth > biggestWidth)
                {
                    biggestWidth = curWidth;
                }
            }
            foreach (var curCheckBoxGroup in _ribbonPage.Controls.OfType<RibbonCheckBoxGroup>())
            {
                curCheckBoxGroup.Width = biggestWidth;
            }
        }

        /// <summary>
        /// Wires the calendar for scrolling and day selection. Entering the calendar gives it focus
        /// so it receives mouse-wheel events, and leaving gives the focus back to the view.
        /// DayChanged and YearOrMonthOpenClosed drive the curve data and the calendar sizing.
        /// </summary>
        private void InitCalendarView()
        {
            CalendarDayView.MouseWheel += On_CalendarDayView_MouseWheel;
            CalendarDayView.MouseEnter += On_CalendarDayView_MouseEnter;
            CalendarDayView.MouseLeave += On_CalendarDayView_MouseLeave;

            _hCaptionContainerCalendar.Font = EasySetTheme.SegoeUiSemiBold10;
            _hCaptionContainerCalendar.CaptionImage = Properties.Resources.Clock;
            _hCaptionContainerCalendar.CollapseDirection = CollapseDirection.TopCenter;
            _hCaptionContainerCalendar.FoldingChanged += On_CalendarFoldingChanged;

            _hCaptionContainerKey.Font = EasySetTheme.SegoeUiSemiBold10;
            _hCaptionContainerKey.LeftTextXpos = 5;
            
            // The calendar itself is scrolled by this panel; FitCalendar later sets the content
            // height from the calendar's preferred height.
            hCalScrollPanel.ScrollContent = CalendarDayView;
            CalendarDayView.YearOrMonthOpenClosed += On_CalendarYearOrMonthOpenClosed;
            CalendarDayView.DayChanged += On_CalendarDayCanged;

            // The key box height is the key content plus the caption height plus the content
            // panel's top and bottom padding; with the designer's padding of 10 on each side that
            // adds 20 pixels.
            _hCaptionContainerKey.Height = _setsKeyContent.PreferredSize.Height + _hCaptionContainerKey.PreferredSize.Height +
                                           _hCaptionContainerKey.PanelContent.Padding.Top + _hCaptionContainerKey.PanelContent.Padding.Bottom;
        }

        /// <summary>
        /// Called whenever the calendar's content or translated text changes, because both change
        /// its preferred size.
        /// </summary>
        private void FitCalendar()
        {
            hCalScrollPanel.ScrollContentHeight = CalendarDayView.PreferredSize.Height;
            SetCalendarWidth();
        }

        /// <summary>
        /// The left box is as wide as the widest of four values: calendar plus scroll bar space,
        /// calendar caption, key content plus its left and right padding, and key caption. With a
        /// 200-pixel calendar, 18 pixels of scroll bar space, a 180-pixel caption and a key of 190
        /// + 20, the box becomes 218 wide.
        /// </summary>
        private void SetCalendarWidth()
        {
            int calWidth = CalendarDayView.PreferredSize.Width + hCalScrollPanel.ScrollBarSpace.Width;
            int calCaptionPreferredWidth = _hCaptionContainerCalendar.PreferredSize.Width;
            int maxCalWidth = calWidth > calCaptionPreferredWidth ? calWidth : calCaptionPreferredWidth;

            int keyPreferredWidth = _setsKeyContent.PreferredSize.Width + _hCaptionContainerKey.PanelContent.Padding.Left + _hCaptionContainerKey.PanelContent.Padding.Right;
            int keyCaptionPreferredWidth = keyPreferredWidth > _hCaptionContainerKey.PreferredSize.Width
                                               ? keyPreferredWidth
                                               : _hCaptionContainerKey.PreferredSize.Width;

            white3DBox1.Width = maxCalWidth > keyCaptionPreferredWidth ? maxCalWidth : keyCaptionPreferredWidth;
        }

        /// <summary>
        /// Wires the two time scales, the two scroll panels and the ROI, and sets the layout the
        /// curve views are later added into. It runs once from the constructor, before any device
        /// log exists.
        /// </summary>
        private void InitCurveViews()
        {
            // The filler panels pad each header and band row by the width of a vertical scroll
            // bar. They stay hidden until a scroll panel reports that its scroll bar is shown; see
            // the two ScrollBarVisibilityChanged handlers.
            pnlHscrollWidthFiller.Visible = false;
            pnlHscrollWidthFiller2.Visible = false;
            pnlHscrollWidthFiller3.Visible = false;
            pnlHscrollWidthFiller4.Visible = false;
            pnlHscrollWidthFiller5.Visible = false;
            pnlHscrollWidthFiller6.Visible = false;
            pnlHscrollWidthFiller7.Visible = false;
            pnlHscrollWidthFiller8.Visible = false;
            pnlHscrollWidthFiller9.Visible = false;
            pnlHscrollWidthFiller10.Visible = false;
            pnlHscrollWidthFiller11.Visible = false;
            pnlHscrollWidthFiller12.Visible = false;
            pnlHscrollWidthFiller13.Visible = false;
            pnlHscrollWidthFiller14.Visible = false;
            pnlHscrollWidthFiller15.Visible = false;
            pnlHscrollWidthFiller16.Visible = false;

            // The upper panel is docked Top with a height set from the ratio, and the lower panel
            // takes whatever height remains.
            pnlTimeAxeAndCurvesBottom.Dock = DockStyle.Fill;
            _upperCurvePanelRatio = 0.5f;

            timeScale.VisibleTimeSpanChanged += On_UpperScaleTimeSpanChanged;
            timeScaleRoi.VisibleTimeSpanChanged += On_RoiScaleTimeSpanChanged;

            // Only the upper scroll panel reports the start of vertical scrolling; the ROI overlay
            // is hidden while the upper curves scroll and shown again afterwards.
            hCurveScrollPanelTop.ScrollBarVisibilityChanged += On_UpperCurveScrollBarVisibilityChanged;
            hCurveScrollPanelTop.ScrollStartsVertical += On_UpperCurveScrollingStarts;
            hCurveScrollPanelTop.ScrolledVertical += On_UpperCurveScrolled;

            hCurveScrollPanelBottom.ScrollBarVisibilityChanged += On_RoiCurveScrollBarVisibilityChanged;
            hCurveScrollPanelBottom.ScrolledVertical += On_BottomCurveScrolled;

            // The ROI's span sets the lower time scale's range, and its centre sets the lower
            // panel's centre time.
            ROI.RoiTimeSpanChanged += On_RoiTimeSpanChanged;
            ROI.RoiCenterTimeChanged += On_RoiCenterTimeChanged;

            // The upper scale starts with the combo's current range; later changes arrive through
            // On_TimeComboChanged.
            timeScale.SelectedTimeSpan = continuousViewCombo.SelectedTimeRange;

            // The designer's sample curve views stay hidden; the curves shown are created at
            // runtime by the selection methods.
            curveView1.Visible = false;
            curveView2.Visible = false;

            // The scroll panels move these containers, which hold the runtime curve views docked
            // Top.
            hCurveScrollPanelTop.ScrollContent = pnlAllTopCurves;
            hCurveScrollPanelBottom.ScrollContent = pnlAllBottomCurves;
        }

        /// <summary>
        /// Syncs the upper panel with the left checkboxes: views of unchecked curves are hidden,
        /// views of checked curves are shown, and checked curves without a view get a new one. The
        /// method then updates the bottom flag, the shared left width and the scroll content
        /// height.
        /// </summary>
        private void UpdateUpperCurveSelection()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(UpdateUpperCurveSelection));
                return;
            }

            // A disabled checkbox counts as unselected even when it is checked.
            List<DataName> displayedCurves = (from hCheckBox in _ribbonCurvesCheckBoxesLeft where hCheckBox.Enabled && hCheckBox.Checked select (DataName) hCheckBox.Value).ToList();
            foreach (CurveView curveView in UpperCurveViewList.Values)
            {
                curveView.Visible = displayedCurves.Contains(curveView.CurveDataName);
            }
            foreach (DataName displayedCurve in displayedCurves)
            {
                if (!UpperCurveViewList.Keys.Contains(displayedCurve))
                {
                    // add new curves to list
                    MinMaxValues<decimal> minMaxValuesDefaults = _deviceLogs.Continuous.GetMinMaxYscaleValuesOfCurves(displayedCurve);
                    MinMaxValues<decimal> minMaxValuesRawData = _deviceLogs.Continuous.GetMinMaxRawDataValuesOfLogs(displayedCurve);
                    CurveView curveView = new CurveView(displayedCurve)
                    {
                        ShowDemoValues = false,
                        AutoFitYscale = false,
                        BackColor = Color.White,
                        Dock = DockStyle.Top,
                        LeftPanelWidth = 200,
                        VisibleTimeSpan = timeScale.VisibleTimeSpan,
                        MinMaxYscaleDefaults = minMaxValuesDefaults,
                        MinMaxRawDataRange = minMaxValuesRawData,
                        CurveRawDataUnit = _deviceLogs.Continuous.GetRawDataUnitOfContiCurve(displayedCurve),
                        YscaleStepValue = _deviceLogs.Continuous.GetStepValueOfContiCurve(displayedCurve),
                        VisibleCurveDataUnit = GetDefaultUnitInViewFromDataName(displayedCurve)
                    };
                    // Only upper curves report centre-time changes, so dragging an upper curve can
                    // move the calendar to another day; lower views do not subscribe.
                    curveView.CenterTimeChanged += On_CurveView_CenterTimeChanged;
                    curveView.HeightChangedManually += On_Upper_CurveView_HeightChanged;

                    // Docked Top and brought to front, the new view lands below the existing ones.
                    // SetBottomCurve takes the dictionary's last visible entry as the lowest view,
                    // which matches this order of adding.
                    pnlAllTopCurves.Controls.Add(curveView);
                    curveView.BringToFront();
                    UpperCurveViewList.Add(displayedCurve, curveView);
                }
            }
            // Order matters: the bottom flag first, then the left width over both panels, then the
            // scroll height, which sums the heights of the visible views.
            SetBottomCurve(UpperCurveViewList);
            FitCurvesYaxis();
            FitUpperScrollContentHeight();
        }

        /// <summary>
        /// Same sync as the upper panel, driven by the right checkboxes and the lower scale's
        /// visible span; lower views only report manual height changes.
        /// </summary>
        private void UpdateRoiCurveSelection()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateRoiCurveSelection));
                return;
            }

            List<DataName> displayedCurves = (from hCheckBox in _ribbonCurvesCheckBoxesRight where hCheckBox.Enabled && hCheckBox.Checked select (DataName) hCheckBox.Value).ToList();
            foreach (CurveView curveView in RoiCurveViewList.Values)
            {
                curveView.Visible = displayedCurves.Contains(curveView.CurveDataName);
            }
            foreach (DataName displayedCurve in displayedCurves)
            {
                if (!RoiCurveViewList.Keys.Contains(displayedCurve))
                {
                    // add new curves to list
                    MinMaxValues<decimal> minMaxValuesDefaults = _deviceLogs.Continuous.GetMinMaxYscaleValuesOfCurves(displayedCurve);
                    MinMaxValues<decimal> minMaxValuesRawData = _deviceLogs.Continuous.GetMinMaxRawDataValuesOfLogs(displayedCurve);
                    CurveView curveView = new CurveView(displayedCurve)
                    {
                        ShowDemoValues = false,
                        AutoFitYscale = false,
                        BackColor = Color.White,
                        Dock = DockStyle.Top,
                        LeftPanelWidth = 200,
                        VisibleTimeSpan = timeScaleRoi.VisibleTimeSpan,
                        MinMaxYscaleDefaults = minMaxValuesDefaults,
                        MinMaxRawDataRange = minMaxValuesRawData,
                        CurveRawDataUnit = _deviceLogs.Continuous.GetRawDataUnitOfContiCurve(displayedCurve),
                        YscaleStepValue = _deviceLogs.Continuous.GetStepValueOfContiCurve(displayedCurve),
                        VisibleCurveDataUnit = GetDefaultUnitInViewFromDataName(displayedCurve)
                    };
                    curveView.HeightChangedManually += On_Roi_CurveView_HeightChanged;

                    pnlAllBottomCurves.Controls.Add(curveView);
                    curveView.BringToFront();
                    RoiCurveViewList.Add(displayedCurve, curveView);
                }
            }
            SetBottomCurve(RoiCurveViewList);
            FitCurvesYaxis();
            FitRoiScrollContentHeight();
        }

        /// <summary>
        /// Walks the views from last to first: the first visible one met gets IsBottomCurve = true
        /// and every view before it gets false. Hidden views met before that one keep their flag.
        /// With A, B, C where C is hidden, B becomes the bottom and A is cleared.
        /// </summary>
        private static void SetBottomCurve(Dictionary<DataName, CurveView> curCurveViewList)
        {
            bool foundBottom = false;
            foreach (CurveView curveView in curCurveViewList.Values.Reverse())
            {
                if (!foundBottom && curveView.Visible)
                {
                    foundBottom = true;
                    curveView.IsBottomCurve = true;
                }
                else if (foundBottom)
                {
                    curveView.IsBottomCurve = false;
                }
            }
        }

        /// <summary>
        /// Finds the widest preferred left panel among the combo, every curve view and every band
        /// of both panels, then applies that width to all of them, to the ROI's left border and to
        /// the touch panel. Plot areas in both panels then start at the same x. A combo at 180,
        /// curves at 210 and bands at 195 give 210 everywhere.
        /// </summary>
        private void FitCurvesYaxis()
        {
            int maxLeftPanelWidth = continuousViewCombo.PreferredWidth;
            foreach (CurveView curveView in UpperCurveViewList.Values)
            {
                if (maxLeftPanelWidth < curveView.PreferredLeftPanelWidth)
                {
                    maxLeftPanelWidth = curveView.PreferredLeftPanelWidth;
                }
            }
            if (maxLeftPanelWidth < curveSetModeInfoViewTop.PreferredLeftPanelWidth)
            {
                maxLeftPanelWidth = curveSetModeInfoViewTop.PreferredLeftPanelWidth;
            }
            foreach (CurveEventInfoView upperCurveEventInfoView in _upperCurveEventInfoList)
            {
                if (maxLeftPanelWidth < upperCurveEventInfoView.PreferredLeftPanelWidth)
                {
                    maxLeftPanelWidth = upperCurveEventInfoView.PreferredLeftPanelWidth;
                }
            }

            foreach (CurveView curveView in RoiCurveViewList.Values)
            {
                if (maxLeftPanelWidth < curveView.PreferredLeftPanelWidth)
                {
                    maxLeftPanelWidth = curveView.PreferredLeftPanelWidth;
                }
            }
            if (maxLeftPanelWidth < curveSetModeInfoViewRoi.PreferredLeftPanelWidth)
            {
                maxLeftPanelWidth = curveSetModeInfoViewRoi.PreferredLeftPanelWidth;
            }
            foreach (CurveEventInfoView roiCurveEventInfoView in _roiCurveEventInfoList)
            {
                if (maxLeftPanelWidth < roiCurveEventInfoView.PreferredLeftPanelWidth)
                {
                    maxLeftPanelWidth = roiCurveEventInfoView.PreferredLeftPanelWidth;
                }
            }

            continuousViewCombo.Width = maxLeftPanelWidth;

            foreach (CurveView curveView in UpperCurveViewList.Values)
            {
                curveView.LeftPanelWidth = maxLeftPanelWidth;
            }
            curveSetModeInfoViewTop.LeftPanelWidth = maxLeftPanelWidth;
            foreach (CurveEventInfoView eventInfoView in _upperCurveEventInfoList)
            {
                eventInfoView.LeftPanelWidth = maxLeftPanelWidth;
            }

            ROI.LeftScrollBorder = maxLeftPanelWidth;
            pnlRoiViewTouch.Width = maxLeftPanelWidth;

            foreach (CurveView curveView in RoiCurveViewList.Values)
            {
                curveView.LeftPanelWidth = maxLeftPanelWidth;
            }
            curveSetModeInfoViewRoi.LeftPanelWidth = maxLeftPanelWidth;
            foreach (CurveEventInfoView eventInfoView in _roiCurveEventInfoList)
            {
                eventInfoView.LeftPanelWidth = maxLeftPanelWidth;
            }
        }

        /// <summary>
        /// The scroll content is as tall as the visible upper curves together; hidden views count
        /// as zero.
        /// </summary>
        private void FitUpperScrollContentHeight()
        {
            int showCurvesHeight = UpperCurveViewList.Values.Where(curve => curve.Visible).Sum(curve => curve.Height);
            hCurveScrollPanelTop.ScrollContentHeight = showCurvesHeight;
        }

        /// <summary>
        /// Same sum for the lower panel.
        /// </summary>
        private void FitRoiScrollContentHeight()
        {
            int showCurvesHeight = RoiCurveViewList.Values.Where(curve => curve.Visible).Sum(curve => curve.Height);
            hCurveScrollPanelBottom.ScrollContentHeight = showCurvesHeight;
        }

        /// <summary>
        /// Gives every visible curve the same height and adds the remainder of the integer division
        /// to the first one. For 301 pixels and 3 curves the heights are 101, 100 and 100. With no
        /// visible curve nothing changes. Both scroll heights are refreshed afterwards, whichever
        /// panel was fitted.
        /// </summary>
        private void AutoFitCurvesSymmetric(int height, Dictionary<DataName, CurveView> curveViewList)
        {
            int hightRest = height;
            int curveCounter = curveViewList.Values.Count(curve => curve.Visible);
            if (curveCounter == 0)
            {
                return;
            }
            int singleHeight = hightRest / curveCounter;
            int virtRest = hightRest - curveCounter * singleHeight;

            bool firstCurve = true;
            foreach (CurveView curve in curveViewList.Values.Where(curve => curve.Visible))
            {
                if (firstCurve)
                {
                    curve.Height = singleHeight + virtRest;
                    firstCurve = false;
                    continue;
                }
                curve.Height = singleHeight;
            }
            FitUpperScrollContentHeight();
            FitRoiScrollContentHeight();
        }

        /// <summary>
        /// Stretches curves only when a panel is taller than its content, that is when there is
        /// empty space below the curves. When the content is taller, the heights stay as they are
        /// and the panel scrolls. Layout is suspended around each fit so the views are laid out
        /// once.
        /// </summary>
        private void AutoFitTopAndBottomCurves()
        {
            if (hCurveScrollPanelTop.Height > hCurveScrollPanelTop.ScrollContentHeight)
            {
                pnlTimeAxeAndCurvesTop.SuspendLayout();
                AutoFitCurvesProportional(hCurveScrollPanelTop.Height, UpperCurveViewList);
                FitUpperScrollContentHeight();
                pnlTimeAxeAndCurvesTop.ResumeLayout();
            }
            if (hCurveScrollPanelBottom.Height > hCurveScrollPanelBottom.ScrollContentHeight)
            {
                pnlTimeAxeAndCurvesBottom.SuspendLayout();
                AutoFitCurvesProportional(hCurveScrollPanelBottom.Height, RoiCurveViewList);
                FitRoiScrollContentHeight();
                pnlTimeAxeAndCurvesBottom.ResumeLayout();
            }
        }

        /// <summary>
        /// Scales the visible curves to a new total while keeping their shares. Each share is
        /// height divided by the visible total, each new height is truncated, and the first curve
        /// also takes what truncation lost. For 400 pixels with curves of 100 and 50, the shares
        /// are 2/3 and 1/3, giving 266 and 133 with 1 left, so the first becomes 267. A visible
        /// total of zero leaves the heights unchanged.
        /// </summary>
        private static void AutoFitCurvesProportional(int height, Dictionary<DataName, CurveView> curveViewList)
        {
            int heightOfAllVisibleCurves = (from dataName in curveViewList where dataName.Value.Visible select dataName.Value)
                                           .Sum(curve => curve.Height);
            if (heightOfAllVisibleCurves <= 0)
            {
                return;
            }

            Dictionary<DataName, float> curvesHeightProps = (from curveView in curveViewList where curveView.Value.Visible select curveView.Value)
                                                            .ToDictionary(curve => curve.CurveDataName, curve => ((float) curve.Height / heightOfAllVisibleCurves));
            int heightSum = curvesHeightProps.Keys.Sum(dataName => (int) (height * curvesHeightProps[dataName]));
            int rest = height - heightSum;

            bool isFirst = true;
            foreach (CurveView curve in from dataName in curveViewList where dataName.Value.Visible select dataName.Value)
            {
                if (isFirst)
                {
                    curve.Height = (int) (height * curvesHeightProps[curve.CurveDataName]) + rest;
                    isFirst = false;
                }
                else
                {
                    curve.Height = (int) (height * curvesHeightProps[curve.CurveDataName]);
                }
            }
        }

        /// <summary>
        /// Loads the selected day's values into the curve views. For every therapy on the day and
        /// every upper curve it collects the values per therapy start time. A curve's sample
        /// interval is taken from the first therapy that supplies it. A day without therapies
        /// changes nothing, so the curves keep the previous day's data.
        /// </summary>
        private void UpdateCurveData(CalendarDay selectedDay)
        {
            if (selectedDay.TherapiesOfTheDay.Count == 0)
            {
                return;
            }

            Dictionary<DataName, Dictionary<DateTime, List<short>>> curveDataDict = new Dictionary<DataName, Dictionary<DateTime, List<short>>>();
            Dictionary<DataName, int> intervalDict = new Dictionary<DataName, int>();
            foreach (DateTime therapyDate in selectedDay.TherapiesOfTheDay.Keys)
            {
                foreach (DataName curveDataName in UpperCurveViewList.Keys)
                {
                    List<short> curveValues = _deviceLogs.Continuous.GetLogs()[therapyDate].GetValues(curveDataName);
                    if (!intervalDict.ContainsKey(curveDataName))
                    {
                        intervalDict.Add(curveDataName, _deviceLogs.Continuous.GetLogs()[therapyDate].IntervalInMs);
                    }
                    if (!curveDataDict.ContainsKey(curveDataName))
                    {
                        curveDataDict.Add(curveDataName, new Dictionary<DateTime, List<short>>());
                    }
                    if (!curveDataDict[curveDataName].ContainsKey(therapyDate))
                    {
                        curveDataDict[curveDataName].Add(therapyDate, curveValues);
                    }
                }
            }

            // Lower views get the same dictionaries as the upper views; a lower curve that has no
            // upper view is skipped here.
            foreach (DataName curveDataName in curveDataDict.Keys)
            {
                UpperCurveViewList[curveDataName].Interval = intervalDict[curveDataName];
                UpperCurveViewList[curveDataName].CurveData = curveDataDict[curveDataName];
                if (RoiCurveViewList.ContainsKey(curveDataName))
                {
                    RoiCurveViewList[curveDataName].Interval = intervalDict[curveDataName];
                    RoiCurveViewList[curveDataName].CurveData = curveDataDict[curveDataName];
                }
            }

            // The mode and event bands follow the curves so both panels show the same day.
            FeedEventInfoViewsWithData(selectedDay);
        }

        /// <summary>
        /// Fills the mode band and the six event bands for the day. Queries run over a window from
        /// one day before the day's date to one day after it, which covers both a calendar day and
        /// a noon-to-noon therapy day. An event type missing from the log's result leaves its bands
        /// with their earlier data.
        /// </summary>
        private void FeedEventInfoViewsWithData(CalendarDay selectedDay)
        {
            if (selectedDay.TherapiesOfTheDay.Count == 0)
            {
                return;
            }

            Dictionary<DataName, Dictionary<DateTime, Data>> parameterInfoDict = new Dictionary<DataName, Dictionary<DateTime, Data>>();
            List<DataName> modeInfoDataNames = new List<DataName>();
            // The mode band gets the history of these four set-change parameters over the window.
            modeInfoDataNames.Add(DataName.EVE_DeviceOperationModeEvent_SetChange_Code_New);
            modeInfoDataNames.Add(DataName.EVE_DeviceOperationModeEvent_SetChange_EprPressureCode);
            modeInfoDataNames.Add(DataName.EVE_DeviceOperationModeEvent_SetChange_RampDuration);
            modeInfoDataNames.Add(DataName.EVE_DeviceOperationModeEvent_SetChange_SetTherapyPressureMin);

            DateTimeRoi dayRoi = new DateTimeRoi(selectedDay.Date.Subtract(TimeSpan.FromDays(1)), selectedDay.Date.AddDays(1));
            foreach (DataName modeInfoDataName in modeInfoDataNames)
            {
                parameterInfoDict.Add(modeInfoDataName, _deviceLogs.Discontinuous.GetParameterHistory(modeInfoDataName, dayRoi));
            }
            curveSetModeInfoViewTop.SetCurveInfoData(parameterInfoDict);
            curveSetModeInfoViewRoi.SetCurveInfoData(parameterInfoDict);

            // The device-state band gets intervals built from the pair of new and previous
            // system-state values.
            IList<DateTimeRoi> deviceStateEventInfoList = _deviceLogs.Discontinuous.GetEventHistory(DataName.EVE_DeviceStateEventSensAwakeEvent_SystemState_New,
                                                                                                    DataName.EVE_DeviceStateEventSensAwakeEvent_SystemState_Previous, dayRoi);
            curveEventInfoDevStateTop.SetCurveInfoData(deviceStateEventInfoList);
            curveEventInfoDevStateRoi.SetCurveInfoData(deviceStateEventInfoList);

            // Apnea, central, obstructive, hypopnea and snoring intervals come from status bits in
            // the continuous log, keyed by the same names the bands were given in the designer.
            Dictionary<DataName, IList<DateTimeRoi>> eventEventDataDict = _deviceLogs.Continuous.GetStatusBitEventHistory(dayRoi);
            if (eventEventDataDict.ContainsKey(DataName.EVE_ResultOfMedData_Human_MASK_ApneaCount))
            {
                curveEventInfoApneaTop.SetCurveInfoData(eventEventDataDict[DataName.EVE_ResultOfMedData_Human_MASK_ApneaCount]);
                curveEventInfoApneaRoi.SetCurveInfoData(eventEventDataDict[DataName.EVE_ResultOfMedData_Human_MASK_ApneaCount]);
            }
            if (eventEventDataDict.ContainsKey(DataName.EVE_ResultOfMedData_Human_MASK_CentrApneaCount))
            {
                curveEventInfoCentrApneaTop.SetCurveInfoData(eventEventDataDict[DataName.EVE_ResultOfMedData_Human_MASK_CentrApneaCount]);
                curveEventInfoCentrApneaRoi.SetCurveInfoData(eventEventDataDict[DataName.EVE_ResultOfMedData_Human_MASK_CentrApneaCount]);
            }
            if (eventEventDataDict.ContainsKey(DataName.EVE_ResultOfMedData_Human_MASK_ObstrApneaCount))
            {
                curveEventInfoObstrApneaTop.SetCurveInfoData(eventEventDataDict[DataName.EVE_ResultOfMedData_Human_MASK_ObstrApneaCount]);
                curveEventInfoObstrApneaRoi.SetCurveInfoData(eventEventDataDict[DataName.EVE_ResultOfMedData_Human_MASK_ObstrApneaCount]);
            }
            if (eventEventDataDict.ContainsKey(DataName.EVE_ResultOfMedData_Human_MASK_FlowLimHipCount))
            {
                curveEventInfoHypopneaTop.SetCurveInfoData(eventEventDataDict[DataName.EVE_ResultOfMedData_Human_MASK_FlowLimHipCount]);
                curveEventInfoHypopneaRoi.SetCurveInfoData(eventEventDataDict[DataName.EVE_ResultOfMedData_Human_MASK_FlowLimHipCount]);
            }
            if (eventEventDataDict.ContainsKey(DataName.EVE_ResultOfMedData_Human_MASK_IsItSnoring))
            {
                curveEventInfoSnoringTop.SetCurveInfoData(eventEventDataDict[DataName.EVE_ResultOfMedData_Human_MASK_IsItSnoring]);
                curveEventInfoSnoringRoi.SetCurveInfoData(eventEventDataDict[DataName.EVE_ResultOfMedData_Human_MASK_IsItSnoring]);
            }
        }

        /// <summary>
        /// Moves the upper panel to a scrolled time and, when that time belongs to another calendar
        /// day, selects that day and loads its data first. Without calendar days only the centre
        /// time moves. In therapy view a time of 13:30 on day D maps to D+1 and 11:00 maps to D;
        /// otherwise the time's own date is used.
        /// </summary>
        private void CheckForNewScrolledDayAndUpdate(DateTime scrolledTimeScaleTime)
        {
            if (CalendarDayView.FirstCalendarDay == null || CalendarDayView.LastCalendarDay == null)
            {
                SetCenterTimeTop(scrolledTimeScaleTime, false);
                return;
            }

            DateTime newSelectedCalendarDay = scrolledTimeScaleTime.Date;
            if (_isTherapyDayView && scrolledTimeScaleTime.Hour >= 12)
            {
                newSelectedCalendarDay = scrolledTimeScaleTime.Date.AddDays(1);
            }
            if ((CalendarDayView.SelectedCalendarDay != null && newSelectedCalendarDay.Date != CalendarDayView.SelectedCalendarDay.Date)
                || CalendarDayView.SelectedCalendarDay == null)
            {
                // The handler is detached while the day is set from here. On_CalendarDayCanged
                // would otherwise load the data a second time and snap the centre to the day's
                // midnight or noon, losing the scrolled position.
                CalendarDayView.DayChanged -= On_CalendarDayCanged;

                // Data is loaded only when the calendar accepts the day; the centre time below
                // moves in either case.
                if (CalendarDayView.SetSelectedDay(newSelectedCalendarDay.Date, true))
                {
                    UpdateCurveData(CalendarDayView.SelectedCalendarDay);
                }

                CalendarDayView.DayChanged += On_CalendarDayCanged;
            }
            SetCenterTimeTop(scrolledTimeScaleTime, false);
        }
        
        /// <summary>
        /// Pushes the upper centre time to the time scale, every upper curve, the mode band, the
        /// six event bands and the ROI, which places its overlay relative to it.
        /// </summary>
        private void UpdateCentralTimeOfUpperCurveView(bool init)
        {
            timeScale.SetCenterTime(_curCentralTimeTop, init);
            foreach (CurveView curveView in UpperCurveViewList.Values)
            {
                curveView.CenterTime = _curCentralTimeTop;
            }
            curveSetModeInfoViewTop.CenterTime = _curCentralTimeTop;

            curveEventInfoDevStateTop.CenterTime = _curCentralTimeTop;
            curveEventInfoApneaTop.CenterTime = _curCentralTimeTop;
            CurveEventInfoCentralApneaTop.CenterTime = _curCentralTimeTop;
            curveEventInfoObstrApneaTop.CenterTime = _curCentralTimeTop;
            curveEventInfoHypopneaTop.CenterTime = _curCentralTimeTop;
            curveEventInfoSnoringTop.CenterTime = _curCentralTimeTop;

            ROI.CenterTimeTop = _curCentralTimeTop;
        }

        /// <summary>
        /// Pushes the lower centre time to the lower scale, curves and bands; the ROI is not
        /// involved here.
        /// </summary>
        private void UpdateCentralTimeOfRoiCurves(bool init)
        {
            timeScaleRoi.SetCenterTime(_curCentralTimeBottom, init);
            foreach (CurveView curveView in RoiCurveViewList.Values)
            {
                curveView.CenterTime = _curCentralTimeBottom;
            }
            curveSetModeInfoViewRoi.CenterTime = _curCentralTimeBottom;

            curveEventInfoDevStateRoi.CenterTime = _curCentralTimeBottom;
            curveEventInfoApneaRoi.CenterTime = _curCentralTimeBottom;
            CurveEventInfoCentralApneaRoi.CenterTime = _curCentralTimeBottom;
            curveEventInfoObstrApneaRoi.CenterTime = _curCentralTimeBottom;
            curveEventInfoHypopneaRoi.CenterTime = _curCentralTimeBottom;
            curveEventInfoSnoringRoi.CenterTime = _curCentralTimeBottom;
        }

        /// <summary>
        /// Re-reads every caption from the translation tables after a language change or a rebuild.
        /// It runs on the UI thread because it is also reached from log events, and it ends with a
        /// refit because translated text changes preferred widths.
        /// </summary>
        private void UpdateTranslations()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(UpdateTranslations));
                return;
            }

            _noDataAvailableView.UpdateTranslation();

            curveSetModeInfoViewTop.UpdateTranslation();
            curveEventInfoDevStateTop.UpdateTranslation();
            curveEventInfoApneaTop.UpdateTranslation();
            CurveEventInfoCentralApneaTop.UpdateTranslation();
            curveEventInfoObstrApneaTop.UpdateTranslation();
            curveEventInfoHypopneaTop.UpdateTranslation();
            curveEventInfoSnoringTop.UpdateTranslation();

            curveSetModeInfoViewRoi.UpdateTranslation();
            curveEventInfoDevStateRoi.UpdateTranslation();
            curveEventInfoApneaRoi.UpdateTranslation();
            CurveEventInfoCentralApneaRoi.UpdateTranslation();
            curveEventInfoObstrApneaRoi.UpdateTranslation();
            curveEventInfoHypopneaRoi.UpdateTranslation();
            curveEventInfoSnoringRoi.UpdateTranslation();

            if (_ribbonCurvesCheckBoxesLeft != null)
            {
                foreach (HCheckBox hCheckBox in _ribbonCurvesCheckBoxesLeft)
                {
                    hCheckBox.Text = TranslationMapping.GetTranslation((DataName) hCheckBox.Value);
                }
            }
            // The button groups exist only after the first ribbon rebuild.
            if (_ribbonAutoAdjustButtonLeftGroup != null)
            {
                _ribbonAutoAdjustButtonLeftGroup.GroupName = TranslationProvider.GetTranslation(TranslationEntryId.SCALE);
            }

            if (_ribbonCurvesCheckBoxesRight != null)
            {
                foreach (HCheckBox hCheckBox in _ribbonCurvesCheckBoxesRight)
                {
                    hCheckBox.Text = TranslationMapping.GetTranslation((DataName) hCheckBox.Value);
                }
            }
            if (_ribbonAutoAdjustButtonRightGroup != null)
            {
                _ribbonAutoAdjustButtonRightGroup.GroupName = TranslationProvider.GetTranslation(TranslationEntryId.SCALE);
            }

            _hCaptionContainerCalendar.LeftCaptionText = TranslationProvider.GetTranslation(TranslationEntryId.CALENDAR);
            _hCaptionContainerKey.LeftCaptionText = TranslationProvider.GetTranslation(TranslationEntryId.KEY);
            CalendarDayView.UpdateTranslation();
            _setsKeyContent.UpdateTranslation();

            continuousViewCombo.UpdateTranslation();

            foreach (CurveView curveView in UpperCurveViewList.Values)
            {
                curveView.UpdateTranslation();
            }

            foreach (CurveView roiCurveView in RoiCurveViewList.Values)
            {
                roiCurveView.UpdateTranslation();
            }

            FitContentAfterTranslation();
        }

        /// <summary>
        /// Checkbox groups and the calendar box are sized from their text, so both are refitted
        /// after new captions are set.
        /// </summary>
        private void FitContentAfterTranslation()
        {
            ResizeWidthCheckBoxGroup();
            FitCalendar();
        }
        
        #region Event Handler
        /// <summary>
        /// The upper scale takes the combo's range; curves and bands follow when the scale raises
        /// VisibleTimeSpanChanged.
        /// </summary>
        private void On_TimeComboChanged(object sender, EventArgs e)
        {
            timeScale.SelectedTimeSpan = continuousViewCombo.SelectedTimeRange;
        }

        /// <summary>
        /// Reacts to new log entries. It re-runs itself on the UI thread when needed, then grows
        /// the ribbon if new curve names appeared, syncs both panels, feeds the calendar with the
        /// event's logs and refits. The curves are shown and stretched only when the log holds
        /// entries.
        /// </summary>
        private void On_ContinuousLogsAdded(object sender, ContinuousLogsEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    On_ContinuousLogsAdded(sender, e);
                }));
                return;
            }

            CheckForChangedLogsAndUpdateRibbon();
            UpdateUpperCurveSelection();
            UpdateRoiCurveSelection();

            CalendarDayView.UpdateContent(e.ContinuousLogs);
            FitCalendar();
            UpdateTranslations();

            if (_deviceLogs.Continuous.GetLogs() == null || _deviceLogs.Continuous.GetLogs().Count == 0)
            {
                SwitchViewToNoData(true);
            }
            else
            {
                SwitchViewToNoData(false);
                AutoFitTopAndBottomCurves();
            }
        }

        private void On_Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other settings changes are ignored.
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
            }
        }

        /// <summary>
        /// Keeps the upper panel at its share of the height below the headline. At 825 pixels with
        /// a 23-pixel headline and a ratio of 0.5 it becomes 401 high; the curves are then
        /// stretched into any free space.
        /// </summary>
        private void On_ContinuousDataView_Resize(object sender, EventArgs e)
        {
            pnlTimeAxeAndCurvesTop.Height = (int) ((Height - _headLine.Height) * _upperCurvePanelRatio);
            AutoFitTopAndBottomCurves();
        }

        /// <summary>
        /// A curve counts as visible only while the view is shown: the curves of a session whose logs
        /// were read behind another page are fitted to their panels when the view shows again, after
        /// the view is laid out.
        /// </summary>
        private void On_ContinuousDataView_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                BeginInvoke(new MethodInvoker(AutoFitTopAndBottomCurves));
            }
        }

        /// <summary>
        /// Applies the new upper selection, stretches curves into free space and redraws the upper
        /// panel and the ROI overlay drawn on it.
        /// </summary>
        private void On_RibbonCheckBoxLeftSideClicked(object sender, EventArgs e)
        {
            UpdateUpperCurveSelection();
            AutoFitTopAndBottomCurves();
            pnlTimeAxeAndCurvesTop.Refresh();
            ROI.Refresh();
        }

        /// <summary>
        /// Same for the lower panel, which has no overlay to redraw.
        /// </summary>
        private void On_RibbonCheckBoxRightSideClicked(object sender, EventArgs e)
        {
            UpdateRoiCurveSelection();
            AutoFitTopAndBottomCurves();
            pnlTimeAxeAndCurvesBottom.Refresh();
        }

        /// <summary>
        /// Gives the visible upper curves equal heights filling the upper scroll panel, then clears
        /// the button's selected state.
        /// </summary>
        private void On_RibbonButton_AutoAdjustLeftClicked(object sender, EventArgs e)
        {
            AutoFitCurvesSymmetric(hCurveScrollPanelTop.Height, UpperCurveViewList);
            _ribbonAutoAdjustButtonLeft.IsSelected = false;
            pnlTimeAxeAndCurvesTop.Refresh();
        }

        /// <summary>
        /// Same for the lower curves and the right button.
        /// </summary>
        private void On_RibbonButton_AutoAdjustRightClicked(object sender, EventArgs e)
        {
            AutoFitCurvesSymmetric(hCurveScrollPanelBottom.Height, RoiCurveViewList);
            _ribbonAutoAdjustButtonRight.IsSelected = false;
            pnlTimeAxeAndCurvesBottom.Refresh();
        }

        private void On_CalendarFoldingChanged(object sender, FoldingEventArgs e)
        {
            white3DBox1.Width = e.ChangedSize.Width + 1; // +1 for making the right border visible
        }

        private void On_CalendarYearOrMonthOpenClosed(object sender, EventArgs e)
        {
            // Opening or closing a year or month changes the calendar's preferred size.
            FitCalendar();
        }

        /// <summary>
        /// Loads the day's data, then centres the upper panel on the day's middle. For a therapy
        /// day running noon to noon that is the date's midnight; for a calendar day it is 12:00.
        /// The init flag is passed to the time scale.
        /// </summary>
        private void On_CalendarDayCanged(object sender, CalendarDayChangedEventArgs e)
        {
            UpdateCurveData(e.NewSelectedDay);
            SetCenterTimeTop(_isTherapyDayView ? e.NewSelectedDay.Date : e.NewSelectedDay.Date.AddHours(12), true);
        }

        /// <summary>
        /// Scrolls the calendar against the wheel delta: one notch up (+120) moves the view 120
        /// pixels up.
        /// </summary>
        private void On_CalendarDayView_MouseWheel(object sender, MouseEventArgs e)
        {
            hCalScrollPanel.ScrollVPosition -= e.Delta;
        }

        private void On_CalendarDayView_MouseLeave(object sender, EventArgs e)
        {
            // Moving focus back to the view stops the calendar from taking further wheel events
            // once the mouse has left it.
            Focus();
        }

        private void On_CalendarDayView_MouseEnter(object sender, EventArgs e)
        {
            CalendarDayView.Focus();
        }

        private void On_RoiTimeSpanChanged(object sender, EventArgs e)
        {
            // The lower scale shows exactly the span the ROI covers on the upper axis.
            timeScaleRoi.SelectedTimeSpan = ROI.RoiTimeSpan;
        }

        private void On_RoiCenterTimeChanged(object sender, EventArgs e)
        {
            // The upper panel is redrawn because the ROI overlay sits on it; the lower panel then
            // follows the ROI's centre.
            pnlTimeAxeAndCurvesTop.Refresh();
            SetCenterTimeBottom(ROI.RoiCenterTime, false);
        }

        /// <summary>
        /// Spreads the upper scale's new span to every upper curve, the ROI and the upper bands, so
        /// all of them cover the same time width.
        /// </summary>
        private void On_UpperScaleTimeSpanChanged(object sender, EventArgs e)
        {
            foreach (CurveView curveView in UpperCurveViewList.Values)
            {
                curveView.VisibleTimeSpan = timeScale.VisibleTimeSpan;
                ROI.Refresh();
            }

            ROI.SetVisibleTimeSpanTop(timeScale.VisibleTimeSpan);
            ROI.Refresh();

            curveSetModeInfoViewTop.VisibleTimeSpan = timeScale.VisibleTimeSpan;
            curveEventInfoDevStateTop.VisibleTimeSpan = timeScale.VisibleTimeSpan;
            curveEventInfoApneaTop.VisibleTimeSpan = timeScale.VisibleTimeSpan;
            CurveEventInfoCentralApneaTop.VisibleTimeSpan = timeScale.VisibleTimeSpan;
            curveEventInfoObstrApneaTop.VisibleTimeSpan = timeScale.VisibleTimeSpan;
            curveEventInfoHypopneaTop.VisibleTimeSpan = timeScale.VisibleTimeSpan;
            curveEventInfoSnoringTop.VisibleTimeSpan = timeScale.VisibleTimeSpan;
        }

        private void On_RoiScaleTimeSpanChanged(object sender, EventArgs e)
        {
            // Spreads the lower scale's new span to every lower curve and the lower bands.
            foreach (CurveView curveView in RoiCurveViewList.Values)
            {
                curveView.VisibleTimeSpan = timeScaleRoi.VisibleTimeSpan;
            }

            curveSetModeInfoViewRoi.VisibleTimeSpan = timeScaleRoi.VisibleTimeSpan;
            curveEventInfoDevStateRoi.VisibleTimeSpan = timeScaleRoi.VisibleTimeSpan;
            curveEventInfoApneaRoi.VisibleTimeSpan = timeScaleRoi.VisibleTimeSpan;
            CurveEventInfoCentralApneaRoi.VisibleTimeSpan = timeScaleRoi.VisibleTimeSpan;
            curveEventInfoObstrApneaRoi.VisibleTimeSpan = timeScaleRoi.VisibleTimeSpan;
            curveEventInfoHypopneaRoi.VisibleTimeSpan = timeScaleRoi.VisibleTimeSpan;
            curveEventInfoSnoringRoi.VisibleTimeSpan = timeScaleRoi.VisibleTimeSpan;
        }

        private void On_timeScale_Resize(object sender, EventArgs e)
        {
            // The ROI receives the width of the upper time axis each time the axis is resized.
            ROI.SetWidthOfTimeAxisTop(timeScale.Width);
        }

        private void On_TimeScale_CenterTimeChanged(object sender, TimeChangedEventArgs e)
        {
            // Scrolling the upper axis may cross into another calendar day;
            // CheckForNewScrolledDayAndUpdate selects it and moves the centre.
            CheckForNewScrolledDayAndUpdate(e.NewTimeValue);
        }

        private void On_UpperCurveScrollBarVisibilityChanged(object sender, ScrollBarVisibleChangedEventArg e)
        {
            // The top filler and the odd-numbered fillers pad the upper header and bands by the
            // width of the vertical scroll bar; the even-numbered ones serve the lower panel.
            pnlHscrollWidthFiller.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller3.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller5.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller7.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller9.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller11.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller13.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller15.Visible = e.VscrollBarIsVisible;
        }

        private void On_RoiCurveScrollBarVisibilityChanged(object sender, ScrollBarVisibleChangedEventArg e)
        {
            pnlHscrollWidthFiller2.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller4.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller6.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller8.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller10.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller12.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller14.Visible = e.VscrollBarIsVisible;
            pnlHscrollWidthFiller16.Visible = e.VscrollBarIsVisible;
        }

        private void On_UpperCurveScrollingStarts(object sender, EventArgs e)
        {
            // The overlay is hidden while the upper curves scroll vertically and shown and redrawn
            // again in On_UpperCurveScrolled.
            ROI.Visible = false;
        }

        private void On_UpperCurveScrolled(object sender, EventArgs e)
        {
            ROI.Refresh();
            ROI.Visible = true;
            pnlTimeAxeAndCurvesTop.Refresh();
        }

        private void On_BottomCurveScrolled(object sender, EventArgs e)
        {
            pnlTimeAxeAndCurvesBottom.Refresh();
        }

        private void On_pnlTimeAxeAndCurvesTop_Resize(object sender, EventArgs e)
        {
            // The ROI overlay always spans the full height of the upper panel.
            ROI.Height = pnlTimeAxeAndCurvesTop.Height;
        }

        /// <summary>
        /// Applies a manual height change to an upper curve. If empty space remains below the
        /// curves, the curves up to and including the changed one keep their heights and only the
        /// curves after it are scaled to fill the rest. In a 400-pixel panel with A at 100, B
        /// changed to 150 and C and D at 50 each, C and D share the remaining 150 and become 75
        /// each.
        /// </summary>
        private void On_Upper_CurveView_HeightChanged(object sender, CurveHeightChangedEventArgs e)
        {
            var changedCurveView = sender as CurveView;
            if (changedCurveView != null)
            {
                pnlTimeAxeAndCurvesTop.SuspendLayout();
                changedCurveView.Height = e.NewHeight;

                if (hCurveScrollPanelTop.Height > hCurveScrollPanelTop.ScrollContentHeight)
                {
                    bool wasChangedCurveViewReached = false;
                    int heightOfAllVisibleCurves = 0;

                    Dictionary<DataName, CurveView> listOfAllOtherCurveViews = new Dictionary<DataName, CurveView>();
                    foreach (DataName dataName in UpperCurveViewList.Keys)
                    {
                        if (wasChangedCurveViewReached)
                        {
                            listOfAllOtherCurveViews.Add(dataName, UpperCurveViewList[dataName]);
                        }
                        else
                        {
                            if (UpperCurveViewList[dataName].Visible)
                            {
                                heightOfAllVisibleCurves += UpperCurveViewList[dataName].Height;
                            }
                        }

                        if (dataName == changedCurveView.CurveDataName)
                        {
                            wasChangedCurveViewReached = true;
                        }
                    }
                    // Hidden views in the list after the changed one are skipped by
                    // AutoFitCurvesProportional, which works only on visible curves.
                    AutoFitCurvesProportional(hCurveScrollPanelTop.Height - heightOfAllVisibleCurves, listOfAllOtherCurveViews);
                }
            }
            FitUpperScrollContentHeight();
            ROI.Refresh();
            pnlTimeAxeAndCurvesTop.ResumeLayout();
        }

        private void On_CurveView_CenterTimeChanged(object sender, TimeChangedEventArgs e)
        {
            CheckForNewScrolledDayAndUpdate(e.NewTimeValue);
        }

        /// <summary>
        /// Lower counterpart of the upper height handler. It splits the views the same way at the
        /// changed curve and rescales the ones after it only when the lower panel has empty space
        /// left; both panels are redrawn before and after.
        /// </summary>
        private void On_Roi_CurveView_HeightChanged(object sender, EventArgs e)
        {
            pnlTimeAxeAndCurvesBottom.Refresh();
            FitRoiScrollContentHeight();
            var changedCurveView = sender as CurveView;
            if (changedCurveView != null)
            {
                bool wasChangedCurveViewReached = false;
                int heightOfAllVisibleCurves = 0;

                Dictionary<DataName, CurveView> listOfAllOtherCurveViews = new Dictionary<DataName, CurveView>();
                foreach (DataName dataName in RoiCurveViewList.Keys)
                {
                    if (wasChangedCurveViewReached)
                    {
                        listOfAllOtherCurveViews.Add(dataName, RoiCurveViewList[dataName]);
                    }
                    else
                    {
                        if (RoiCurveViewList[dataName].Visible)
                        {
                            heightOfAllVisibleCurves += RoiCurveViewList[dataName].Height;
                        }
                    }

                    if (dataName == changedCurveView.CurveDataName)
                    {
                        wasChangedCurveViewReached = true;
                    }
                }
                if (hCurveScrollPanelBottom.Height > hCurveScrollPanelBottom.ScrollContentHeight)
                {
                    pnlTimeAxeAndCurvesBottom.SuspendLayout();
                    AutoFitCurvesProportional(hCurveScrollPanelBottom.Height - heightOfAllVisibleCurves, listOfAllOtherCurveViews);
                    pnlTimeAxeAndCurvesBottom.ResumeLayout();
                }
            }
            pnlTimeAxeAndCurvesBottom.Refresh();
        }

        private void On_pnlRoiViewTouch_MouseEnter(object sender, EventArgs e)
        {
            // The cursor change applies to the whole view while the mouse is over the touch panel.
            Cursor = new Cursor(Properties.Resources.hand_open.Handle);
        }

        private void On_pnlRoiViewTouch_MouseDown(object sender, MouseEventArgs e)
        {
            Cursor = new Cursor(Properties.Resources.hand_pressed.Handle);
            // Screen coordinates are stored so the drag keeps working when the mouse leaves the
            // touch panel.
            _mouseYpositionAtPressTime = MousePosition.Y;
            _curvesTopHeightAtMousePress = pnlTimeAxeAndCurvesTop.Height;
        }

        private void On_pnlRoiViewTouch_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// While the left button is held, the border between the two panels follows the mouse. The
        /// new upper height is the height at press time plus the vertical distance moved, capped so
        /// the lower panel keeps its minimum height. With a height of 825, a 23-pixel headline and
        /// a lower minimum of 105, the cap is 697. The resulting ratio is stored so later resizes
        /// keep the split.
        /// </summary>
        private void On_pnlRoiViewTouch_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int yDiffMouseDragSinceBeginning = _mouseYpositionAtPressTime - MousePosition.Y;
                int newCurvesTopHeight = _curvesTopHeightAtMousePress - yDiffMouseDragSinceBeginning;

                if (newCurvesTopHeight > Height - pnlTimeAxeAndCurvesBottom.MinimumSize.Height - _headLine.Height)
                {
                    newCurvesTopHeight = Height - pnlTimeAxeAndCurvesBottom.MinimumSize.Height - _headLine.Height;
                }

                _upperCurvePanelRatio = (float) newCurvesTopHeight / (Height - _headLine.Height);
                pnlTimeAxeAndCurvesTop.Height = newCurvesTopHeight;
                AutoFitTopAndBottomCurves();
                // The ROI overlay is set to the upper panel's height after that panel has been
                // resized.
                ROI.Height = pnlTimeAxeAndCurvesTop.Height;

                pnlTimeAxeAndCurvesTop.Refresh();
                ROI.Refresh();
                pnlTimeAxeAndCurvesBottom.Refresh();
            }
        }

        private void On_pnlRoiViewTouch_MouseUp(object sender, MouseEventArgs e)
        {
            // Back to the open-hand cursor once the drag ends, because the mouse is still over the
            // touch panel.
            Cursor = new Cursor(Properties.Resources.hand_open.Handle);
        }
        #endregion
    }
}
