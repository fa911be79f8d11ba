/*
 * Hosts the statistics screen: a calendar of available days on the left, box plots in the left
 * split panel, and histogram, compliance and pressure-evaluation panels on the right, with a
 * no-data view shown in place of all of them when the statistic has no dates. Assigning DeviceLogs
 * picks which right-hand panels are active and then assigns Statistics, which subscribes to the
 * statistic's read event; each read runs CheckForModification on the UI thread, rebuilding the
 * ribbon checkboxes when data names change and refreshing the calendar when dates change. Checkbox
 * clicks, calendar days, box-plot days and histogram selections are republished as this control's
 * events. The right-hand caption containers behave as an accordion: expanding one folds the open
 * others, and the folding handlers recompute the splitter distance and panel 2 minimum width.
 * Static helpers at the end scale unit-based raw values and compute axis labelings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceLogs;
using DeviceLogs.Statistic;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoCaptionContainer;
using DorneMex.LayoutControls.QuatenoRibbon;
using TaldaLix;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using log4net;
using easySET.LookupTablesXml;
using easySET.Printings;
using easySET.Properties;
using easySET.Views.Calendar;
using easySET.Views.RibbonControls;

namespace easySET.Views.StatisticsViews
{
    public partial class StatisticsView : UserControl
    {
        #region logging

        /// <summary>
        /// Logger for the class; CheckForModification is the only place that writes to it.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Events

        /// <summary>
        /// Raised with the enabled and checked ribbon data names, both after the ribbon is rebuilt
        /// and after any checkbox click.
        /// </summary>
        public event EventHandler<SelectedDataNamesEventArgs> SelectedDataNamesChanged;
        /// <summary>
        /// Raised only when the statistic's dates differ from the stored list.
        /// </summary>
        public event EventHandler<AvailableDatesEventArgs> AvailableDatesChanged;
        /// <summary>
        /// Forwards the histogram view's own selection change, with this control as sender.
        /// </summary>
        public event EventHandler<SelectedDataNameEventArgs> SelectedHistogramDataNameChanged;
        /// <summary>
        /// Raised when the user picks a day in the calendar; the second argument of the event args
        /// is null here.
        /// </summary>
        public event EventHandler<SelectedDayEventArgs> SelectedCalendarDayChanged;
        /// <summary>
        /// Raised when the box-plot view reports a selected day; the calendar is moved to that day
        /// without raising SelectedCalendarDayChanged.
        /// </summary>
        public event EventHandler<SelectedDayEventArgs> SelectedBoxPlotsChanged;

        #endregion

        #region Fields

        /// <summary>
        /// Ribbon page passed in by the caller; its controls are cleared and refilled whenever the
        /// statistic's data names change.
        /// </summary>
        private readonly HRibbonPage _ribbonPage;
        /// <summary>
        /// Last data names seen; compared with the statistic's names to decide whether the ribbon
        /// must be rebuilt.
        /// </summary>
        private List<DataName> _availableDataNames = new List<DataName>();
        /// <summary>
        /// Last dates seen; a difference triggers AvailableDatesChanged and a calendar refresh.
        /// </summary>
        private List<DateTime> _availableDates = new List<DateTime>();
        private IStatistic _statistic;
        /// <summary>
        /// One checkbox per available data name; SelectedBoxPlots and UpdateTranslations read each
        /// checkbox's Value as a DataName.
        /// </summary>
        private readonly List<HCheckBox> _ribbonCheckBoxes = new List<HCheckBox>();

        /// <summary>
        /// Recreated on every ribbon rebuild; stays null until the first rebuild, which
        /// UpdateTranslations checks for.
        /// </summary>
        private RibbonButtonGroup _ribbonAutoAdjustButtonGroup;
        private RibbonButton _ribbonAutoAdjustButton;

        /// <summary>
        /// True while the splitter must not follow the mouse; set by the folding handlers and
        /// FitRightSplitter, read by the splitter mouse handlers.
        /// </summary>
        private bool _noSplitterMovement;
        /// <summary>
        /// Whether each right-hand panel counts in FitRightSplitter's width sums; the histogram
        /// flag is never changed here, the other two are set by the DeviceLogs setter.
        /// </summary>
        private bool _histogramActive = true;
        private bool _complianceActive;
        private bool _evaluationActive;

        /// <summary>
        /// Write-only. Moves the StatisticRead subscription from the old statistic to the new one
        /// and refreshes the view. UpdateForNewDevice runs before the new subscription is made, so
        /// the first check against the new statistic happens right here through a synchronous
        /// Invoke when needed.
        /// </summary>
        public IStatistic Statistics
        {
            set
            {
                if (_statistic != null)
                {
                    // Detach from the old statistic first so its reads no longer refresh this
                    // view.
                    _statistic.StatisticRead -= On_Statistics_StatisticRead;
                }
                _statistic = value;
                boxPlotsBorderView.Statistic = _statistic;
                // Clears the calendar and re-runs the ribbon and date checks against the new
                // statistic.
                UpdateForNewDevice();

                if (_statistic != null)
                {
                    _histogramView.Statistic = _statistic;
                    _statistic.StatisticRead += On_Statistics_StatisticRead;
                }
                else
                {
                    // No statistic means nothing to show, so the no-data view replaces the data
                    // layout.
                    ChangeViewToDataAvailable(false);
                }
            }
        }

        /// <summary>
        /// Day last chosen in the calendar or the box plots; the calendar path strips the time part
        /// before storing it.
        /// </summary>
        public DateTime SelectedDate { get; private set; }
        /// <summary>
        /// Data names of checkboxes that are both enabled and checked, cast back from each
        /// checkbox's Value; an empty list when none qualify.
        /// </summary>
        private List<DataName> SelectedBoxPlots
        {
            get
            {
                return _ribbonCheckBoxes?.Where((HCheckBox hCheckBox) =>
                {
                    return ((Control) hCheckBox).Enabled && hCheckBox.Checked;
                })
                    .Select(hCheckBox => (DataName) hCheckBox.Value)
                    .ToList() ?? new List<DataName>();
            }
        }

        /// <summary>
        /// A null log or one without Statistic leaves the panels as they are; the pressure evaluation
        /// takes its curves in any case.
        /// Compliance is shown only for TREND3 devices, and pressure evaluation only for file
        /// sources.
        /// </summary>
        public BaseDeviceLog DeviceLogs
        {
            set
            {
                var deviceLogs = value;
                // The evaluation view gets the continuous logs even when Statistic is null, and
                // null when the log itself is null.
                _evaluationView.ContinuousLogs = deviceLogs?.Continuous;
                if (deviceLogs?.Statistic != null)
                {
                    // Compliance and pressure evaluation are only offered for this device group;
                    // every other group hides and collapses both panels.
                    if (deviceLogs.DeviceIdentity.GroupName == DeviceGroupName.Trend3)
                    {
                        // A missing compliance keeps whatever the compliance view already showed,
                        // yet the panel is still made visible and active.
                        if (deviceLogs.Compliance != null)
                        {
                            _complianceView.Compliance = deviceLogs.Compliance;
                        }
                        _hCaptionContainerCompliance.Visible = true;
                        _complianceActive = true;

                        // True for a file connection, or when the directory processor reports a
                        // SmartSet33File source; a null processor counts as false unless the
                        // connection is a file.
                        var isThreeDotThreeDeviceFile = deviceLogs.DeviceIdentity.ConnectionType == ConnectionType.File ||
                            deviceLogs.DeviceIdentity.DirectoryProcessor?.FileType == EnumFileSourceType.SmartSet33File;
                        _hCaptionContainerPressEvaluation.Visible = isThreeDotThreeDeviceFile;

                        // A hidden panel is also folded, so the width sums and the other panels'
                        // folding handlers treat it as collapsed.
                        if (!isThreeDotThreeDeviceFile)
                        {
                            _hCaptionContainerPressEvaluation.IsCollapsed = true;
                        }

                        // The panel is active only when shown, so only then does its width enter
                        // FitRightSplitter.
                        _evaluationActive = isThreeDotThreeDeviceFile;
                    }
                    else
                    {
                        _hCaptionContainerCompliance.Visible = false;
                        _hCaptionContainerCompliance.IsCollapsed = true;
                        _complianceActive = false;

                        _hCaptionContainerPressEvaluation.Visible = false;
                        _hCaptionContainerPressEvaluation.IsCollapsed = true;
                        _evaluationActive = false;
                    }

                    // Assigned last, so the refresh it triggers sees the active flags set above
                    // when FitRightSplitter sums the panel widths.
                    Statistics = deviceLogs.Statistic;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Sets up the child views, registers them with the shared Printer instance, hooks settings
        /// and splitter mouse handling, and translates the captions. No ribbon content is created
        /// here; that waits until a statistic with data names is assigned.
        /// </summary>
        public StatisticsView(HRibbonPage ribbonPage)
        {
            // Must run first: every field used below is created by the designer code.
            InitializeComponent();

            // Hands this view and two child views to the Printer singleton, which is shared
            // application-wide.
            BaseSingleton<Printer>.Instance.StatisticView = this;
            BaseSingleton<Printer>.Instance.CompliancesView = _complianceView;
            BaseSingleton<Printer>.Instance.EvaluationView = _evaluationView;

            // Back references so the histogram and box-plot views can reach this control.
            _histogramView.StatisticView = this;
            boxPlotsBorderView.StatisticView = this;

            _ribbonPage = ribbonPage;

            // Settings event; only language changes are acted on, by retranslating.
            Settings.Default.PropertyChanged += On_Settings_PropertyChanged;

            // Starting distance only; FitRightSplitter sets the real distance from the panel
            // widths once data arrives.
            _splitContainer.SplitterDistance = 1000;

            RegisterSplitterMouseMoving();

            // The Init methods run before UpdateTranslations so the captions they configure are
            // then translated; the auto-adjust group does not exist yet and is skipped there.
            InitCalendarView();
            InitHistogramView();
            InitComplianceView();
            InitPressureEvaluationView();
            UpdateTranslations();
            boxPlotsBorderView.SelectionChanged += BoxPlotsBorderViewSelectionChanged;
            _histogramView.SelectedDataNameChanged += histogramView_SelectedDataNameChanged;
        }

        #endregion

        #region public

        /// <summary>
        /// Looks up the box-plot control for a data name by delegating to the box-plot container.
        /// </summary>
        public BoxPlotView GetBoxPlot(DataName boxPlotName)
        {
            return boxPlotsBorderView.GetBoxPlot(boxPlotName);
        }

        #endregion

        #region private

        #region Data handling

        /// <summary>
        /// Marshals itself onto the UI thread, clears the calendar so days from the previous
        /// statistic disappear, then runs the full modification check.
        /// </summary>
        private void UpdateForNewDevice()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateForNewDevice));
                return;
            }
            CalendarDayView.Clear();
            CheckForModification();
        }

        /// <summary>
        /// Refreshes the view after a statistic change or read: rebuilds the ribbon if data names
        /// changed, toggles the no-data view, updates the calendar when dates changed, and refits
        /// the right splitter. Marshals itself to the UI thread first.
        /// </summary>
        private void CheckForModification()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CheckForModification));
                return;
            }
            try
            {
                // A rebuilt ribbon has all new checkboxes checked, so listeners are told about the
                // new selection right away.
                if (CheckForChangedStatisticsAndUpdateRibbon())
                {
                    SelectedDataNamesChanged?.Raise(this, new SelectedDataNamesEventArgs(SelectedBoxPlots));
                }

                var newAvailableDates = _statistic.GetAllDates();

                // An empty date list shows the no-data view and hides the calendar, splitter and
                // left box.
                ChangeViewToDataAvailable(newAvailableDates.Count > 0);

                // Only a changed date set is stored, published and pushed into the calendar;
                // unchanged dates skip the calendar refit.
                if (!_availableDates.ScrambledEquals(newAvailableDates))
                {
                    _availableDates = newAvailableDates;
                    AvailableDatesChanged?.Raise(this, new AvailableDatesEventArgs(_availableDates));
                    CalendarDayView.UpdateContent(_availableDates);
                    FitCalendar();
                }

                // Runs on every check, because the active panels may have changed even when dates
                // did not.
                FitRightSplitter();
            }
            catch (Exception e)
            {
                // Any exception in the steps above is logged and swallowed; the view keeps
                // whatever state it had reached.
                Log.Error("Fehler beim prüfen von Modifikationen...", e);
            }
        }

        /// <summary>
        /// Toggles between the data layout and the no-data view; the splitter, calendar and left
        /// box always get the opposite visibility of the no-data view.
        /// </summary>
        private void ChangeViewToDataAvailable(bool dataIsAvailable)
        {
            if (dataIsAvailable)
            {
                _splitContainer.Visible = true;
                CalendarDayView.Visible = true;
                white3DBoxLeftContainer.Visible = true;
                noDataAvailableView.Visible = false;
            }
            else
            {
                _splitContainer.Visible = false;
                CalendarDayView.Visible = false;
                white3DBoxLeftContainer.Visible = false;
                noDataAvailableView.Visible = true;
            }
        }

        /// <summary>
        /// Returns true when the statistic's data names differ from the stored ones, after
        /// rebuilding the ribbon: checkbox groups, the auto-adjust button group, and equal group
        /// widths. Returns false and leaves the ribbon untouched otherwise. Called off the UI
        /// thread, it runs itself through Invoke and unboxes the result.
        /// </summary>
        private bool CheckForChangedStatisticsAndUpdateRibbon()
        {
            if (InvokeRequired)
            {
                return (bool)Invoke(new Func<bool>(CheckForChangedStatisticsAndUpdateRibbon));
            }
            var toCheckAvailableDataNames = _statistic.GetAllDataNames();

            if (!toCheckAvailableDataNames.ScrambledEquals(_availableDataNames))
            {
                _availableDataNames = toCheckAvailableDataNames;
                // Removes every control on the page, including the previous auto-adjust group,
                // before new ones are added.
                _ribbonPage.Controls.Clear();
                // Detaches click handlers while the list still holds the old checkboxes; after
                // Clear they could no longer be reached.
                UnRegisterCheckboxListener();
                _ribbonCheckBoxes.Clear();
                if (_statistic != null)
                {
                    // Fills the now empty list with one checked checkbox per data name.
                    AddNewRibbonCheckBoxes(_ribbonCheckBoxes);

                    foreach (var hCheckBox in _ribbonCheckBoxes)
                    {
                        hCheckBox.CheckedUnchecked += On_RibbonCheckBoxClicked;
                    }

                    // The auto-adjust group is added after the checkbox groups and brought to
                    // front, so with left docking it sits to the right of them.
                    _ribbonAutoAdjustButtonGroup = new RibbonButtonGroup();
                    _ribbonAutoAdjustButton = CreateNewAutoAdjustButton();
                    _ribbonAutoAdjustButton.ButtonClick += On_RibbonButton_AutoAdjustClicked;
                    _ribbonAutoAdjustButtonGroup.AddRibbonButtonColOne(_ribbonAutoAdjustButton);
                    _ribbonPage.Controls.Add(_ribbonAutoAdjustButtonGroup);

                    _ribbonAutoAdjustButtonGroup.Dock = DockStyle.Left;
                    _ribbonAutoAdjustButtonGroup.BringToFront();
                    _ribbonAutoAdjustButtonGroup.Enabled = true;
                    _ribbonAutoAdjustButtonGroup.ButtonAlignmentColOne = ContentAlignment.MiddleCenter;
                }

                // Equalizes group widths; with no statistic no groups exist and nothing changes.
                ResizeWidthCheckBoxGroup();
                return true;
            }

            return false;
        }
        #endregion

        #region Ribbon

        /// <summary>
        /// Detaches the click handler from every checkbox currently in the list.
        /// </summary>
        private void UnRegisterCheckboxListener()
        {
            foreach (var hCheckBox in _ribbonCheckBoxes)
            {
                hCheckBox.CheckedUnchecked -= On_RibbonCheckBoxClicked;
            }
        }

        /// <summary>
        /// Fills the given list with one checkbox per available data name, opening a new ribbon
        /// group whenever the current one reports IsFull. Every checkbox starts enabled and checked
        /// with the same image, color and font set. Example: if a group held three boxes and there
        /// were five names, the first three would go to group one and the other two to a second
        /// group.
        /// </summary>
        private void AddNewRibbonCheckBoxes(List<HCheckBox> curRibbonStatisticsCheckBoxes)
        {
            var checkboxGroup = AddNewCheckboxGroup();

            foreach (var dataName in _availableDataNames)
            {
                if (checkboxGroup.IsFull)
                {
                    checkboxGroup = AddNewCheckboxGroup();
                }

                // Caption is the translated data name; the DataName passed here is what
                // SelectedBoxPlots and UpdateTranslations later read back from the checkbox's
                // Value.
                var checkBox = checkboxGroup.AddCheckBox(dataName, TranslationMapping.GetTranslation(dataName));

                // Image per checkbox state: the checked-normal state uses the orange background,
                // the unchecked and mouse-over states the black one, and the active and inactive
                // states the eye icons.
                var checkBoxImages = new Dictionary<HControlImageName, Image>
                {
                    {
                        HControlImageName.CHECKED_NORMAL,
                        Resources.CheckBox_IconBackground_Orange2
                    },
                    {
                        HControlImageName.UNCHECKED_NORMAL,
                        Resources.CheckBox_IconBackground_Black2
                    },
                    {
                        HControlImageName.UNCHECKED_MOUSEOVER,
                        Resources.CheckBox_IconBackground_Black2
                    },
                    {
                        HControlImageName.CHECKED_MOUSEOVER,
                        Resources.CheckBox_IconBackground_Black2
                    },
                    {
                        HControlImageName.CHECKED_ACTIVE,
                        Resources.CheckBoxEye_normal
                    },
                    {
                        HControlImageName.UNCHECKED_ACTIVE,
                        Resources.CheckBoxEye_normal
                    },
                    {
                        HControlImageName.UNCHECKED_ACTIVE_MOUSEOVER,
                        Resources.CheckBoxEye_mousover
                    },
                    {
                        HControlImageName.UNCHECKED_INACTIVE,
                        Resources.CheckBoxEye_inactive
                    }
                };

                checkBox.SetImages(checkBoxImages);
                // New checkboxes start checked, so every data name is selected after a rebuild.
                checkBox.Checked = true;
                checkBox.Enabled = true;
                checkBox.TextColorChecked = EasySetTheme.White;
                checkBox.TextColorUnchecked = EasySetTheme.LightGrey;
                checkBox.TextColorDisabled = EasySetTheme.DarkGrey;
                checkBox.TextColorHover = EasySetTheme.White;
                checkBox.Font = EasySetTheme.SegoeUiRegular10;
                // Repaints with the images, colors and font just set.
                checkBox.Refresh();
                curRibbonStatisticsCheckBoxes.Add(checkBox);
            }
        }

        /// <summary>
        /// Creates an empty group on the ribbon page. Docking left and bringing it to front makes
        /// it dock after the existing controls, so each new group lands to the right of the earlier
        /// ones.
        /// </summary>
        private RibbonCheckBoxGroup AddNewCheckboxGroup()
        {
            var checkboxGroup = new RibbonCheckBoxGroup();
            _ribbonPage.Controls.Add(checkboxGroup);

            checkboxGroup.Dock = DockStyle.Left;
            checkboxGroup.BringToFront();
            checkboxGroup.Enabled = true;

            return checkboxGroup;
        }

        /// <summary>
        /// Builds the auto-adjust button with images for four states; it starts enabled and not
        /// selected. The click handler is attached by the caller.
        /// </summary>
        private RibbonButton CreateNewAutoAdjustButton()
        {
            var autoAdjustVerticalButton = new RibbonButton();
            var autoAdjustVerticalButtonImages = new Dictionary<HControlImageName, Image>
            {
                {
                    HControlImageName.UNCHECKED_MOUSEOVER,
                    Resources.auto_vertical_fit_normal
                },
                {
                    HControlImageName.UNCHECKED_NORMAL,
                    Resources.auto_vertical_fit_inactive
                },
                {
                    HControlImageName.CHECKED_NORMAL,
                    Resources.auto_vertical_fit_pressed
                },
                {
                    HControlImageName.CHECKED_MOUSEOVER,
                    Resources.auto_vertical_fit_mouseover
                }
            };
            autoAdjustVerticalButton.SetImages(autoAdjustVerticalButtonImages);
            autoAdjustVerticalButton.Enabled = true;
            autoAdjustVerticalButton.IsSelected = false;
            return autoAdjustVerticalButton;
        }

        /// <summary>
        /// Gives all checkbox groups on the page the largest minimum width among them. Example:
        /// groups needing 80 and 120 both become 120 wide.
        /// </summary>
        private void ResizeWidthCheckBoxGroup()
        {
            var maxCheckBoxGroupWidth = 0;
            foreach (var checkBoxGroup in _ribbonPage.Controls.OfType<RibbonCheckBoxGroup>())
            {
                var newWidth = checkBoxGroup.GetMinWidth();
                if (newWidth > maxCheckBoxGroupWidth)
                {
                    maxCheckBoxGroupWidth = newWidth;
                }
            }

            foreach (var checkBoxGroup in _ribbonPage.Controls.OfType<RibbonCheckBoxGroup>())
            {
                checkBoxGroup.Width = maxCheckBoxGroupWidth;
            }
        }

        #endregion

        #region translation

        /// <summary>
        /// Reapplies the current language to ribbon checkboxes, the auto-adjust group name, every
        /// caption and every child view. Marshals to the UI thread first.
        /// </summary>
        private void UpdateTranslations()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateTranslations));
                return;
            }
            noDataAvailableView.UpdateTranslation();
            // Checkbox captions are recomputed from each box's DataName Value rather than from the
            // stored names list.
            if (_ribbonCheckBoxes != null)
            {
                foreach (var checkBox in _ribbonCheckBoxes)
                {
                    checkBox.Text = TranslationMapping.GetTranslation((DataName)checkBox.Value);
                }
            }

            if (_ribbonAutoAdjustButtonGroup != null)
            {
                _ribbonAutoAdjustButtonGroup.GroupName =
                    TranslationProvider.GetTranslation(TranslationEntryId.AutoAdjust);
            }

            _hCaptionContainerCalendar.LeftCaptionText = TranslationProvider.GetTranslation(TranslationEntryId.Calendar);
            _hCaptionContainerKey.LeftCaptionText = TranslationProvider.GetTranslation(TranslationEntryId.KeyString);
            _hCaptionContainerHistogram.LeftCaptionText =
                TranslationProvider.GetTranslation(TranslationEntryId.Histogram);

            _hCaptionContainerCompliance.LeftCaptionText =
                TranslationProvider.GetTranslation(TranslationEntryId.ComplianceSymbol);

            _hCaptionContainerPressEvaluation.LeftCaptionText =
                TranslationProvider.GetTranslation(TranslationEntryId.PressureEvaluationSymbol);

            CalendarDayView.UpdateTranslation();
            _setsKeyContent.UpdateTranslation();
            // Calendar width depends on translated text, so it is refitted after the calendar and
            // key have translated.
            FitContentAfterTranslation();

            boxPlotsBorderView.UpdateTranslations();
            _histogramView.UpdateTranslations();
            _complianceView.UpdateTranslations();
            _evaluationView.UpdateTranslations();
        }

        /// <summary>
        /// Only the calendar is resized after a language change.
        /// </summary>
        private void FitContentAfterTranslation()
        {
            FitCalendar();
        }

        #endregion

        #region dataView

        /// <summary>
        /// Styles the calendar and key captions, places the calendar inside the scroll panel, hooks
        /// calendar events and sizes the key container to its content.
        /// </summary>
        private void InitCalendarView()
        {
            _hCaptionContainerCalendar.Font = EasySetTheme.SegoeUiSemiBold10;
            _hCaptionContainerCalendar.CaptionImage = Resources.Histogram_Logo2;
            _hCaptionContainerCalendar.CollapseDirection = CollapseDirection.Right;
            _hCaptionContainerCalendar.FoldingChanged += On_CalendarFoldingChanged;
            _hCaptionContainerKey.Font = EasySetTheme.SegoeUiSemiBold10;
            _hCaptionContainerKey.LeftTextXpos = 5;


            // The scroll panel now hosts the calendar; FitCalendar later tells it the content
            // height.
            hCalScrollPanel.ScrollContent = CalendarDayView;
            CalendarDayView.YearOrMonthOpenClosed += On_CalendarYearOrMonthOpenClosed;
            CalendarDayView.DayChanged += On_CalendarDayChanged;
            // Overrides the designer value, which was false.
            CalendarDayView.ShowEmptyDays = true;

            // Key height is the key content's preferred height plus the caption's preferred height
            // plus 20 from the 10-pixel top and bottom padding of the key's content panel.
            _hCaptionContainerKey.Height = _setsKeyContent.PreferredSize.Height +
                                           _hCaptionContainerKey.PreferredSize.Height +
                                           _hCaptionContainerKey.PanelContent.Padding.Top +
                                           _hCaptionContainerKey.PanelContent.Padding.Bottom;
        }

        /// <summary>
        /// Sets the scrollable height to the calendar's preferred height, then fits the left box
        /// width.
        /// </summary>
        private void FitCalendar()
        {
            hCalScrollPanel.ScrollContentHeight = CalendarDayView.PreferredSize.Height;
            SetCalendarWidth();
        }

        /// <summary>
        /// Left box width is the largest of the calendar width including scroll bar space, the
        /// calendar caption width, the key content width with padding, and the key caption width.
        /// Example: calendar 120 plus scroll bar 17 gives 137, caption 100, key 96 plus 20 gives
        /// 116, key caption 90, so the box becomes 137.
        /// </summary>
        private void SetCalendarWidth()
        {
            var calWith = CalendarDayView.PreferredSize.Width + hCalScrollPanel.ScrollBarSpace.Width;
            var calCaptionWith = _hCaptionContainerCalendar.PreferredSize.Width;
            var greaterCalendarWidth = calWith > calCaptionWith ? calWith : calCaptionWith;

            var newSetKeyWidth = _setsKeyContent.PreferredSize.Width + _hCaptionContainerKey.PanelContent.Padding.Left +
                                 _hCaptionContainerKey.PanelContent.Padding.Right;
            var newRightWidth =
                newSetKeyWidth > _hCaptionContainerKey.PreferredSize.Width
                    ? newSetKeyWidth
                    : _hCaptionContainerKey.PreferredSize.Width;

            white3DBoxLeftContainer.Width = greaterCalendarWidth > newRightWidth
                ? greaterCalendarWidth
                : newRightWidth;
        }

        /// <summary>
        /// Places the histogram view inside its caption container at runtime, styles the caption,
        /// lets it fill the remaining right-hand space and attaches its folding listeners.
        /// </summary>
        private void InitHistogramView()
        {
            _hCaptionContainerHistogram.PanelContent.Controls.Add(_histogramView);
            _hCaptionContainerHistogram.Font = EasySetTheme.SegoeUiSemiBold10;
            _hCaptionContainerHistogram.CaptionImage = Resources.Ribbon_Statistics_active;
            _hCaptionContainerHistogram.Dock = DockStyle.Fill;
            RegisterHistogramContainerListener();
        }

        /// <summary>
        /// Starts collapsed and docked right; sending it to the back makes it dock before the
        /// filling histogram, so it stays at the right edge.
        /// </summary>
        private void InitComplianceView()
        {
            _hCaptionContainerCompliance.Font = EasySetTheme.SegoeUiSemiBold10;
            _hCaptionContainerCompliance.CaptionImage = Resources.Compilance_Symbol;
            _hCaptionContainerCompliance.IsCollapsed = true;
            _hCaptionContainerCompliance.Dock = DockStyle.Right;
            _hCaptionContainerCompliance.SendToBack();
            RegisterComplianceContainerListener();
        }

        /// <summary>
        /// Same setup as compliance; sent to the back after it, this panel docks first at this
        /// point and takes the outermost right position.
        /// </summary>
        private void InitPressureEvaluationView()
        {
            _hCaptionContainerPressEvaluation.Font = EasySetTheme.SegoeUiSemiBold10;
            _hCaptionContainerPressEvaluation.CaptionImage = Resources.PressEvaluation_Symbol;
            _hCaptionContainerPressEvaluation.IsCollapsed = true;
            _hCaptionContainerPressEvaluation.Dock = DockStyle.Right;
            _hCaptionContainerPressEvaluation.SendToBack();
            RegisterPressEvaluationContainerListener();
        }

        /// <summary>
        /// Each container gets three folding listeners: one before the change for the accordion,
        /// one after for the splitter, and a shared one that resizes the right box.
        /// </summary>
        private void RegisterHistogramContainerListener()
        {
            _hCaptionContainerHistogram.FoldingChanging += On_hCaptionContainerHistogram_FoldingChanging;
            _hCaptionContainerHistogram.FoldingChanged += On_hCaptionContainerHistogram_FoldingChanged;
            _hCaptionContainerHistogram.FoldingChanged += On_RightContainerFoldingChanged;
        }

        private void RegisterComplianceContainerListener()
        {
            _hCaptionContainerCompliance.FoldingChanging += On_hCaptionContainerCompliance_FoldingChanging;
            _hCaptionContainerCompliance.FoldingChanged += On_hCaptionContainerCompliance_FoldingChanged;
            _hCaptionContainerCompliance.FoldingChanged += On_RightContainerFoldingChanged;
        }

        private void RegisterPressEvaluationContainerListener()
        {
            _hCaptionContainerPressEvaluation.FoldingChanging += On_hCaptionContainerPressEvaluation_FoldingChanging;
            _hCaptionContainerPressEvaluation.FoldingChanged += On_hCaptionContainerPressEvaluation_FoldingChanged;
            _hCaptionContainerPressEvaluation.FoldingChanged += On_RightContainerFoldingChanged;
        }

        /// <summary>
        /// The Deregister methods let a panel be folded from code without its own handlers firing.
        /// </summary>
        private void DeregisterHistogramContainerListener()
        {
            _hCaptionContainerHistogram.FoldingChanging -= On_hCaptionContainerHistogram_FoldingChanging;
            _hCaptionContainerHistogram.FoldingChanged -= On_hCaptionContainerHistogram_FoldingChanged;
            _hCaptionContainerHistogram.FoldingChanged -= On_RightContainerFoldingChanged;
        }

        private void DeregisterComplianceContainerListener()
        {
            _hCaptionContainerCompliance.FoldingChanging -= On_hCaptionContainerCompliance_FoldingChanging;
            _hCaptionContainerCompliance.FoldingChanged -= On_hCaptionContainerCompliance_FoldingChanged;
            _hCaptionContainerCompliance.FoldingChanged -= On_RightContainerFoldingChanged;
        }

        private void DeregisterPressEvaluationContainerListener()
        {
            _hCaptionContainerPressEvaluation.FoldingChanging -= On_hCaptionContainerPressEvaluation_FoldingChanging;
            _hCaptionContainerPressEvaluation.FoldingChanged -= On_hCaptionContainerPressEvaluation_FoldingChanged;
            _hCaptionContainerPressEvaluation.FoldingChanged -= On_RightContainerFoldingChanged;
        }

        /// <summary>
        /// Sets panel 2 of the split container to the summed widths of the active right-hand
        /// panels: collapsed width for folded ones, preferred width for open ones, zero for
        /// inactive ones. The minimum uses each open panel's MinWidth instead. Example: width 871,
        /// open histogram preferring 270, folded compliance 30 wide, inactive evaluation: distance
        /// 871 minus 300 gives 571.
        /// </summary>
        private void FitRightSplitter()
        {
            var distance = (_histogramActive
                               ? _hCaptionContainerHistogram.IsCollapsed
                                   ? _hCaptionContainerHistogram.CollapsedWidth
                                   : _histogramView.PreferredWidth
                               : 0) +
                           (_complianceActive
                               ? _hCaptionContainerCompliance.IsCollapsed
                                   ? _hCaptionContainerCompliance.CollapsedWidth
                                   : _complianceView.PreferredWidth
                               : 0) +
                           (_evaluationActive
                               ? _hCaptionContainerPressEvaluation.IsCollapsed
                                   ? _hCaptionContainerPressEvaluation.CollapsedWidth
                                   : _evaluationView.PreferredWidth
                               : 0);


            var panel2MinSize = (_histogramActive
                                    ? _hCaptionContainerHistogram.IsCollapsed
                                        ? _hCaptionContainerHistogram.CollapsedWidth
                                        : _histogramView.MinWidth
                                    : 0) +
                                (_complianceActive
                                    ? _hCaptionContainerCompliance.IsCollapsed
                                        ? _hCaptionContainerCompliance.CollapsedWidth
                                        : _complianceView.MinWidth
                                    : 0) +
                                (_evaluationActive
                                    ? _hCaptionContainerPressEvaluation.IsCollapsed
                                        ? _hCaptionContainerPressEvaluation.CollapsedWidth
                                        : _evaluationView.MinWidth
                                    : 0);


            _splitContainer.Panel2MinSize = panel2MinSize;
            _splitContainer.SplitterDistance = _splitContainer.Width - distance;


            // Tests all three collapse flags, including those of inactive panels, which the
            // DeviceLogs setter folds when it hides them.
            var isNotSplittable = _hCaptionContainerHistogram.IsCollapsed &&
                                  _hCaptionContainerCompliance.IsCollapsed &&
                                  _hCaptionContainerPressEvaluation.IsCollapsed;

            _noSplitterMovement = isNotSplittable;
            // Both flags are set: IsSplitterFixed blocks the built-in drag, and
            // _noSplitterMovement stops the mouse handlers from unlocking or moving it.
            _splitContainer.IsSplitterFixed = isNotSplittable;
        }

        #endregion

        #region distribute width between panels on right side

        #region Splitter mouse moving

        /// <summary>
        /// Replaces the built-in splitter drag with a live one driven by these three handlers.
        /// </summary>
        private void RegisterSplitterMouseMoving()
        {
            _splitContainer.MouseDown += splitContainer_MouseDown;
            _splitContainer.MouseUp += splitContainer_MouseUp;
            _splitContainer.MouseMove += splitContainer_MouseMove;
        }

        private void DeregisterSplitterMouseMoving()
        {
            _splitContainer.MouseDown -= splitContainer_MouseDown;
            _splitContainer.MouseUp -= splitContainer_MouseUp;
            _splitContainer.MouseMove -= splitContainer_MouseMove;
        }

        /// <summary>
        /// Fixing the splitter on press disables the built-in drag, so MouseMove can move it
        /// itself.
        /// </summary>
        private void splitContainer_MouseDown(object sender, MouseEventArgs e)
        {
            ((SplitContainer)sender).IsSplitterFixed = true;
        }

        /// <summary>
        /// Unlocks on release unless the panels require a fixed splitter.
        /// </summary>
        private void splitContainer_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_noSplitterMovement)
                ((SplitContainer)sender).IsSplitterFixed = false;
        }

        /// <summary>
        /// While the left button is held and MouseDown fixed the splitter, moves the splitter to
        /// the pointer and repaints at once. Positions at or beyond either edge are ignored.
        /// Example: in an 871-wide vertical container, e.X 500 sets the distance to 500; e.X 0 or
        /// 871 changes nothing.
        /// </summary>
        private void splitContainer_MouseMove(object sender, MouseEventArgs e)
        {
            var container = (SplitContainer)sender;
            if (container.IsSplitterFixed && !_noSplitterMovement && e.Button.Equals(MouseButtons.Left))
            {
                if (container.Orientation.Equals(Orientation.Vertical))
                {
                    if ((e.X > 0) && (e.X < container.Width))
                    {
                        container.SplitterDistance = e.X;
                        container.Refresh();
                    }
                }
                else
                {
                    if ((e.Y > 0) && (e.Y < container.Height))
                    {
                        container.SplitterDistance = e.Y;
                        container.Refresh();
                    }
                }
            }
        }

        #endregion

        #endregion

        #region event handlers

        #region general stuff

        /// <summary>
        /// Reacts only to the Language setting; other setting changes are ignored.
        /// </summary>
        private void On_Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
            }
        }

        /// <summary>
        /// A finished read may change data names and dates; CheckForModification marshals to the UI
        /// thread itself.
        /// </summary>
        private void On_Statistics_StatisticRead(object sender, EventArgs e)
        {
            CheckForModification();
        }

        #endregion

        #region dataview events

        /// <summary>
        /// Keeps the split container in step with the histogram fold; other visible right panels
        /// add their collapsed widths. Collapsing lowers the minimum first, then narrows panel 2,
        /// docks the histogram right and locks the splitter; expanding widens panel 2 first, then
        /// raises the minimum to the histogram's MinWidth, fills the space and unlocks. Example:
        /// width 871, reported width 270, two visible panels of 30: distance 871 - 270 - 60 = 541.
        /// </summary>
        private void On_hCaptionContainerHistogram_FoldingChanged(object sender, FoldingEventArgs e)
        {
            // Mouse handlers are detached while the splitter is repositioned and attached again at
            // the end.
            DeregisterSplitterMouseMoving();
            var additionalWidth = (_hCaptionContainerCompliance.Visible
                                      ? _hCaptionContainerCompliance.CollapsedWidth
                                      : 0) +
                                  (_hCaptionContainerPressEvaluation.Visible
                                      ? _hCaptionContainerPressEvaluation.CollapsedWidth
                                      : 0);

            if (e.IsCollapsed)
            {
                _splitContainer.Panel2MinSize = _hCaptionContainerHistogram.CollapsedWidth + additionalWidth;
                _splitContainer.SplitterDistance = _splitContainer.Width - e.ChangedSize.Width - additionalWidth;

                _hCaptionContainerHistogram.Dock = DockStyle.Right;
                _hCaptionContainerHistogram.SendToBack();
                _noSplitterMovement = true;
                _splitContainer.IsSplitterFixed = true;
            }
            else
            {
                _splitContainer.SplitterDistance = _splitContainer.Width - e.ChangedSize.Width - additionalWidth;
                _splitContainer.Panel2MinSize = _histogramView.MinWidth + additionalWidth;

                _hCaptionContainerHistogram.Dock = DockStyle.Fill;
                _hCaptionContainerHistogram.BringToFront();
                _noSplitterMovement = false;
                _splitContainer.IsSplitterFixed = false;
            }

            RegisterSplitterMouseMoving();
        }

        /// <summary>
        /// Same scheme as the histogram handler, with the compliance view's MinWidth used when
        /// expanding.
        /// </summary>
        private void On_hCaptionContainerCompliance_FoldingChanged(object sender, FoldingEventArgs e)
        {
            DeregisterSplitterMouseMoving();
            var additionalWidth = (_hCaptionContainerHistogram.Visible
                                      ? _hCaptionContainerCompliance.CollapsedWidth
                                      : 0) +
                                  (_hCaptionContainerPressEvaluation.Visible
                                      ? _hCaptionContainerPressEvaluation.CollapsedWidth
                                      : 0);

            if (e.IsCollapsed)
            {
                _splitContainer.Panel2MinSize = _hCaptionContainerCompliance.CollapsedWidth + additionalWidth;
                _splitContainer.SplitterDistance = _splitContainer.Width - e.ChangedSize.Width - additionalWidth;

                _hCaptionContainerCompliance.Dock = DockStyle.Right;
                _hCaptionContainerCompliance.SendToBack();
                _noSplitterMovement = true;
                _splitContainer.IsSplitterFixed = true;
            }
            else
            {
                _splitContainer.SplitterDistance = _splitContainer.Width - e.ChangedSize.Width - additionalWidth;
                _splitContainer.Panel2MinSize = _complianceView.MinWidth + additionalWidth;

                _hCaptionContainerCompliance.Dock = DockStyle.Fill;
                _hCaptionContainerCompliance.BringToFront();
                _noSplitterMovement = false;
                _splitContainer.IsSplitterFixed = false;
            }

            RegisterSplitterMouseMoving();
        }

        /// <summary>
        /// Same scheme, but always subtracts the collapsed widths of both the compliance and
        /// histogram containers, whether visible or not.
        /// </summary>
        private void On_hCaptionContainerPressEvaluation_FoldingChanged(object sender, FoldingEventArgs e)
        {
            DeregisterSplitterMouseMoving();

            if (e.IsCollapsed)
            {
                _splitContainer.Panel2MinSize = _hCaptionContainerCompliance.CollapsedWidth +
                                                _hCaptionContainerHistogram.CollapsedWidth +
                                                _hCaptionContainerPressEvaluation.CollapsedWidth;
                _splitContainer.SplitterDistance = _splitContainer.Width - e.ChangedSize.Width -
                                                   _hCaptionContainerCompliance.CollapsedWidth -
                                                   _hCaptionContainerHistogram.CollapsedWidth;

                _hCaptionContainerPressEvaluation.Dock = DockStyle.Right;
                _hCaptionContainerPressEvaluation.SendToBack();
                _noSplitterMovement = true;
                _splitContainer.IsSplitterFixed = true;
            }
            else
            {
                _splitContainer.SplitterDistance = _splitContainer.Width - e.ChangedSize.Width -
                                                   _hCaptionContainerCompliance.CollapsedWidth -
                                                   _hCaptionContainerHistogram.CollapsedWidth;
                _splitContainer.Panel2MinSize = _hCaptionContainerCompliance.CollapsedWidth +
                                                _hCaptionContainerHistogram.CollapsedWidth +
                                                _evaluationView.MinWidth;

                _hCaptionContainerPressEvaluation.Dock = DockStyle.Fill;
                _hCaptionContainerPressEvaluation.BringToFront();
                _noSplitterMovement = false;
                _splitContainer.IsSplitterFixed = false;
            }

            RegisterSplitterMouseMoving();
        }

        /// <summary>
        /// Runs before the histogram folds. On expansion it folds the compliance and evaluation
        /// containers that are visible and open, with their listeners detached so their splitter
        /// handlers do not fire; collapse requests pass through untouched.
        /// </summary>
        private void On_hCaptionContainerHistogram_FoldingChanging(object sender, FoldingEventArgs e)
        {
            if (e.IsCollapsed)
            {
                return;
            }

            if (_hCaptionContainerCompliance.Visible && !_hCaptionContainerCompliance.IsCollapsed)
            {
                DeregisterComplianceContainerListener();
                _hCaptionContainerCompliance.IsCollapsed = true;
                _hCaptionContainerCompliance.Dock = DockStyle.Right;
                RegisterComplianceContainerListener();
            }

            if (_hCaptionContainerPressEvaluation.Visible && !_hCaptionContainerPressEvaluation.IsCollapsed)
            {
                DeregisterPressEvaluationContainerListener();
                _hCaptionContainerPressEvaluation.IsCollapsed = true;
                _hCaptionContainerPressEvaluation.Dock = DockStyle.Right;
                RegisterPressEvaluationContainerListener();
            }
        }

        /// <summary>
        /// Before compliance expands, folds the histogram and evaluation if open, regardless of
        /// visibility, detaching their listeners meanwhile; the histogram is also sent back so it
        /// docks at the right.
        /// </summary>
        private void On_hCaptionContainerCompliance_FoldingChanging(object sender, FoldingEventArgs e)
        {
            if (e.IsCollapsed)
            {
                return;
            }

            if (!_hCaptionContainerHistogram.IsCollapsed)
            {
                DeregisterHistogramContainerListener();
                _hCaptionContainerHistogram.IsCollapsed = true;
                _hCaptionContainerHistogram.Dock = DockStyle.Right;
                _hCaptionContainerHistogram.SendToBack();
                RegisterHistogramContainerListener();
            }

            if (!_hCaptionContainerPressEvaluation.IsCollapsed)
            {
                DeregisterPressEvaluationContainerListener();
                _hCaptionContainerPressEvaluation.IsCollapsed = true;
                _hCaptionContainerPressEvaluation.Dock = DockStyle.Right;
                RegisterPressEvaluationContainerListener();
            }
        }

        /// <summary>
        /// Counterpart of the compliance case for the evaluation panel: the histogram and
        /// compliance are folded first when open.
        /// </summary>
        private void On_hCaptionContainerPressEvaluation_FoldingChanging(object sender, FoldingEventArgs e)
        {
            if (e.IsCollapsed)
            {
                return;
            }

            if (!_hCaptionContainerHistogram.IsCollapsed)
            {
                DeregisterHistogramContainerListener();
                _hCaptionContainerHistogram.IsCollapsed = true;
                _hCaptionContainerHistogram.Dock = DockStyle.Right;
                _hCaptionContainerHistogram.SendToBack();
                RegisterHistogramContainerListener();
            }

            if (!_hCaptionContainerCompliance.IsCollapsed)
            {
                DeregisterComplianceContainerListener();
                _hCaptionContainerCompliance.IsCollapsed = true;
                _hCaptionContainerCompliance.Dock = DockStyle.Right;
                RegisterComplianceContainerListener();
            }
        }

        private void histogramView_SelectedDataNameChanged(object sender, SelectedDataNameEventArgs e)
        {
            SelectedHistogramDataNameChanged?.Raise(this, e);
        }

        #endregion

        private void white3DBoxRightContainer_PanelContent_Paint(object sender, PaintEventArgs e)
        {
        }

        #region Ribbon

        /// <summary>
        /// Marshals to the UI thread and republishes the whole current selection, not just the
        /// clicked box.
        /// </summary>
        private void On_RibbonCheckBoxClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { On_RibbonCheckBoxClicked(sender, e); }));
                return;
            }
            SelectedDataNamesChanged?.Raise(this, new SelectedDataNamesEventArgs(SelectedBoxPlots));
        }

        /// <summary>
        /// Asks the box-plot container to fit its plots symmetrically.
        /// </summary>
        private void On_RibbonButton_AutoAdjustClicked(object sender, EventArgs e)
        {
            boxPlotsBorderView.AutoFitBoxPlotsSymmetric();
        }

        #endregion

        #region Calendar

        /// <summary>
        /// The left box is one pixel wider than the reported width, matching its one-pixel right
        /// padding, as in the designer sizes 137 and 136.
        /// </summary>
        private void On_CalendarFoldingChanged(object sender, FoldingEventArgs e)
        {
            white3DBoxLeftContainer.Width = e.ChangedSize.Width + 1;
        }

        /// <summary>
        /// Right box width is the reported width plus two histogram collapsed widths plus one
        /// pixel. Example: 270 reported and a collapsed width of 30 give 331.
        /// </summary>
        private void On_RightContainerFoldingChanged(object sender, FoldingEventArgs e)
        {
            white3DBoxRightContainer.Width = e.ChangedSize.Width + 2 * _hCaptionContainerHistogram.CollapsedWidth + 1;
        }

        /// <summary>
        /// Opening or closing a year or month changes the calendar's size, so the scroll height and
        /// box width are refitted.
        /// </summary>
        private void On_CalendarYearOrMonthOpenClosed(object sender, EventArgs e)
        {
            FitCalendar();
        }

        /// <summary>
        /// Strips the time part of the chosen day, stores it, publishes it and moves compliance and
        /// evaluation to that day.
        /// </summary>
        private void On_CalendarDayChanged(object sender, CalendarDayChangedEventArgs e)
        {
            SelectedDate = e.NewSelectedDay.Date.Date;
            SelectedCalendarDayChanged?.Raise(this, new SelectedDayEventArgs(e.NewSelectedDay.Date.Date, null));
            _complianceView.Date = e.NewSelectedDay.Date.Date;
            _evaluationView.Date = e.NewSelectedDay.Date.Date;
        }

        #endregion

        /// <summary>
        /// Handles a day picked in the box plots. The calendar handler is detached while the
        /// calendar is moved, so SelectedCalendarDayChanged is not raised in return;
        /// SelectedBoxPlotsChanged is raised instead. Compliance and evaluation follow the same
        /// day.
        /// </summary>
        private void BoxPlotsBorderViewSelectionChanged(object sender, SelectedDayEventArgs e)
        {
            SelectedDate = e.SelectedDay;
            CalendarDayView.DayChanged -= On_CalendarDayChanged;
            CalendarDayView.SetSelectedDay(e.SelectedDay, true);
            CalendarDayView.DayChanged += On_CalendarDayChanged;
            SelectedBoxPlotsChanged?.Raise(this, e);
            _complianceView.Date = e.SelectedDay;
            _evaluationView.Date = e.SelectedDay;
        }
        #endregion

        #endregion

        #region static helpers

        /// <summary>
        /// Fixed colors for the four axis values; any other data name gets the fallback in
        /// GetBoxPlotColor.
        /// </summary>
        private static readonly Dictionary<DataName, Color> BoxPlotColors = new Dictionary<DataName, Color>
        {
            {
                DataName.VALUE_X,
                Color.FromArgb(42, 196, 22)
            },
            {
                DataName.VALUE_Y,
                Color.FromArgb(15, 66, 233)
            },
            {
                DataName.VALUE_Z,
                Color.FromArgb(235, 201, 16)
            },
            {
                DataName.VALUE_XYZ_SUM,
                Color.FromArgb(233, 51, 14)
            }
        };

        /// <summary>
        /// Returns the table color, or one shared fallback color for names not in the table.
        /// </summary>
        public static Color GetBoxPlotColor(DataName dataName)
        {
            if (BoxPlotColors.ContainsKey(dataName))
            {
                return BoxPlotColors[dataName];
            }

            return Color.FromArgb(233, 93, 14);
        }

        /// <summary>
        /// Widens the int and uses the decimal overload.
        /// </summary>
        public static decimal ConvertUnitBasedValue(Unit? unit, int value)
        {
            return ConvertUnitBasedValue(unit, (decimal)value);
        }

        /// <summary>
        /// Scales a raw value to its display unit by dividing by a fixed power of ten; a null or
        /// unlisted unit returns the value unchanged. Example: Promille 1500 gives 1.5, Grad 255
        /// gives 25.5, Percent 2500 gives 25.
        /// </summary>
        public static decimal ConvertUnitBasedValue(Unit? unit, decimal value)
        {
            if (unit != null)
            {
                switch (unit)
                {
                    case Unit.Promille:
                        return value / 1000;
                    case Unit.Angle:
                        return value / 100;
                    case Unit.Grad:
                        return value / 10;
                    case Unit.Percent:
                        return value / 100;
                    case Unit.G:
                        return value / 1000;
                    default:
                        return value;
                }
            }

            return value;
        }

        /// <summary>
        /// Reads the decimal's scale, the count of digits after the point, which the decimal format
        /// stores in bits 16 to 23 of its fourth integer; on a little-endian machine that is the
        /// third byte. Example: 1.50m has scale 2, 3m has scale 0.
        /// </summary>
        public static ushort GetDecimalPlaces(decimal value)
        {
            var bits = decimal.GetBits(value);
            var e = BitConverter.GetBytes(bits[3]);
            return e[2];
        }

        /// <summary>
        /// Formats with a fixed count of decimals in the current culture. Example: 1.5 with 2
        /// places gives 1.50 with the culture's separator.
        /// </summary>
        public static string GetDecimalString(decimal value, ushort decimalPlaces)
        {
            return string.Format("{0:F" + decimalPlaces + "}", value);
        }

        /// <summary>
        /// Computes start, end and step for an axis. Equal start and end return a zero step.
        /// Otherwise, unless fixStartEndValue is set, it picks the first candidate step, a list
        /// entry times a power of ten, that is at least minStepSize and the ideal step, and widens
        /// start and end to multiples of it. With fixStartEndValue the range is scaled to whole
        /// numbers and split into whole steps.
        /// </summary>
        public static NiceAxisLabeling AxisLabelingBeautifier(decimal startValue, decimal endValue, decimal length,
            decimal minStepSize = 0, int distanceScaleMarks = 25, bool fixStartEndValue = false)
        {
            if (startValue == endValue)
            {
                return new NiceAxisLabeling(startValue, endValue, 0);
            }

            if (!fixStartEndValue)
            {
                // Candidate step bodies in ascending order; scaled by factor, then by further
                // powers of ten, until one is large enough.
                var couldBeRanges = new List<decimal> { 0.00001M, 0.000015M, 0.00002M, 0.000025M, 0.00003M, 0.00005M, 0.00006M, 0.000075M };
                var scaleMarkDistanceInMm = distanceScaleMarks;
                var idealRange = (Math.Abs(endValue - startValue));
                // Ideal mark count is the axis length over the mark spacing; ideal step is the
                // range over that count. Example: range 0 to 120, length 250, spacing 25: 10 marks
                // and step 12.
                var numIdealScaleMarks = (int) (length / scaleMarkDistanceInMm);
                var idealStepSer = 0M;
                if (numIdealScaleMarks > 0)
                {
                    idealStepSer = idealRange / numIdealScaleMarks;
                }
                // Power of ten that brings the first candidate near the ideal step. Example: 12
                // over the first candidate is about 1.2 million, so digits is 6 and factor one
                // million, making the candidates 10 then 15; 15 is the first not below 12.
                var digits = (int) Math.Log10((double) idealStepSer / (double) couldBeRanges.First());
                var factor = (int) Math.Pow(10, digits);

                // An ideal step below the first candidate gives a negative digits value and an int
                // factor of 0; the range is then returned unchanged with step 0.
                if (factor == 0)
                    return new NiceAxisLabeling(startValue, endValue, 0);

                for (var c = digits; ; c++)
                {
                    foreach (var body in couldBeRanges)
                    {
                        var chosenStep = body * factor;
                        if (chosenStep >= minStepSize)
                        {
                            if (chosenStep - idealStepSer >= 0)
                            {
                                // Start is rounded down and end rounded up to whole steps.
                                // Example: with step 15, start 0 stays at index 0 and end 120
                                // gives index 8, so the axis runs 0 to 120.
                                int startIndex = (int) (startValue / chosenStep);
                                if (startValue % chosenStep < 0)
                                {
                                    startIndex--;
                                }

                                int endIndex = (int) (endValue / chosenStep);
                                if (endValue % chosenStep > 0)
                                {
                                    endIndex++;
                                }

                                return new NiceAxisLabeling(startIndex * chosenStep, endIndex * chosenStep,
                                    chosenStep);
                            }
                        }
                    }

                    // No candidate fit at this power, so the next pass tries all candidates ten
                    // times larger.
                    factor *= 10;
                }
            }

            // Fixed start and end: both are multiplied by 10 to the power from GetDigitsForYscale
            // so the range has at least two integer digits; the result is returned in those scaled
            // units.
            var stepSer = 0;
            var digitsAfterPoint = GetDigitsForYscale(startValue - endValue);
            var endValueTmp = endValue * (decimal) Math.Pow(10, digitsAfterPoint);
            var startValueTmp = startValue * (decimal) Math.Pow(10, digitsAfterPoint);
            var numProbablyScaleMarks = (int) (length / distanceScaleMarks);
            var numScaleMarks = 0;

            if (numProbablyScaleMarks > 1)
            {
                // Tries mark counts from the most that fit down to 2, taking the first whose step
                // over the scaled range is a whole number; a range crossing zero also needs the
                // end to be a multiple of the step. Example: 0 to 0.5 on length 100 scales to 0 to
                // 50; four marks give 16.67, not whole; three marks give 25, so the step is 25.
                for (int i = numProbablyScaleMarks; i > 1; i--)
                {
                    if (int.TryParse(((float) ((endValueTmp - startValueTmp) / (i - 1))).ToString(), out stepSer))
                    {
                        if ((startValueTmp < 0) && (endValueTmp > 0))
                        {
                            if (endValueTmp % stepSer == 0)
                            {
                                numScaleMarks = i;
                                break;
                            }
                        }
                        else
                        {
                            numScaleMarks = i;
                            break;
                        }
                    }
                }
            }
            else if (numProbablyScaleMarks == 1)
            {
                int.TryParse(((float) ((endValueTmp - startValueTmp) / 2)).ToString(), out stepSer);
            }

            // No whole step was found, including the one-mark case: the step becomes the whole
            // scaled range if that is a whole number, else 0, since a failed TryParse yields 0.
            if (numScaleMarks == 0)
            {
                numScaleMarks = 2;
                int.TryParse(((float) (endValueTmp - startValueTmp)).ToString(), out stepSer);
            }

            return new NiceAxisLabeling(startValueTmp, endValueTmp, stepSer);
        }

        /// <summary>
        /// Counts how many times the range must be multiplied by 10 until its magnitude reaches 20;
        /// a zero range gives 0. Example: -0.5 becomes 5 then 50, giving 2; 25 gives 0.
        /// </summary>
        private static int GetDigitsForYscale(decimal yScaleRange)
        {
            int digitAfterPoint = 0;

            if (yScaleRange == 0)
                return digitAfterPoint;
            while (Math.Abs(yScaleRange) < 20)
            {
                digitAfterPoint++;
                yScaleRange *= 10;
            }

            return digitAfterPoint;
        }

        #endregion
    }
}
