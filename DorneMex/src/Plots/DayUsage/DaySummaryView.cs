/*
 * Combines a DayGraph with a date label, a duration label and an optional statistics button into
 * one row for a single day. Most properties pass straight through to the graph; those that change
 * the day, the therapies or the view window also refresh the labels. Graph events are raised again
 * with this control as the sender. The control also carries a region-of-interest drag across its
 * own area. When the graph reports that the mouse left during a drag, the view captures the mouse;
 * on later moves it hands the drag back to the graph, or passes it outward once the pointer leaves
 * the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ExchangeData;
using ExchangeData.EventArgs;

namespace DorneMex.Plots.DayUsage
{
    [ExcludeFromCodeCoverage]
    public partial class DaySummaryView : UserControl
    {
        private bool _showDayOnly = true;

        /// <summary>
        /// Non-null while this control, rather than the graph, holds a drag in progress; cleared
        /// when the drag goes back to the graph, leaves the control or the button is released.
        /// </summary>
        private ScrollRegionOfInterestInformation _scrollInformation;

        public bool ShowDayOnly
        {
            get { return _showDayOnly; }
            set
            {
                _showDayOnly = value;

                UpdateDayLabel();
            }
        }

        [DefaultValue(typeof(DateTime), "0001-01-01 12:00:00")]
        public DateTime Day
        {
            get { return _dayGraph.Day; }
            set
            {
                // Normalises any time to noon of the same date: 15:42:10.500 becomes 12:00:00.000
                // by removing the milliseconds, seconds and minutes and adding 12 - 15 = -3 hours.
                _dayGraph.Day = value.AddMilliseconds(-value.Millisecond).AddSeconds(-value.Second).AddMinutes(-value.Minute).AddHours(12 - value.Hour);

                UpdateDayLabel();
            }
        }

        [DefaultValue(null)]
        public IEnumerable<DateTimeRoi> Therapies
        {
            get { return _dayGraph.Therapies; }
            set
            {
                _dayGraph.Therapies = value;

                UpdateDurationLabel();
            }
        }


        [DefaultValue(null)]
        public IEnumerable<DateTimeRoi> TherapiesWithContinuousData
        {
            get { return _dayGraph.TherapiesWithContinuousData; }
            set
            {
                _dayGraph.TherapiesWithContinuousData = value;

                UpdateDurationLabel();
            }
        }

        /// <summary>
        /// The colour properties below forward to the graph and do not touch the labels.
        /// </summary>
        [DefaultValue("Gray")]
        public Color ColorOfTherapies
        {
            get { return _dayGraph.ColorOfTherapies; }
            set { _dayGraph.ColorOfTherapies = value; }
        }

        [DefaultValue("Red")]
        public Color ColorOfSelectedRegion
        {
            get { return _dayGraph.ColorOfSelectedRegion; }
            set { _dayGraph.ColorOfSelectedRegion = value; }
        }

        [DefaultValue("Blue")]
        public Color ColorOfPreviewRegion
        {
            get { return _dayGraph.ColorOfPreviewRegion; }
            set { _dayGraph.ColorOfPreviewRegion = value; }
        }

        [DefaultValue("Control")]
        public Color ColorBackgroundOfGraph
        {
            get { return _dayGraph.BackColor; }
            set { _dayGraph.BackColor = value; }
        }

        [DefaultValue("LightGray")]
        public Color BackColorOfDaysWithTherapy
        {
            get { return _dayGraph.BackColorOfDaysWithTherapy; }
            set { _dayGraph.BackColorOfDaysWithTherapy = value; }
        }

        [DefaultValue("Control")]
        public Color BackColorOfDaysWithoutTherapy
        {
            get { return _dayGraph.BackColorOfDaysWithoutTherapy; }
            set { _dayGraph.BackColorOfDaysWithoutTherapy = value; }
        }

        [DefaultValue("Green")]
        public Color ColorOfTherapiesWithContinuousData
        {
            get { return _dayGraph.ColorOfTherapiesWithContinuousData; }
            set { _dayGraph.ColorOfTherapiesWithContinuousData = value; }
        }


        [DefaultValue(null)]
        public DateTimeRoi? RegionOfInterest
        {
            get { return _dayGraph.RegionOfInterest; }
            set { _dayGraph.RegionOfInterest = value; }
        }
        [DefaultValue(null)]
        public DateTimeRoi? PreviewOfInterest
        {
            get { return _dayGraph.PreviewOfInterest; }
            set { _dayGraph.PreviewOfInterest = value; }
        }

        [DefaultValue(false)]
        public bool ShowStatisticsButton
        {
            get { return _btStatistic.Visible; }
            set { _btStatistic.Visible = value; }
        }

        [DefaultValue(true)]
        public bool Show12To12View
        {
            get { return _dayGraph.Show12To12View; }
            set
            {
                // The view mode moves the 24-hour window that UpdateDurationLabel counts over, so
                // the label is recomputed.
                _dayGraph.Show12To12View = value;
                UpdateDurationLabel();
            }
        }

        public bool HasCurrentlyTherapies
        {
            get { return _dayGraph.HasCurrentlyTherapies; }
        }


        public event EventHandler<EventArgs<bool>> HasCurrentlyTherapiesChanged;
        public event EventHandler<DateTimeRoiEventArgs> RegionOfInterestSelected;
        public event EventHandler<DateTimeRoiEventArgs> RegionOfInterestPreview;
        public event EventHandler StatisticButtonPressed;
        public event EventHandler<MouseLeftDuringROIDragEventArgs> MouseLeftDuringROIDrag;

        public DaySummaryView()
        {
            Init();
        }

        /// <summary>
        /// Init must run before Day is set, since the Day setter writes to the graph created there.
        /// </summary>
        public DaySummaryView(DateTime day)
        {
            Init();
            Day = day;
        }

        private void Init()
        {
            InitializeComponent();

            // The style has to be enabled before a transparent BackColor is accepted; WinForms
            // rejects it otherwise.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            // Wheel events on the graph are raised again as this control's own MouseWheel.
            _dayGraph.MouseWheel += _dayGraph_MouseWheel;

            _dayGraph.HasCurrentlyTherapiesChanged += _dayGraph_HasCurrentlyTherapiesChanged;

            _dayGraph.RegionOfInterestPreview += _dayGraph_RegionOfInterestPreview;
            _dayGraph.RegionOfInterestSelected += _dayGraph_RegionOfInterestSelected;

            _dayGraph.MouseLeftDuringROIDrag += _dayGraph_MouseLeftDuringROIDrag;
        }

        private void _dayGraph_HasCurrentlyTherapiesChanged(object sender, EventArgs<bool> e)
        {
            if (HasCurrentlyTherapiesChanged != null)
            {
                HasCurrentlyTherapiesChanged(this, e);
            }
        }

        private void _dayGraph_MouseLeftDuringROIDrag(object sender, MouseLeftDuringROIDragEventArgs e)
        {
            // The location is in screen coordinates. If the pointer is still over this control,
            // for instance over a label, the drag stays here under mouse capture; otherwise it is
            // passed on to subscribers.
            if (ClientRectangle.Contains(PointToClient(e.MouseLocation)))
            {
                Capture = true;
                _scrollInformation = e.ScrollInformation;
            }
            else
            {
                if (MouseLeftDuringROIDrag != null)
                {
                    MouseLeftDuringROIDrag(this, e);
                }
            }
        }

        private void _dayGraph_RegionOfInterestSelected(object sender, DateTimeRoiEventArgs e)
        {
            if (RegionOfInterestSelected != null)
            {
                RegionOfInterestSelected(this, e);
            }
        }

        private void _dayGraph_RegionOfInterestPreview(object sender, DateTimeRoiEventArgs e)
        {
            if (RegionOfInterestPreview != null)
            {
                RegionOfInterestPreview(this, e);
            }
        }

        private void _btStatistic_Click(object sender, EventArgs e)
        {
            if (StatisticButtonPressed != null)
            {
                StatisticButtonPressed(this, e);
            }
        }

        /// <summary>
        /// Sums the therapy time that falls inside a 24-hour window. The window begins at the
        /// graph's noon Day value in the 12-to-12 view, or at midnight of that date otherwise.
        /// </summary>
        private void UpdateDurationLabel()
        {
            var duration = new TimeSpan(0);

            var start = Show12To12View ? _dayGraph.Day : _dayGraph.Day.AddHours(-12);
            var end = start.AddDays(1);

            foreach (var therapy in _dayGraph.Therapies)
            {
                // Each therapy adds its full span, then the parts before the window start or after
                // its end are taken off: in a noon-to-noon window, 10:00 to 14:00 counts 4 h - 2 h
                // = 2 h.
                duration = duration.Add(therapy.RoiTimeSpan);

                if (therapy.Start < start)
                {
                    duration = duration.Add(therapy.Start - start);
                }
                if (therapy.End > end)
                {
                    duration = duration.Add(end - therapy.End);
                }

            }
            // Formats as HH:MM with two-digit hours and minutes, so 7h 5m shows as "07:05". Only
            // the whole hours and the Minutes component are used.
            var sb = new StringBuilder(((int)duration.TotalHours).ToString());

            if (sb.Length < 2)
            {
                sb.Insert(0, "0");
            }

            sb.Append(":");
            sb.Append(duration.Minutes.ToString());

            // The hours part is already two characters, so the minutes start at index 3, and a
            // single digit is padded there.
            if (sb.Length < 5)
            {
                sb.Insert(3, "0");
            }

            _lblDuration.Text = sb.ToString();
        }

        private void UpdateDayLabel()
        {
            var before = _lblDate.Text;

            // The short form is the day of the month only; the long form adds the month and a
            // two-digit year, separated by dots, with a literal apostrophe before the year.
            if (_showDayOnly)
            {
                _lblDate.Text = _dayGraph.Day.Date.ToString("dd");
            }
            else
            {
                _lblDate.Text = _dayGraph.Day.Date.ToString("dd.MM.\"'\"yy");
            }

            // Repaints only when the visible text actually changed.
            if (before != _lblDate.Text)
            {
                Refresh();
            }


        }

        public void ClearRegionOfInterest()
        {
            _dayGraph.ClearRegionOfInterest();
        }

        public void ClearPreviewOfInterest()
        {
            _dayGraph.ClearPreviewOfInterest();
        }

        /// <summary>
        /// Positions from the graph are relative to the graph, so adding its left offset puts them
        /// in this control's coordinates: 40 becomes 75 with the graph at x = 35.
        /// </summary>
        public int[] GetXPositionsOfHours()
        {
            int[] result = _dayGraph.GetXPositionsOfHours();

            for (int i = 0; i < result.Length; i++)
            {
                result[i] += _dayGraph.Location.X;
            }


            return result;
        }

        /// <summary>
        /// Lets a container hand an ongoing drag to this control; the capture makes further mouse
        /// moves arrive here, where OnMouseMove decides where the drag goes next.
        /// </summary>
        public void SetROIDragInformation(ScrollRegionOfInterestInformation dragInformation)
        {
            _scrollInformation = dragInformation;
            Capture = true;

        }

        public void RemoveTherapies(List<DateTimeRoi> therapies)
        {
            _dayGraph.RemoveTherapies(therapies);
            UpdateDurationLabel();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            Focus();
            base.OnMouseEnter(e);
        }

        private void _dayGraph_MouseWheel(object sender, MouseEventArgs e)
        {
            base.OnMouseWheel(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Moves matter only while this control holds a drag.
            if (_scrollInformation != null)
            {
                // Leaving the control ends capture and passes the drag outward with the pointer's
                // screen position.
                if (!ClientRectangle.Contains(e.Location))
                {
                    Capture = false;
                    if (MouseLeftDuringROIDrag != null)
                    {
                        MouseLeftDuringROIDrag(this, new MouseLeftDuringROIDragEventArgs(_scrollInformation, PointToScreen(e.Location)));
                    }
                    _scrollInformation = null;
                }
                else
                {
                    // Back over the graph, capture is released and the graph resumes the drag
                    // itself.
                    if (_dayGraph.Bounds.Contains(e.Location))
                    {
                        Capture = false;
                        _dayGraph.SetROIDragInformation(_scrollInformation);
                        _scrollInformation = null;
                    }
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing the button ends any drag this control was holding.
            if (_scrollInformation != null)
            {
                _scrollInformation = null;
            }
        }
    }
}
