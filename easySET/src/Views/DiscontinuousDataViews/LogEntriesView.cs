/*
 * Shows the entries of a discontinuous device log as one scrollable list, with a navigation panel
 * docked to its left. Setting Discontinuous or SelectedEventGroups, or a change in the log's
 * entries, runs Reload, which rebuilds the day, month and year sets and then calls LoadEntries; a
 * change of the date range runs only LoadEntries. LoadEntries groups the entries into days, gives
 * each day a pixel range, and sizes the nested canvas to their total height so the panel can
 * scroll. Painting, click selection and the time-bar region all read the same _days list and its
 * ranges, so these stay consistent only while that list and its layout are rebuilt together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeviceLogs.Discontinuous;
using DeviceLogs.Discontinuous.Entries;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using TaldaLix.AbstractDataTypes;
using easySET.Facilities;
using easySET.LookupTablesXml;

namespace easySET.Views.DiscontinuousDataViews
{
    /// <summary>
    /// The event log: the date range and time bar on the left, and on the right the entries of
    /// the chosen event groups in that range, newest first, grouped under one header per day.
    /// Entries the user type may not see are left out. Clicking an entry selects it.
    /// </summary>
    public partial class LogEntriesView : UserControl
    {
        /// <summary>
        /// Left panel with the date range and time bar; it reads the range back through
        /// DateTimeStart and DateTimeEnd and is told which days are scrolled into view.
        /// </summary>
        private readonly LogEntriesNavigationPanel _navigationPanel;
        /// <summary>
        /// AutoScroll panel around the canvas; its scroll position decides which days count as
        /// visible.
        /// </summary>
        private readonly Panel _scrollPanel;
        /// <summary>
        /// Drawn surface whose height is the sum of all day heights; it forwards painting and
        /// clicks back to this view.
        /// </summary>
        private readonly EntriesCanvas _canvas;

        /// <summary>
        /// Current log source; while it is null the list is emptied.
        /// </summary>
        private BaseDiscontinuous _discontinuous;
        private List<EventGroupName> _selectedEventGroups = new List<EventGroupName>();
        /// <summary>
        /// Days of the loaded range, newest first, each with its pixel range on the canvas;
        /// LoadEntries rebuilds the whole list.
        /// </summary>
        private List<DiscontinuousDay> _days = new List<DiscontinuousDay>();
        /// <summary>
        /// Compared by reference when painting; dropped when a reload no longer lists it.
        /// </summary>
        private LogEntry _selectedEntry;

        /// <summary>
        /// Raised after a left click hits an entry row; it is not raised when a reload drops the
        /// selection.
        /// </summary>
        public event EventHandler<SelectedLogEntryEventArgs> SelectedLogEntry;

        public LogEntriesView()
        {
            _navigationPanel = new LogEntriesNavigationPanel { Dock = DockStyle.Left };
            // The canvas is docked to the top with no height until LoadEntries sets it, so the
            // scroll range follows the content.
            _canvas = new EntriesCanvas(this) { Dock = DockStyle.Top, Height = 0 };
            _scrollPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
            _scrollPanel.Controls.Add(_canvas);
            // Scrolling, wheel turns and resizing each change which days are visible, so the time
            // bar is updated each time.
            _scrollPanel.Scroll += (sender, e) => UpdateNavigationRegion();
            _scrollPanel.MouseWheel += (sender, e) => UpdateNavigationRegion();
            _scrollPanel.Resize += (sender, e) => UpdateNavigationRegion();

            SuspendLayout();
            BackColor = Color.White;
            Margin = new Padding(0);
            Name = "LogEntriesView";
            Size = new Size(347, 467);
            // The fill panel is added before the left panel; WinForms docks the later-added
            // control first, so the navigation panel takes its width and the list fills the rest.
            Controls.Add(_scrollPanel);
            Controls.Add(_navigationPanel);
            ResumeLayout(false);

            // Set after layout so the panel can call back into this view.
            _navigationPanel.LogEntriesView = this;
        }

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDeviceIdentity DeviceIdentity { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseDiscontinuous Discontinuous
        {
            set
            {
                // The old log is unhooked before the new one is hooked, so only the current log
                // triggers reloads; the selection is dropped because it belonged to the old log.
                if (_discontinuous != null)
                {
                    _discontinuous.EntriesAdded -= On_Discontinuous_EntriesChanged;
                    _discontinuous.EntriesRemoved -= On_Discontinuous_EntriesChanged;
                }
                _discontinuous = value;
                _selectedEntry = null;
                if (_discontinuous != null)
                {
                    _discontinuous.EntriesAdded += On_Discontinuous_EntriesChanged;
                    _discontinuous.EntriesRemoved += On_Discontinuous_EntriesChanged;
                }
                Reload();
            }
        }

        /// <summary>
        /// The event groups whose entries are listed; setting it reloads the list.
        /// </summary>
        public List<EventGroupName> SelectedEventGroups
        {
            get { return _selectedEventGroups; }
            set
            {
                // Null becomes an empty list, which LoadEntries treats as nothing to show.
                _selectedEventGroups = value ?? new List<EventGroupName>();
                Reload();
            }
        }

        public DateTime DateTimeStart => _navigationPanel.DateTimeStart;

        public DateTime DateTimeEnd => _navigationPanel.DateTimeEnd;

        /// <summary>
        /// The listed entries in the order shown.
        /// </summary>
        [Browsable(false)]
        public LogEntry[] LogEntries { get; private set; } = new LogEntry[0];

        /// <summary>
        /// Days with entries of the selected groups, oldest first.
        /// </summary>
        [Browsable(false)]
        public List<DateTime> DaysWithLogEntries { get; private set; } = new List<DateTime>();

        /// <summary>
        /// The first day of each month with entries.
        /// </summary>
        [Browsable(false)]
        public HashSet<DateTime> MonthsWithLogEntries { get; private set; } = new HashSet<DateTime>();

        /// <summary>
        /// The first of January of each year with entries.
        /// </summary>
        [Browsable(false)]
        public HashSet<DateTime> YearsWithLogEntries { get; private set; } = new HashSet<DateTime>();

        #endregion

        #region Methods

        /// <summary>
        /// The date range was changed by the user.
        /// </summary>
        public void RegionOfInterestChanged()
        {
            LoadEntries();
        }

        internal void ScrollToDate(DateTime date)
        {
            // _days runs newest first, so this takes the newest day on or before date; when date
            // lies before every loaded day, it falls back to the oldest. E.g. with days 5, 3 and 1
            // of a month, date 4 gives day 3, and a date before day 1 gives day 1.
            DiscontinuousDay day = _days.FirstOrDefault(curDay => curDay.Date.Date <= date.Date) ?? _days.LastOrDefault();
            if (day != null)
            {
                // Scrolling to the day's top brings its header to the top of the view.
                _scrollPanel.AutoScrollPosition = new Point(0, day.VerticalRange.Top);
                UpdateNavigationRegion();
            }
        }

        private void Reload()
        {
            // Reload also runs from the log's EntriesAdded and EntriesRemoved handlers; Invoke
            // moves the call onto the control's thread and waits until it is done.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(Reload));
                return;
            }

            // Blocked entries depend on the current user, so they are read anew on each reload.
            HashSet<DataName> blockedEntries = EventPermissions.GetBlockedEntries(BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser);
            DaysWithLogEntries = _discontinuous != null
                ? _discontinuous.GetDaysOfAllFilteredEventLogs(_selectedEventGroups, blockedEntries).ToList()
                : new List<DateTime>();
            // Each day is reduced to day 1 of its month, and below to January 1 of its year; the
            // sets drop duplicates, so ten days in one month give one month entry.
            MonthsWithLogEntries = new HashSet<DateTime>(DaysWithLogEntries.Select(day => new DateTime(day.Year, day.Month, 1)));
            YearsWithLogEntries = new HashSet<DateTime>(DaysWithLogEntries.Select(day => new DateTime(day.Year, 1, 1)));

            // Runs after the day, month and year sets are rebuilt and before LoadEntries, which
            // reads the range back from the panel.
            _navigationPanel.CheckDateEditsMaxMinValues();
            LoadEntries();
        }

        /// <summary>
        /// Reads the entries of the date range, from the start day to the end of the end day.
        /// </summary>
        private void LoadEntries()
        {
            var days = new Dictionary<DateTime, DiscontinuousDay>();
            // Without a log or without any selected group the list is emptied instead of read.
            if (_discontinuous != null && _selectedEventGroups.Count > 0)
            {
                HashSet<DataName> blockedEntries = EventPermissions.GetBlockedEntries(BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser);
                // The range ends one day past DateTimeEnd; with a midnight end date that keeps the
                // whole end day inside it.
                var region = new DateTimeRoi(DateTimeStart, DateTimeEnd.AddDays(1));
                SortedList<DateTime, List<LogEntry>> entries = _discontinuous.GetDiscontinuousLogEntries(_selectedEventGroups, blockedEntries, region);
                // The sorted lists are flattened in key order, so within each day the entries keep
                // that ascending order; a day is created when its first entry arrives.
                foreach (LogEntry entry in entries.Values.SelectMany(list => list))
                {
                    DateTime date = entry.TimeStamp.Date;
                    if (!days.ContainsKey(date))
                    {
                        days.Add(date, new DiscontinuousDay(date));
                    }
                    days[date].Add(entry);
                }
            }

            int top = 0;
            // Days are laid out newest first, one directly below the other.
            _days = days.Values.OrderByDescending(day => day.Date).ToList();
            foreach (DiscontinuousDay day in _days)
            {
                // A day's height is its header plus one row per entry; e.g. with a header of 30
                // and rows of 20, days of 2 and 3 entries get the ranges 0 to 70 and 70 to 160,
                // and the canvas becomes 160 high.
                int height = DayHelperClass.HeaderHeight + day.Entries.Count * DayHelperClass.EntryHeight;
                day.VerticalRange = new VerticalRange(top, height);
                top += height;
            }

            LogEntries = _days.SelectMany(day => day.Entries).ToArray();
            // A selection is kept only while its entry is still listed.
            if (_selectedEntry != null && !LogEntries.Contains(_selectedEntry))
            {
                _selectedEntry = null;
            }

            // Setting the height changes the scroll range; the invalidate repaints even when the
            // height stays the same.
            _canvas.Height = top;
            _canvas.Invalidate();
            _navigationPanel.LogEntriesChanged();
            UpdateNavigationRegion();
        }

        /// <summary>
        /// Tells the time bar which days the visible part of the list covers.
        /// </summary>
        private void UpdateNavigationRegion()
        {
            // For an empty list nothing is sent, so the time bar keeps its last region.
            if (_days.Count == 0)
            {
                return;
            }

            // AutoScrollPosition.Y is zero or negative, so negating it gives the first visible
            // canvas pixel.
            int visibleTop = -_scrollPanel.AutoScrollPosition.Y;
            int visibleBottom = visibleTop + _scrollPanel.ClientSize.Height;
            // A day counts as visible if it overlaps the visible band by even one pixel.
            var visibleDays = _days.Where(day => day.VerticalRange.Bottom > visibleTop && day.VerticalRange.Top < visibleBottom).ToList();
            if (visibleDays.Count > 0)
            {
                // visibleDays keeps the newest-first order, so its last item is the oldest; the
                // region runs from that day's start to the end of the newest day.
                _navigationPanel.ChangeRegionOfInterest(new DateTimeRoi(visibleDays.Last().Date, visibleDays.First().Date.AddDays(1)));
            }
        }

        private void SelectEntryAt(int y)
        {
            DiscontinuousDay day = _days.FirstOrDefault(curDay => curDay.VerticalRange.Contains(y));
            if (day == null)
            {
                return;
            }

            // Integer division truncates toward zero, so a click a few pixels inside the header
            // would also give index 0; the header test below rejects that case. E.g. with a header
            // of 30 and rows of 20, y 75 in a day at top 0 gives (75 - 30) / 20 = 2, the third
            // entry.
            int index = (y - day.VerticalRange.Top - DayHelperClass.HeaderHeight) / DayHelperClass.EntryHeight;
            if (y - day.VerticalRange.Top < DayHelperClass.HeaderHeight || index >= day.Entries.Count)
            {
                return;
            }

            // The event is raised again even when the same entry is clicked twice.
            _selectedEntry = day.Entries[index];
            _canvas.Invalidate();
            SelectedLogEntry?.Invoke(this, new SelectedLogEntryEventArgs(_selectedEntry));
        }

        /// <summary>
        /// The entry's name, followed by its value where it has one.
        /// </summary>
        private static string GetEntryText(LogEntry entry)
        {
            string text = TranslationMapping.GetTranslation(entry.Name);
            switch (entry)
            {
                // A data entry without a payload falls through to the name alone.
                case DataLogEntry dataLogEntry when dataLogEntry.Payload != null:
                    return text + ": " + ParameterValueTransformation.GetCustomStringOf(entry.Name, dataLogEntry.Payload, false);
                case EnumLogEntry enumLogEntry:
                    return text + ": " + GetEnumText(enumLogEntry);
                default:
                    return text;
            }
        }

        private static string GetEnumText(EnumLogEntry enumLogEntry)
        {
            // If the translation lookup throws ArgumentException, Enum.GetName is tried, and when
            // no member carries the value the raw value's text is shown.
            try
            {
                return TranslationMapping.GetTranslation(enumLogEntry.EnumType, enumLogEntry.Value);
            }
            catch (ArgumentException)
            {
                // Enum types without translation show the member name.
                return Enum.GetName(enumLogEntry.EnumType, enumLogEntry.Value) ?? enumLogEntry.Value.ToString();
            }
        }

        private void PaintEntries(Graphics g, Rectangle clip)
        {
            // Text is left-aligned, centred in its row and cut with an ellipsis when it is too
            // wide.
            var textFlags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            int width = _canvas.Width;

            // Brushes and pen are created for each paint and disposed at its end.
            using (var headerBrush = new SolidBrush(Color.FromArgb(102, 102, 102)))
            using (var selectedBrush = new SolidBrush(EasySetTheme.Orange))
            using (var linePen = new Pen(Color.FromArgb(220, 220, 220)))
            {
                foreach (DiscontinuousDay day in _days)
                {
                    // Days wholly outside the clip rectangle are skipped, since the canvas can be
                    // far taller than the view.
                    if (day.VerticalRange.Bottom < clip.Top || day.VerticalRange.Top > clip.Bottom)
                    {
                        continue;
                    }

                    var headerRect = new Rectangle(0, day.VerticalRange.Top, width, DayHelperClass.HeaderHeight);
                    g.FillRectangle(headerBrush, headerRect);
                    TextRenderer.DrawText(g, day.Date.ToLongDateString(), EasySetTheme.SegoeUiSemiBold10,
                        new Rectangle(8, headerRect.Top, width - 8, headerRect.Height), EasySetTheme.White, textFlags);

                    for (int index = 0; index < day.Entries.Count; index++)
                    {
                        LogEntry entry = day.Entries[index];
                        int top = day.GetPosition(index);
                        bool selected = ReferenceEquals(entry, _selectedEntry);
                        if (selected)
                        {
                            // The selected row gets an orange background and white text.
                            g.FillRectangle(selectedBrush, 0, top, width, DayHelperClass.EntryHeight);
                        }

                        Color textColor = selected ? EasySetTheme.White : EasySetTheme.DarkGrey;
                        // The time column is 70 pixels wide from x 8, so it ends at 78, before the
                        // icons begin at 80.
                        TextRenderer.DrawText(g, entry.TimeStamp.ToLongTimeString(), EasySetTheme.SegoeUiRegular9,
                            new Rectangle(8, top, 70, DayHelperClass.EntryHeight), textColor, textFlags);

                        int x = 80;
                        if (entry.GroupNames != null)
                        {
                            // The icon states are swapped: the selected row asks for the
                            // Unselected set and every other row for the Selected set.
                            var iconState = selected ? PictureHelper.IconState.Unselected : PictureHelper.IconState.Selected;
                            foreach (Image icon in PictureHelper.GetFilterPicturesToEntryTypes(entry.GroupNames, iconState))
                            {
                                // Each icon is centred vertically in the row and followed by a 2
                                // pixel gap.
                                g.DrawImage(icon, x, top + (DayHelperClass.EntryHeight - icon.Height) / 2, icon.Width, icon.Height);
                                x += icon.Width + 2;
                            }
                        }

                        // The text starts 4 pixels after the last icon, or at 84 without icons,
                        // and takes the remaining width.
                        TextRenderer.DrawText(g, GetEntryText(entry), EasySetTheme.SegoeUiRegular9,
                            new Rectangle(x + 4, top, width - x - 4, DayHelperClass.EntryHeight), textColor, textFlags);
                        // A light line on the row's last pixel separates it from the next row.
                        g.DrawLine(linePen, 0, top + DayHelperClass.EntryHeight - 1, width, top + DayHelperClass.EntryHeight - 1);
                    }
                }
            }
        }

        private void On_Discontinuous_EntriesChanged(object sender, DiscontinuousLogEventArgs e)
        {
            // Any added or removed entry redoes the full reload, including the day, month and year
            // sets.
            Reload();
        }

        #endregion

        /// <summary>
        /// The scrolled area of the list, as high as all days together.
        /// </summary>
        private class EntriesCanvas : Control
        {
            /// <summary>
            /// The view holds all data and layout; the canvas keeps no state of its own.
            /// </summary>
            private readonly LogEntriesView _owner;

            internal EntriesCanvas(LogEntriesView owner)
            {
                _owner = owner;
                // Double buffering with all painting in WM_PAINT avoids a separate background
                // erase, which reduces flicker while scrolling.
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                BackColor = Color.White;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                // The clip rectangle is passed on so only the affected days are drawn.
                _owner.PaintEntries(e.Graphics, e.ClipRectangle);
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                if (e.Button == MouseButtons.Left)
                {
                    _owner.SelectEntryAt(e.Y);
                }
            }

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                // Header and row widths follow the canvas width, so the whole surface is redrawn
                // after a resize.
                Invalidate();
            }
        }
    }
}
