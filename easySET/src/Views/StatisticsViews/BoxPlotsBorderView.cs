/*
 * Shows one box plot row per chosen data name in a scrolling panel, above a date axis docked at
 * the bottom. Rows are BoxPlotView controls cached per DataName and built lazily by GetBoxPlot on
 * the current statistic; ShowBoxPlots places the chosen ones in the rows panel and fits their
 * heights. StartTime, LeftColumnWidth and BoxPlotView.DayWidth together map dates to x positions
 * and back. Events from the statistics view and from the axis flow into SnapSelectedDay, StartTime
 * or RefreshRows, and each of these ends by invalidating the rows and the axis. Statistic must be
 * set before any row can be shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeviceLogs.Statistic;
using ExchangeData.Enums;

namespace easySET.Views.StatisticsViews
{
    /// <summary>
    /// The box plots of the data names chosen in the ribbon, one row each, over the shared date
    /// axis. Dragging the axis scrolls through the days; a click on a day, in a row or on the
    /// axis, selects it and raises SelectionChanged.
    /// </summary>
    public partial class BoxPlotsBorderView : UserControl
    {
        public static readonly Color SelectedDayFillColor = Color.FromArgb(233, 93, 15);
        public static readonly Color SelectedDayBorderColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// The axis takes this fixed height at the bottom, and the rows panel fills the rest.
        /// </summary>
        private const int XAxisHeight = 66;

        private readonly Panel _rowsPanel;
        private readonly BoxPlotViewXAxis _xAxis;
        /// <summary>
        /// Views stay cached here even when they are not in the rows panel; they are disposed only
        /// when Statistic is replaced.
        /// </summary>
        private readonly Dictionary<DataName, BoxPlotView> _boxPlotViews = new Dictionary<DataName, BoxPlotView>();

        private IStatistic _statistic;
        private StatisticsView _statisticView;
        /// <summary>
        /// Not limited to midnight: the axis can set any time, so the date math below uses both
        /// _startTime and _startTime.Date.
        /// </summary>
        private DateTime _startTime = DateTime.Today;
        /// <summary>
        /// Used only to test whether the selection is still valid and to find the latest day; a
        /// null list from the event becomes empty.
        /// </summary>
        private List<DateTime> _availableDates = new List<DateTime>();

        public event EventHandler<SelectedDayEventArgs> SelectionChanged;

        public BoxPlotsBorderView()
        {
            _rowsPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
            _xAxis = new BoxPlotViewXAxis(this) { Dock = DockStyle.Bottom, Height = XAxisHeight };
            // Dragging the axis moves StartTime, while a day change on the axis updates the
            // selection without raising SelectionChanged.
            _xAxis.StartTimeChanged += On_XAxis_StartTimeChanged;
            _xAxis.SelectedDayChanging += On_XAxis_SelectedDayChanging;

            SuspendLayout();
            BackColor = Color.Black;
            Margin = new Padding(0);
            Name = "BoxPlotsBorderView";
            Size = new Size(400, 597);
            // The fill panel is added before the bottom-docked axis, so the axis docks first and
            // the panel gets only the space above it.
            Controls.Add(_rowsPanel);
            Controls.Add(_xAxis);
            ResumeLayout(false);

            SelectedDay = DateTime.Today;
            // Set on the axis directly, so no rows are refreshed during construction.
            _xAxis.StartTime = _startTime;
        }

        #region Properties

        /// <summary>
        /// Width of the name and scale column left of the days.
        /// </summary>
        public int LeftColumnWidth { get; } = 150;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StartTime
        {
            get { return _startTime; }
            private set
            {
                // The value is stored before the axis and rows repaint, because their painting
                // reads it back through the position methods.
                _startTime = value;
                _xAxis.StartTime = value;
                RefreshRows();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime SelectedDay { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataName? SelectedDataName { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IStatistic Statistic
        {
            set
            {
                _statistic = value;
                // Clearing the rows panel first keeps disposed views from staying in it.
                ShowBoxPlots(new List<DataName>());
                // The views were built on the statistic before; GetBoxPlot builds them on this one.
                foreach (BoxPlotView boxPlotView in _boxPlotViews.Values)
                {
                    boxPlotView.Dispose();
                }
                _boxPlotViews.Clear();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StatisticsView StatisticView
        {
            set
            {
                if (_statisticView != null)
                {
                    _statisticView.SelectedDataNamesChanged -= On_StatisticView_SelectedDataNamesChanged;
                    _statisticView.AvailableDatesChanged -= On_StatisticView_AvailableDatesChanged;
                    _statisticView.SelectedCalendarDayChanged -= On_StatisticView_SelectedCalendarDayChanged;
                }
                _statisticView = value;
                if (_statisticView != null)
                {
                    _statisticView.SelectedDataNamesChanged += On_StatisticView_SelectedDataNamesChanged;
                    _statisticView.AvailableDatesChanged += On_StatisticView_AvailableDatesChanged;
                    _statisticView.SelectedCalendarDayChanged += On_StatisticView_SelectedCalendarDayChanged;
                }
            }
        }

        /// <summary>
        /// Whole days that fit right of the name column, never fewer than 1. With a DayWidth of 25,
        /// a width of 400 gives (400 - 150) / 25 = 10 days.
        /// </summary>
        private int VisibleDays => Math.Max(1, (Width - LeftColumnWidth) / BoxPlotView.DayWidth);

        #endregion

        #region Public methods

        public BoxPlotView GetBoxPlot(DataName boxPlotName)
        {
            // Without a statistic nothing is built, and an uncached name returns null.
            if (!_boxPlotViews.ContainsKey(boxPlotName) && _statistic != null)
            {
                // The printer may ask for a name that is not shown; it gets a view of its own.
                _boxPlotViews.Add(boxPlotName, new BoxPlotView(this, _statistic, boxPlotName) { Visible = false });
            }
            return _boxPlotViews.ContainsKey(boxPlotName) ? _boxPlotViews[boxPlotName] : null;
        }

        /// <summary>
        /// The x of the left edge of StartTime's day; part of that day may lie left of the days
        /// column when the axis was dragged by less than a day.
        /// </summary>
        public int GetStartXPosition()
        {
            // Example with a DayWidth of 40: a StartTime of 06:00 is 0.25 day past midnight, so
            // the day starts at 150 - 10 = 140.
            return LeftColumnWidth - (int)((_startTime - _startTime.Date).TotalDays * BoxPlotView.DayWidth);
        }

        public int GetXPosition(DateTime day)
        {
            // Floor rounds a partial pixel to the left, also for days before StartTime. Example
            // with a DayWidth of 40: StartTime 06:00 and the next midnight give 0.75 × 40 = 30, so
            // x = 180.
            return LeftColumnWidth + (int)Math.Floor((day - _startTime).TotalDays * BoxPlotView.DayWidth);
        }

        public DateTime GetDateFromXPosition(int x)
        {
            // Inverse of GetXPosition with fractional days: x equal to LeftColumnWidth returns
            // StartTime exactly, and smaller x returns earlier times.
            return _startTime.AddDays((x - LeftColumnWidth) / (double)BoxPlotView.DayWidth);
        }

        /// <summary>
        /// Moves the selection from oldDay to newDay and keeps it in view. With raiseEvent the
        /// listeners get SelectionChanged.
        /// </summary>
        public void SnapSelectedDay(DateTime oldDay, DateTime newDay, DataName? dataName, bool raiseEvent)
        {
            SelectedDay = newDay;
            SelectedDataName = dataName;

            // The visible range starts at midnight of StartTime's date and spans VisibleDays days.
            // Example: start on day 1 with 10 visible days; day 15 lies outside, so StartTime
            // becomes day 15 minus 5 days, day 10, which puts the selection near the middle.
            if (newDay < _startTime.Date || newDay >= _startTime.Date.AddDays(VisibleDays))
            {
                // The StartTime setter refreshes the rows itself, so the else branch is needed
                // only when the view does not scroll.
                StartTime = newDay.AddDays(-(VisibleDays / 2));
            }
            else
            {
                RefreshRows();
            }

            if (raiseEvent)
            {
                // Both calls inside this class pass false, so here SelectionChanged comes only
                // from outside callers of SnapSelectedDay.
                SelectionChanged?.Invoke(this, new SelectedDayEventArgs(newDay, dataName));
            }
        }

        /// <summary>
        /// Gives every shown row the same height, filling the view.
        /// </summary>
        public void AutoFitBoxPlotsSymmetric()
        {
            var visibleRows = _rowsPanel.Controls.OfType<BoxPlotView>().ToList();
            if (visibleRows.Count == 0)
            {
                return;
            }

            // Every row uses the first row's minimum height. Example: a client height of 600 with
            // 4 rows gives 150 each; if the minimum is larger, the rows overflow and AutoScroll
            // lets the panel scroll.
            int height = Math.Max(visibleRows[0].MinimumSize.Height, _rowsPanel.ClientSize.Height / visibleRows.Count);
            _rowsPanel.SuspendLayout();
            foreach (BoxPlotView row in visibleRows)
            {
                row.Height = height;
                // Each row's scale is recomputed after its new height is set.
                row.UpdateScale();
            }
            _rowsPanel.ResumeLayout();
        }

        public void UpdateTranslations()
        {
            foreach (BoxPlotView boxPlotView in _boxPlotViews.Values)
            {
                boxPlotView.UpdateTranslation();
            }
            _xAxis.Refresh();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Shows one row per data name, in the given order from the top.
        /// </summary>
        private void ShowBoxPlots(List<DataName> dataNames)
        {
            _rowsPanel.SuspendLayout();
            // Clear removes the rows without disposing them, so they stay cached for later use.
            _rowsPanel.Controls.Clear();
            if (_statistic != null)
            {
                foreach (DataName dataName in dataNames)
                {
                    BoxPlotView boxPlotView = GetBoxPlot(dataName);
                    boxPlotView.Dock = DockStyle.Top;
                    // GetBoxPlot builds views hidden, so a row must be made visible here.
                    boxPlotView.Visible = true;
                    _rowsPanel.Controls.Add(boxPlotView);
                    // Each row is brought to front, so the earliest one docks first and the list
                    // order runs from the top.
                    boxPlotView.BringToFront();
                }
            }
            _rowsPanel.ResumeLayout();
            AutoFitBoxPlotsSymmetric();
        }

        private void RefreshRows()
        {
            foreach (BoxPlotView boxPlotView in _rowsPanel.Controls.OfType<BoxPlotView>())
            {
                boxPlotView.Invalidate();
            }
            _xAxis.Invalidate();
        }

        private void On_StatisticView_SelectedDataNamesChanged(object sender, SelectedDataNamesEventArgs e)
        {
            // A null list shows no rows.
            ShowBoxPlots(e.SelectedDataNames ?? new List<DataName>());
        }

        /// <summary>
        /// New dates update the scales; a selection outside the dates moves to the latest day.
        /// </summary>
        private void On_StatisticView_AvailableDatesChanged(object sender, AvailableDatesEventArgs e)
        {
            _availableDates = e.AvailableDates ?? new List<DateTime>();
            foreach (BoxPlotView boxPlotView in _boxPlotViews.Values)
            {
                boxPlotView.UpdateScale();
            }

            // Contains compares full DateTime values, so the time part of SelectedDay counts too.
            // An empty list leaves the selection unchanged, and the move to the latest day raises
            // no event.
            if (_availableDates.Count > 0 && !_availableDates.Contains(SelectedDay))
            {
                SnapSelectedDay(SelectedDay, _availableDates.Max().Date, null, false);
            }
        }

        private void On_StatisticView_SelectedCalendarDayChanged(object sender, SelectedDayEventArgs e)
        {
            // Only the date part of the calendar day is used.
            SnapSelectedDay(SelectedDay, e.SelectedDay.Date, e.SelectedDataName, false);
        }

        private void On_XAxis_StartTimeChanged(object sender, TimeChangedEventArgs e)
        {
            StartTime = e.SelectedTime;
        }

        private void On_XAxis_SelectedDayChanging(object sender, SelectedDayEventArgs e)
        {
            // No SnapSelectedDay here, so the view does not scroll, SelectedDataName keeps its
            // value and no SelectionChanged is raised.
            SelectedDay = e.SelectedDay;
            RefreshRows();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // VisibleDays and the painted day range depend on Width, so the rows and the axis
            // repaint; StartTime stays as it was.
            RefreshRows();
        }

        #endregion
    }
}
