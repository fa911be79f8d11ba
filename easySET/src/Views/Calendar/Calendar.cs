/*
 * Shows dates or recorded logs as a year, month and day tree inside the hosted HSortedCheckedTree
 * and lets one day at a time be selected. The public UpdateContent overloads turn plain dates or
 * ContinuousLog entries into start-time/duration pairs. From these, FillCalTreeViewWithData and
 * AddOneTherapyToCalTreeView create or extend year, month and day nodes, each day node carrying a
 * CalendarDay with its time regions. CreateUsageDiagrams then draws a small usage bar for every
 * day node. Selection runs through the day nodes' CheckedUnchecked events, which are detached
 * while the code changes Checked states itself; the result is published through DayChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DeviceLogs.Continuous;
using easySET.LookupTablesXml;
using ExchangeData.Enums;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoTreeView;
using Resources = easySET.Properties.Resources;

namespace easySET.Views.Calendar
{
    /// <summary>
    ///     A calendar that allows to display and select days with content
    /// </summary>
    public partial class Calendar : UserControl
    {
        /// <summary>
        /// Every day node in creation order. It drives listener registration, selection, empty-day
        /// visibility and the usage images, so each created day node must be added here.
        /// </summary>
        private List<HSortedTreeNode> _calendarDayNodes;

        /// <summary>
        /// Month nodes in creation order. UpdateTranslation uses them to retranslate the month
        /// names.
        /// </summary>
        private List<HSortedTreeNode> _calendarMonthNodes;

        /// <summary>
        /// Year nodes as they are created. Clear empties this list together with the tree.
        /// </summary>
        private List<HSortedTreeNode> _calendarYearNodes;
        /// <summary>
        /// Makes sure UpdateContent auto-checks the first day node only once, until Clear or Init
        /// resets the flag.
        /// </summary>
        private bool                  _firstDayAlreadyChecked;

        /// <summary>
        /// Backing field of ShowEmptyDays. New day nodes read the property directly when they are
        /// created.
        /// </summary>
        private bool _showEmptyDays;

        /// <summary>
        ///     The day that is currently selected by the user.
        /// </summary>
        private CalendarDay _selectedCalendarDay;

        /// <summary>
        /// Fill colour of the usage bars drawn by PaintTherapyBar.
        /// </summary>
        private readonly Color _barColor = EasySetTheme.CalendarBlue;

        /// <summary>
        ///     Create a calendar
        /// </summary>
        public Calendar()
        {
            // Init must run after InitializeComponent, because it configures hCheckedTreeCalendar,
            // which InitializeComponent creates.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Hides the base PreferredSize with "new", so only code holding a Calendar-typed reference
        /// gets this value.
        /// </summary>
        public new Size PreferredSize
        {
            get
            {
                // Adds this control's padding to the tree's own preferred size. With the designer
                // padding of 10, 15, 5, 15, the width grows by 15 and the height by 30.
                int preferredWidth = hCheckedTreeCalendar.PreferredSize.Width + Padding.Left + Padding.Right;
                int preferredHeight = hCheckedTreeCalendar.PreferredSize.Height + Padding.Top + Padding.Bottom;
                return new Size(preferredWidth,
                                preferredHeight);
            }
        }

        /// <summary>
        ///     Indicates whether the calendar should show empty days or not.
        /// </summary>
        public bool ShowEmptyDays
        {
            get { return _showEmptyDays; }
            set
            {
                // Only a real change reapplies visibility to the existing day nodes, so setting
                // the same value again does not walk _calendarDayNodes.
                if (_showEmptyDays != value)
                {
                    _showEmptyDays = value;
                    SetEmptyDayVisibility(value);
                }
            }
        }

        /// <summary>
        ///     The day that is currently selected by the user.
        /// </summary>
        public CalendarDay SelectedCalendarDay
        {
            get { return _selectedCalendarDay; }
            private set
            {
                // Raises DayChanged whenever either side is null, including null to null. For two
                // non-null days with the same Date it does nothing and keeps the old CalendarDay
                // object.
                if (_selectedCalendarDay == null || value == null || _selectedCalendarDay.Date != value.Date)
                {
                    _selectedCalendarDay = value;
                    // The handler is copied to a local before the null check, so a subscriber
                    // detaching between the check and the call cannot cause a null invocation.
                    EventHandler<CalendarDayChangedEventArgs> handler = DayChanged;
                    if (handler != null)
                    {
                        handler(this,
                                new CalendarDayChangedEventArgs(_selectedCalendarDay));
                    }
                }
            }
        }

        /// <summary>
        ///     The first calendar day.
        /// </summary>
        public CalendarDay FirstCalendarDay
        {
            // Computed from the tree on every read, so the result reflects the current nodes
            // rather than a cached value.
            get { return GetFirstCalendarDay(); }
        }

        /// <summary>
        ///     The last calendar day.
        /// </summary>
        public CalendarDay LastCalendarDay
        {
            get { return GetLastCalendarDay(); }
        }

        /// <summary>
        ///     Indicates whether this calendar is showing the recorded therapy log or the recorded monitor log.
        /// </summary>
        public bool IsTherapyCalendar { private get; set; }

        /// <summary>
        ///     Occurs when the user selected a new day in the calendar
        /// </summary>
        public event EventHandler<CalendarDayChangedEventArgs> DayChanged;

        /// <summary>
        ///     Occurs when the user opened a year or a month node in the calendar tree (clicked the + node)
        /// </summary>
        public event EventHandler<EventArgs> YearOrMonthOpenClosed;

        /// <summary>
        ///     Clears the calendar.
        ///     After calling this method, no days are displayed at all.
        /// </summary>
        public void Clear()
        {
            // Called from a non-UI thread, the method reruns itself on the UI thread via Invoke.
            // The other public methods and the handlers follow the same pattern.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(Clear));
            }
            else
            {
                _calendarDayNodes.Clear();
                _calendarMonthNodes.Clear();
                _calendarYearNodes.Clear();
                hCheckedTreeCalendar.Clear();
                // Writes the field directly instead of the property, so clearing raises no
                // DayChanged.
                _selectedCalendarDay = null;
                // Resetting the flag lets the next UpdateContent auto-check its first day node
                // again.
                _firstDayAlreadyChecked = false;
            }
        }

        public void UpdateTranslation()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateTranslation));
            }
            else
            {
                foreach (HSortedTreeNode monthNode in _calendarMonthNodes)
                {
                    // A month node's Value is a DateTime. Its month number (1 to 12) is cast to
                    // EnumMonth to look up the translated name.
                    monthNode.Text = TranslationMapping.GetTranslation((EnumMonth) ((DateTime) monthNode.Value).Month);
                }
            }
        }

        /// <summary>
        ///     Updates the content information of the calendar
        /// </summary>
        /// <param name="dates">Dates to display</param>
        public void UpdateContent(List<DateTime> dates)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => UpdateContent(dates)));
            }
            else
            {
                // A null list leaves the calendar unchanged.
                if (dates == null)
                {
                    return;
                }

                // Each date becomes a region starting at midnight and lasting 23:59:59, so it
                // covers its whole day. For example, 5 March becomes 5 March 00:00 to 23:59:59. In
                // a therapy calendar the extension in FillCalTreeViewWithData still turns this
                // into the day nodes 5 and 6 March. A date listed twice, even with different
                // times, makes SortedList.Add throw.
                var timeRegions = new SortedList<DateTime, TimeSpan>();
                foreach (DateTime date in dates)
                {
                    timeRegions.Add(date.Date,
                                    new TimeSpan(23,
                                                 59,
                                                 59));
                }

                UpdateContent(timeRegions);
            }
        }

        /// <summary>
        ///     Updates the content information of the calendar
        /// </summary>
        /// <param name="actualLogData">The current log file</param>
        public void UpdateContent(SortedList<DateTime, ContinuousLog> actualLogData)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => UpdateContent(actualLogData)));
            }
            else
            {
                // A null list leaves the calendar unchanged.
                if (actualLogData == null)
                {
                    return;
                }

                UnRegisterCalendarTreeListener();
                var timeRegions = new SortedList<DateTime, TimeSpan>();

                foreach (ContinuousLog log in actualLogData.Values)
                {
                    // Each log is keyed by its StartTime with the duration EndTime minus
                    // StartTime. Two logs with the same StartTime make SortedList.Add throw.
                    timeRegions.Add(log.StartTime,
                                    log.EndTime.Subtract(log.StartTime));
                }

                UpdateContent(timeRegions);
            }
        }

        /// <summary>
        ///     Sets a new selected day in the calendar
        /// </summary>
        /// <param name="selectedDayTime">The day time (date part) to select in the calendar</param>
        /// <param name="deselectIfNothingFound">
        ///     Indicates whether to deselect all days in the calendar if no day could be found that
        ///     has the specified end date
        /// </param>
        public bool SetSelectedDay(DateTime selectedDayTime, bool deselectIfNothingFound = false)
        {
            var result = false;
            // This is true unless a day is already selected and its Date equals selectedDayTime.
            // Asking for the day that is already selected therefore changes nothing and returns
            // false.
            if ((SelectedCalendarDay != null && selectedDayTime != SelectedCalendarDay.Date) || SelectedCalendarDay == null)
            {
                HSortedTreeNode nodeToSelect = null;
                foreach (HSortedTreeNode dayNode in _calendarDayNodes)
                {
                    var calendarDayToCheck = (CalendarDay) dayNode.Value;
                    // CalendarDay.Date is midnight of the day, so selectedDayTime only matches if
                    // its time part is 00:00:00.
                    if (selectedDayTime == calendarDayToCheck.Date)
                    {
                        nodeToSelect = dayNode;
                        result = true;
                        break;
                    }
                }

                if (nodeToSelect != null)
                {
                    // Unchecks every other day node and raises DayChanged for the found day.
                    SelectAnotherCalendarDay(nodeToSelect);
                }
                else if (deselectIfNothingFound)
                {
                    // Clears all checks and sets the selection to null, which raises DayChanged
                    // with a null day.
                    DeselectAll();
                }
            }

            return result;
        }

        /// <summary>
        ///     Initializes the ui and additional properties
        /// </summary>
        private void Init()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(Init));
            }
            else
            {
                // Creates the shared node lists that every later method iterates, so they are
                // never null after construction.
                _firstDayAlreadyChecked = false;
                _calendarDayNodes = new List<HSortedTreeNode>();
                _calendarMonthNodes = new List<HSortedTreeNode>();
                _calendarYearNodes = new List<HSortedTreeNode>();
                hCheckedTreeCalendar.NonFolderTextColorChecked = EasySetTheme.DarkGrey;
                hCheckedTreeCalendar.NonFolderTextColorUnchecked = EasySetTheme.DarkGrey;
                hCheckedTreeCalendar.NonFolderTextColorDisabled = EasySetTheme.LightGrey;
                hCheckedTreeCalendar.NonFolderTextColorHover = EasySetTheme.NormalGrey;
                hCheckedTreeCalendar.FolderTextColorChecked = EasySetTheme.DarkGrey;
                hCheckedTreeCalendar.FolderTextColorUnchecked = EasySetTheme.DarkGrey;
                hCheckedTreeCalendar.FolderTextColorDisabled = EasySetTheme.LightGrey;
                hCheckedTreeCalendar.FolderTextColorHover = EasySetTheme.NormalGrey;
                hCheckedTreeCalendar.Font = EasySetTheme.SegoeUiRegular10;

                // Images for the check state of day nodes, keyed by HControlImageName.
                var checkboxImages = new Dictionary<HControlImageName, Image>
                                     {
                                         {
                                             HControlImageName.OpenFolderImage,
                                             Resources.Checkbox_ok
                                         },
                                         {
                                             HControlImageName.UncheckedImage,
                                             Resources.Checkbox
                                         },
                                         {
                                             HControlImageName.BlockedUncheckedImage,
                                             Resources.Checkbox
                                         },
                                         {
                                             HControlImageName.CloseFolderImage,
                                             Resources.Checkbox
                                         }
                                     };
                // Plus and minus images for the year and month nodes, keyed by HControlImageName.
                var folderImages = new Dictionary<HControlImageName, Image>
                                   {
                                       {
                                           HControlImageName.OpenFolderImage,
                                           Resources.FolderNodeMinusGray
                                       },
                                       {
                                           HControlImageName.CloseFolderImage,
                                           Resources.FolderNodePlusGray
                                       },
                                       {
                                           HControlImageName.UncheckedImage,
                                           Resources.FolderNodePlusGray
                                       },
                                       {
                                           HControlImageName.BlockedUncheckedImage,
                                           Resources.FolderNodePlusGray
                                       },
                                       {
                                           HControlImageName.BlockedCheckedImage,
                                           Resources.FolderNodePlusOrange
                                       }
                                   };
                hCheckedTreeCalendar.SetCheckImages(checkboxImages);
                hCheckedTreeCalendar.SetFolderImages(folderImages);

                hCheckedTreeCalendar.BorderStyle = BorderStyle.None;
                hCheckedTreeCalendar.Indent = 22;
            }
        }

        /// <summary>
        ///     Removes the listeners from the currently known calendar view tree nodes
        /// </summary>
        private void UnRegisterCalendarTreeListener()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UnRegisterCalendarTreeListener));
            }
            else
            {
                // Detached before the code changes Checked or rebuilds nodes, so those changes do
                // not come back in as user selections. Detaching a handler that is not attached
                // does nothing, so repeated calls are harmless.
                hCheckedTreeCalendar.NodeOrSubNodeOpenClosed -= On_CheckedTreeCalendarOpenClosed;
                foreach (HSortedTreeNode dayNode in _calendarDayNodes)
                {
                    dayNode.CheckedUnchecked -= On_CheckDayCheckedUnchecked;
                }
            }
        }

        /// <summary>
        ///     Registers event listeners for all the currently known calendar view tree nodes.
        /// </summary>
        private void RegisterCalendarTreeListener()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RegisterCalendarTreeListener));
            }
            else
            {
                // Must follow UnRegisterCalendarTreeListener. Calling it twice without detaching
                // in between would attach each handler twice.
                hCheckedTreeCalendar.NodeOrSubNodeOpenClosed += On_CheckedTreeCalendarOpenClosed;
                foreach (HSortedTreeNode dayNode in _calendarDayNodes)
                {
                    dayNode.CheckedUnchecked += On_CheckDayCheckedUnchecked;
                }
            }
        }

        /// <summary>
        ///     Adds the content information to the time regions (the start and end-time for each log file) that are to show in the
        ///     calendar view.
        /// </summary>
        /// <param name="timeRegions">A list of time regions to display</param>
        private void UpdateContent(SortedList<DateTime, TimeSpan> timeRegions)
        {
            // A null dictionary leaves the calendar unchanged.
            if (timeRegions == null)
            {
                return;
            }
            // Order matters: detach listeners, rebuild nodes, redraw every day image, then
            // reattach. Without the reattach, new day nodes would never report clicks.
            UnRegisterCalendarTreeListener();

            FillCalTreeViewWithData(timeRegions);
            // Redraws images for all day nodes, not only the new ones, because an existing day may
            // have gained a region.
            CreateUsageDiagrams();

            RegisterCalendarTreeListener();
            // Applied to every day node on each update: no visible checkbox, with selection shown
            // through the active, hover and normal background colours.
            foreach (HSortedTreeNode dayNode in _calendarDayNodes)
            {
                var dayNodeCheckBox = (HCheckBox) dayNode;
                dayNodeCheckBox.ShowCheckBox = false;
                dayNodeCheckBox.BackgroundActiveColor = Color.FromArgb(142,
                                                                       202,
                                                                       255);
                dayNodeCheckBox.BackgroundHoverColor = Color.FromArgb(209,
                                                                      232,
                                                                      255);
                dayNodeCheckBox.BackgroundNormalColor = Color.White;
            }

            // The listeners are attached again before this, so a CheckedUnchecked raised by
            // checking the first created node reaches On_CheckDayCheckedUnchecked and selects that
            // day. On the first call that node comes from the earliest key, because SortedList
            // keys are in ascending order.
            if (_calendarDayNodes.Count > 0 && !((HCheckBox) _calendarDayNodes[0]).Checked && !_firstDayAlreadyChecked)
            {
                ((HCheckBox) _calendarDayNodes[0]).Checked = true;
                _firstDayAlreadyChecked = true;
            }
            Refresh();
        }

        /// <summary>
        ///     Fills the calendar tree view with the given data
        /// </summary>
        /// <param name="listOfTherapies">The list of therapies with their start time as the key and their duration as the value</param>
        private void FillCalTreeViewWithData(SortedList<DateTime, TimeSpan> listOfTherapies)
        {
            // Each region is added to every calendar day from its start day to its computed end
            // day. Outside a therapy calendar, a log from 5 March 23:00 lasting 2 h ends on 6
            // March and lands on days 5 and 6.
            foreach (DateTime aTherapyStartTime in listOfTherapies.Keys)
            {
                DateTime aTherapyStartDay = aTherapyStartTime.Date;
                DateTime aTherapyEndTime = aTherapyStartTime.Add(listOfTherapies[aTherapyStartTime]);
                DateTime aTherapyEndDay = aTherapyEndTime.Date;
                // A therapy calendar's day node D covers noon of D-1 to noon of D (see
                // GetCalendarDayImage), so the end day is pushed forward.
                if (IsTherapyCalendar)
                {
                    // Example: a start on 5 March 22:00 lasting 1 h ends on 5 March. The end day
                    // becomes 6 March, and the loop adds days 5 and 6.
                    if (aTherapyEndDay.Date == aTherapyStartDay.Date)
                    {
                        //switch on new day (0:00)
                        aTherapyEndDay = aTherapyEndDay.AddDays(1);
                    }
                    // Example: a start on 5 March 22:00 lasting 10 h ends on 6 March 08:00. This
                    // check moves the end day to 7 March, so days 5, 6 and 7 receive the therapy.
                    // Only day 6's window (5 March 12:00 to 6 March 12:00) draws a bar for it.
                    if (aTherapyEndTime.Date == (aTherapyStartDay.Date.AddDays(1)))
                    {
                        aTherapyEndDay = aTherapyEndDay.AddDays(1); //switch on new day (0:00)
                    }
                }

                //create calendar structure (starting from aTherapyStartTime.Date to aTherapyEndDay.Day: usually startday to endday - no days are skipped)
                for (DateTime actualCalDate = aTherapyStartDay.Date; actualCalDate.Date <= aTherapyEndDay.Date; actualCalDate = actualCalDate.AddDays(1))
                {
                    // Looping on dates without a time part ensures each calendar day is visited
                    // exactly once, however long the region is.
                    AddOneTherapyToCalTreeView(actualCalDate,
                                               aTherapyStartTime,
                                               listOfTherapies);
                }
            }
        }

        /// <summary>
        /// Finds or creates the year, month and day nodes for actualCalDate and records the region
        /// under that day. It compares year, then month, then day number at each level of the tree.
        /// </summary>
        private void AddOneTherapyToCalTreeView(DateTime actualCalDate, DateTime? aTherapyStartTime,
                                                SortedList<DateTime, TimeSpan> listOfTherapies)
        {
            // This is true when no start time or no list is given. Then the new day node gets an
            // empty region list and is shown only if ShowEmptyDays is set, and any new year or
            // month node is created hidden.
            var therapyIsEmpty = !aTherapyStartTime.HasValue || listOfTherapies == null;
            var yearFound = false;
            var monthFound = false;
            var day = false;

            // A fresh list per call, so each new CalendarDay owns its own region list.
            var therapiesOfTheDay = new SortedList<DateTime, TimeSpan>();
            if (!therapyIsEmpty)
            {
                therapiesOfTheDay.Add(aTherapyStartTime.Value,
                                      listOfTherapies[aTherapyStartTime.Value]);
            }
            DateTime calendarDate;

            foreach (HSortedTreeNode yearNode in hCheckedTreeCalendar.Nodes.Values)
            {
                calendarDate = (DateTime) ((HCheckBox) yearNode).Value;
                if (calendarDate.Year == actualCalDate.Year)
                {
                    //Year node found
                    foreach (HSortedTreeNode monthNode in yearNode.Nodes.Values)
                    {
                        calendarDate = (DateTime) ((HCheckBox) monthNode).Value;
                        if (calendarDate.Month == actualCalDate.Month)
                        {
                            //Month node found
                            foreach (HSortedTreeNode dayNode in monthNode.Nodes.Values)
                            {
                                calendarDate = ((CalendarDay) ((HCheckBox) dayNode).Value).Date;
                                if (calendarDate.Day == actualCalDate.Day)
                                {
                                    //Day node found
                                    if (!therapyIsEmpty)
                                    {
                                        // A region already recorded for this day, for example from
                                        // an earlier UpdateContent with the same data, is not
                                        // added twice. Adding it again would make SortedList.Add
                                        // throw.
                                        bool containsStartTime = ((CalendarDay) ((HCheckBox) dayNode).Value).TherapiesOfTheDay.ContainsKey(aTherapyStartTime.Value);
                                        if (!containsStartTime)
                                        {
                                            ((CalendarDay) ((HCheckBox) dayNode).Value).TherapiesOfTheDay.Add(aTherapyStartTime.Value,
                                                                                                              listOfTherapies[aTherapyStartTime.Value]);
                                            // A day that was hidden as empty becomes visible once
                                            // it holds a region.
                                            dayNode.ShowNode = true;
                                        }
                                    }
                                    day = true;
                                    break; //Added: info to day or therapystart already (is another therapy)
                                }
                            }
                            if (!day)
                            {
                                //create day
                                HSortedTreeNode dayNode = monthNode.Add(IsTherapyCalendar ? (actualCalDate.Date.Subtract(TimeSpan.FromDays(1))).ToString("dd") : actualCalDate.ToString("dd"),
                                                                        new CalendarDay(actualCalDate,
                                                                                        therapiesOfTheDay),
                                                                        actualCalDate.Day,
                                                                        !therapyIsEmpty || ShowEmptyDays,
                                                                        false,
                                                                        IsTherapyCalendar ? actualCalDate.ToString("dd") : null);
                                _calendarDayNodes.Add(dayNode);
                            }
                            // An existing month and its year are marked checked again once they
                            // receive a region.
                            if (!therapyIsEmpty)
                            {
                                ((HCheckBox) monthNode).Checked = true;
                                ((HCheckBox) yearNode).Checked = true;
                            }
                            monthFound = true;
                            break;
                        }
                    }
                    if (!monthFound)
                    {
                        //create month with day
                        HSortedTreeNode monthNode = yearNode.Add(TranslationMapping.GetTranslation((EnumMonth) actualCalDate.Month),
                                                                 actualCalDate,
                                                                 actualCalDate.Month,
                                                                 isChecked : true,
                                                                 isVisible : !therapyIsEmpty);
                        _calendarMonthNodes.Add(monthNode);
                        HSortedTreeNode dayNode = monthNode.Add(IsTherapyCalendar ? (actualCalDate.Date.Subtract(TimeSpan.FromDays(1))).ToString("dd") : actualCalDate.ToString("dd"),
                                                                new CalendarDay(actualCalDate,
                                                                                therapiesOfTheDay),
                                                                actualCalDate.Day,
                                                                !therapyIsEmpty || ShowEmptyDays,
                                                                false,
                                                                IsTherapyCalendar ? actualCalDate.ToString("dd") : null);
                        _calendarDayNodes.Add(dayNode);
                        if (!therapyIsEmpty)
                        {
                            ((HCheckBox) yearNode).Checked = true;
                        }
                    }
                    yearFound = true;
                    break;
                }
            }
            // No matching year exists, so a year, a month and a day node are created together,
            // each added to its tracking list.
            if (!yearFound)
            {
                HSortedTreeNode yearNode = hCheckedTreeCalendar.Add(actualCalDate.Year.ToString(),
                                                                    actualCalDate,
                                                                    actualCalDate.Year,
                                                                    isChecked : true,
                                                                    isVisible : !therapyIsEmpty);
                _calendarYearNodes.Add(yearNode);
                HSortedTreeNode monthNode = yearNode.Add(TranslationMapping.GetTranslation((EnumMonth) actualCalDate.Month),
                                                         actualCalDate,
                                                         actualCalDate.Month,
                                                         isChecked : true,
                                                         isVisible : !therapyIsEmpty);
                _calendarMonthNodes.Add(monthNode);
                HSortedTreeNode dayNode = monthNode.Add(IsTherapyCalendar ? (actualCalDate.Date.Subtract(TimeSpan.FromDays(1))).ToString("dd") : actualCalDate.ToString("dd"),
                                                        new CalendarDay(actualCalDate,
                                                                        therapiesOfTheDay),
                                                        actualCalDate.Day,
                                                        !therapyIsEmpty || ShowEmptyDays,
                                                        false,
                                                        IsTherapyCalendar ? actualCalDate.ToString("dd") : null);
                _calendarDayNodes.Add(dayNode);
            }
        }

        /// <summary>
        ///     Gets the first calendar day.
        /// </summary>
        private CalendarDay GetFirstCalendarDay()
        {
            // Returns the first day node found in Nodes.Values order, skipping months and years
            // that hold no days. It returns null when the tree has none.
            foreach (HSortedTreeNode yearNode in hCheckedTreeCalendar.Nodes.Values)
            {
                foreach (HSortedTreeNode monthNode in yearNode.Nodes.Values)
                {
                    foreach (HSortedTreeNode dayNode in monthNode.Nodes.Values)
                    {
                        return (CalendarDay) ((HCheckBox) dayNode).Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        ///     Gets the last calendar day.
        /// </summary>
        private CalendarDay GetLastCalendarDay()
        {
            // Takes only the final entry of Nodes.Values at each level and returns null as soon as
            // one level is empty. Unlike GetFirstCalendarDay, it does not step back to earlier
            // months or years.
            if (hCheckedTreeCalendar.Nodes.Count == 0)
            {
                return null;
            }
            HSortedTreeNode lastYearNode = hCheckedTreeCalendar.Nodes.Values[hCheckedTreeCalendar.Nodes.Count - 1];
            if (lastYearNode.Nodes.Count == 0)
            {
                return null;
            }
            HSortedTreeNode lastMonthNode = lastYearNode.Nodes.Values[lastYearNode.Nodes.Count - 1];
            if (lastMonthNode.Nodes.Count == 0)
            {
                return null;
            }
            return (CalendarDay) ((HCheckBox) lastMonthNode.Nodes.Values[lastMonthNode.Nodes.Count - 1]).Value;
        }

        /// <summary>
        ///     Sets the calendar day visibility of empty days
        /// </summary>
        /// <param name="showAllDays">
        ///     Indicates whether to show or hide all (true = show all - also empty ones, false = hide empty days)
        /// </param>
        private void SetEmptyDayVisibility(bool showAllDays)
        {
            foreach (HSortedTreeNode dayNode in _calendarDayNodes)
            {
                // An empty day is one whose TherapiesOfTheDay count is 0. With showAllDays false
                // only days holding regions stay visible; with true every day is shown.
                dayNode.ShowNode = showAllDays || !((CalendarDay) dayNode.Value).IsEmpty;
            }
        }

        /// <summary>
        ///     Selects another calendar day and deselects the other days.
        /// </summary>
        /// <param name="selectedDayNode">The new calendar day that should be selected.</param>
        private void SelectAnotherCalendarDay(HSortedTreeNode selectedDayNode)
        {
            // A null node, for example a sender that is not an HSortedTreeNode, changes nothing.
            if (selectedDayNode != null)
            {
                // Detached so the Checked changes below do not call back into
                // On_CheckDayCheckedUnchecked.
                UnRegisterCalendarTreeListener();
                foreach (HSortedTreeNode dayNode in _calendarDayNodes)
                {
                    ((HCheckBox) dayNode).Checked = selectedDayNode == dayNode;
                }
                // Set after the checks are updated, so DayChanged subscribers see the new check
                // states.
                SelectedCalendarDay = (CalendarDay) ((HCheckBox) selectedDayNode).Value;

                RegisterCalendarTreeListener();
            }
        }

        /// <summary>
        /// Unchecks every day node with listeners detached, then publishes a null selection through
        /// DayChanged.
        /// </summary>
        private void DeselectAll()
        {
            UnRegisterCalendarTreeListener();
            foreach (var dayNode in _calendarDayNodes)
            {
                ((HCheckBox)dayNode).Checked = false;
            }
            SelectedCalendarDay = null;
            RegisterCalendarTreeListener();
        }

        /// <summary>
        ///     Creates the usage diagram images for the calendar.
        /// </summary>
        private void CreateUsageDiagrams()
        {
            // Replaces the image of every day node from its current CalendarDay, so it must run
            // after all regions for this update have been added.
            foreach (HSortedTreeNode dayNode in _calendarDayNodes)
            {
                ((HCheckBox) dayNode).ImageNextToText = GetCalendarDayImage((CalendarDay) ((HCheckBox) dayNode).Value);
            }
        }

        /// <summary>
        ///     Gets the calendar day usage image.
        /// </summary>
        /// <param name="calendarDay">The calendar day.</param>
        /// <returns>Image to show.</returns>
        private Image GetCalendarDayImage(CalendarDay calendarDay)
        {
            // The image spans 24 hours. In a therapy calendar that is noon of the previous day to
            // noon of Date; otherwise it is midnight to midnight.
            DateTime leftBorderTime = IsTherapyCalendar ? calendarDay.Date.Subtract(TimeSpan.FromHours(12)) : calendarDay.Date;
            DateTime rightBorderTime = IsTherapyCalendar ? calendarDay.Date.AddHours(12) : calendarDay.Date.AddDays(1);
            // At 120 px wide, the 1440 minutes of the window map to 12 minutes per pixel.
            var bitmapSize = new Size(120,
                                      14);

            var bitmap = new Bitmap(bitmapSize.Width,
                                    bitmapSize.Height);

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);

                // Every region stored on the day is offered to PaintTherapyBar, which skips those
                // outside the window.
                foreach (var keyValuePair in calendarDay.TherapiesOfTheDay)
                {
                    PaintTherapyBar(g,
                                    keyValuePair,
                                    leftBorderTime,
                                    rightBorderTime,
                                    _barColor,
                                    bitmapSize);
                }
                // The dark grey frame is drawn after the bars, so it sits on top of their edges.
                using (var pen = new Pen(Color.FromArgb(44,
                                                        44,
                                                        44),
                                         1f))
                {
                    g.DrawRectangle(pen,
                                    0,
                                    0,
                                    bitmap.Width - 1,
                                    bitmap.Height - 1);
                }
            }
            // The bitmap is not disposed here. It is handed to the day node as ImageNextToText.
            return bitmap;
        }

        private static void PaintTherapyBar(Graphics g, KeyValuePair<DateTime, TimeSpan> keyValuePair, DateTime leftBorderTime, DateTime rightBorderTime, Color barColor, Size fullBarSize)
        {
            // A region starting after the window or ending before it draws nothing. One that
            // touches a border exactly is still drawn.
            if (keyValuePair.Key > rightBorderTime)
            {
                return;
            }
            if (keyValuePair.Key.Add(keyValuePair.Value) < leftBorderTime)
            {
                return;
            }
            double therapyBeginInMinutes;
            double therapyDurationInMinutes;
            // A positive value means the region began before the left border. The bar then starts
            // at 0 and loses that part of its duration.
            double therapyBeginToLeftBorderInMinutes = leftBorderTime.Subtract(keyValuePair.Key).TotalMinutes;
            if (therapyBeginToLeftBorderInMinutes >= 0)
            {
                therapyBeginInMinutes = 0;
                therapyDurationInMinutes = keyValuePair.Value.TotalMinutes - therapyBeginToLeftBorderInMinutes;
            }
            else
            {
                // The region starts inside the window. Its offset from the left border becomes the
                // bar start, and the full duration is used. Duration is not cut at the right
                // border; drawing past the bitmap edge is clipped by the graphics surface.
                therapyBeginInMinutes = Math.Abs(therapyBeginToLeftBorderInMinutes);
                therapyDurationInMinutes = keyValuePair.Value.TotalMinutes;
            }
            using (var brush = new SolidBrush(barColor))
            {
                // Minutes are scaled to pixels by width/1440. Example on a 120 px bar: a region
                // from 06:00 to 08:00 on a normal day starts at 360 min, which is 30 px and is
                // drawn at x = 31 after the one-pixel frame. Its 120 min give a width of 10 px.
                var therapyRealBeginInPixels = (int) (therapyBeginInMinutes * fullBarSize.Width/(double) 1440);
                var therapyRealDurationInPixels = (int) (therapyDurationInMinutes * fullBarSize.Width/(double) 1440);
                // Keeps very short regions visible. For example, 5 min gives 0.41 px, which
                // truncates to 0 and is raised to 1.
                therapyRealDurationInPixels = therapyRealDurationInPixels < 1 ? 1 : therapyRealDurationInPixels;
                // Drawn inside the frame, from y = 1 with height minus 2, which is 12 px on a 14
                // px image.
                g.FillRectangle(brush,
                                therapyRealBeginInPixels + 1,
                                1,
                                therapyRealDurationInPixels,
                                fullBarSize.Height - 2);
            }
        }

        /// <summary>
        ///     Handles a year or month node being opened or closed by the user.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void On_CheckedTreeCalendarOpenClosed(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => On_CheckedTreeCalendarOpenClosed(sender,
                                                                                e)));
            }
            else
            {
                // Forwards the tree's open/close notification to YearOrMonthOpenClosed with this
                // control as sender and the original arguments.
                EventHandler<EventArgs> handler = YearOrMonthOpenClosed;
                if (handler != null)
                {
                    handler(this,
                            e);
                }
            }
        }

        /// <summary>
        ///     Handles the selection of another calendar day by the user.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void On_CheckDayCheckedUnchecked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => On_CheckDayCheckedUnchecked(sender,
                                                                           e)));
            }
            else
            {
                // Whatever the sender's new Checked state, SelectAnotherCalendarDay checks the
                // sender and unchecks every other day node. A day therefore cannot be left
                // unchecked through this path.
                var newSelectedNode = sender as HSortedTreeNode;
                SelectAnotherCalendarDay(newSelectedNode);
            }
        }
    }

    /// <summary>
    ///     A day in the calendar.
    /// </summary>
    public class CalendarDay
    {
        /// <summary>
        /// The list is kept by reference, not copied. Regions added later through
        /// TherapiesOfTheDay, as AddOneTherapyToCalTreeView does, change this day and its IsEmpty
        /// result.
        /// </summary>
        public CalendarDay(DateTime calendarDay, SortedList<DateTime, TimeSpan> therapiesOfTheDay)
        {
            Date = calendarDay;
            TherapiesOfTheDay = therapiesOfTheDay;
        }

        /// <summary>
        ///     The calendar date (the day).
        /// </summary>
        public DateTime Date { get; }

        /// <summary>
        ///     The therapies that belong to the calendar day
        /// </summary>
        public SortedList<DateTime, TimeSpan> TherapiesOfTheDay { get; }

        /// <summary>
        ///     true, when no therapies belong to this day
        /// </summary>
        public bool IsEmpty
        {
            // Used by SetEmptyDayVisibility to decide which days are hidden when ShowEmptyDays is
            // false.
            get { return TherapiesOfTheDay.Count == 0; }
        }
    }

    /// <summary>
    ///     Event arguments of calendar day changed.
    /// </summary>
    public class CalendarDayChangedEventArgs : EventArgs
    {
        /// <summary>
        /// newSelectedDay is null when the selection was cleared by DeselectAll.
        /// </summary>
        public CalendarDayChangedEventArgs(CalendarDay newSelectedDay)
        {
            NewSelectedDay = newSelectedDay;
        }

        /// <summary>
        ///     The new selected calendar day.
        /// </summary>
        public CalendarDay NewSelectedDay { get; private set; }
    }
}
