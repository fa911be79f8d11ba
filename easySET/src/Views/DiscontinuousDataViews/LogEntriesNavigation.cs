/*
 * Maps days between a first and a last date onto the control height, newest at the top, with a 6
 * px margin above and below. Painting and clicking both rely on the attached LogEntriesView
 * through GetDayRange; without a view, or without days, only the grey bar is drawn and clicks do
 * nothing. Painting draws the bar, then the region-of-interest band once ChangeRegionOfInterest
 * has run, then a short orange mark at noon of each day in range. A left click converts y back
 * into a date and asks the view to scroll there. The setter, LogEntriesChanged,
 * ChangeRegionOfInterest and resizes only invalidate, so every paint reads the view's current
 * data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExchangeData;

namespace easySET.Views.DiscontinuousDataViews
{
    /// <summary>
    /// The time bar between the end date (top) and the start date (bottom) of the log view. Each
    /// day with entries gets a mark; the days visible in the list are shown as a band. A click on
    /// the bar scrolls the list to the day under the pointer.
    /// </summary>
    public partial class LogEntriesNavigation : UserControl
    {
        /// <summary>
        /// X of the vertical bar; day marks reach 5 px to each side of it.
        /// </summary>
        private const int BarX = 13;
        private const int VerticalMargin = 6;

        private LogEntriesView _logEntriesView;
        private DateTimeRoi _regionOfInterest;
        /// <summary>
        /// This class sets the flag in ChangeRegionOfInterest and never clears it.
        /// </summary>
        private bool _hasRegionOfInterest;

        public LogEntriesNavigation()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Font = EasySetTheme.SegoeUiRegular8;
            Margin = new Padding(0);
        }

        internal LogEntriesView LogEntriesView
        {
            set
            {
                _logEntriesView = value;
                Invalidate();
            }
        }

        internal void LogEntriesChanged()
        {
            Invalidate();
        }

        internal void ChangeRegionOfInterest(DateTimeRoi regionOfInterest)
        {
            _regionOfInterest = regionOfInterest;
            _hasRegionOfInterest = true;
            Invalidate();
        }

        /// <summary>
        /// The newest day sits at the top, the oldest at the bottom.
        /// </summary>
        private bool GetDayRange(out DateTime first, out DateTime last)
        {
            first = last = DateTime.MinValue;
            if (_logEntriesView?.DaysWithLogEntries == null || _logEntriesView.DaysWithLogEntries.Count == 0)
            {
                return false;
            }

            // Index 0 and the last index are read as the oldest and newest day, so the list is
            // expected in ascending order. The range starts at the later of DateTimeStart and the
            // oldest day.
            first = _logEntriesView.DateTimeStart > _logEntriesView.DaysWithLogEntries[0] ? _logEntriesView.DateTimeStart : _logEntriesView.DaysWithLogEntries[0];
            last = _logEntriesView.DaysWithLogEntries[_logEntriesView.DaysWithLogEntries.Count - 1];
            // DateTimeEnd shortens the range only when it lies inside it; otherwise the newest day
            // is kept.
            if (_logEntriesView.DateTimeEnd < last && _logEntriesView.DateTimeEnd >= first)
            {
                last = _logEntriesView.DateTimeEnd;
            }
            return true;
        }

        private float GetY(DateTime date, DateTime first, DateTime last)
        {
            // The +1 gives the last day a full slot, and y counts down from the end of that day.
            // For days 1 to 10 and height 112, each day gets 10 px, so noon of day 10 lands at y =
            // 6 + 5 = 11.
            double days = (last - first).TotalDays + 1;
            double fromTop = (last.AddDays(1) - date).TotalDays;
            return VerticalMargin + (float)(fromTop / days * (Height - 2 * VerticalMargin));
        }

        private DateTime GetDate(int y, DateTime first, DateTime last)
        {
            double days = (last - first).TotalDays + 1;
            // Math.Max keeps a very small height from dividing by zero or by a negative number.
            // For the numbers above, y = 11 gives 0.5 day back from the end, so .Date yields day
            // 10; the result is clamped to the range.
            double fromTop = (y - VerticalMargin) * days / Math.Max(1, Height - 2 * VerticalMargin);
            DateTime date = last.AddDays(1).AddDays(-fromTop).Date;
            return date < first ? first : date > last ? last : date;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;

            using (var barPen = new Pen(Color.FromArgb(192, 192, 192), 3))
            {
                // The bar is drawn before the range check, so it shows even without data.
                g.DrawLine(barPen, BarX, 0, BarX, Height);
            }

            if (!GetDayRange(out DateTime first, out DateTime last))
            {
                return;
            }

            if (_hasRegionOfInterest)
            {
                // The newer End maps higher than Start; Min and Abs cope with either order, and
                // the band is at least 2 px tall.
                float top = GetY(_regionOfInterest.End, first, last);
                float bottom = GetY(_regionOfInterest.Start, first, last);
                using (var roiBrush = new SolidBrush(Color.FromArgb(80, EasySetTheme.Orange)))
                {
                    g.FillRectangle(roiBrush, 0, Math.Min(top, bottom), Width - 1, Math.Max(2, Math.Abs(bottom - top)));
                }
            }

            using (var dayPen = new Pen(EasySetTheme.Orange))
            {
                foreach (DateTime day in _logEntriesView.DaysWithLogEntries)
                {
                    // Days before the start or after a shortened end have no slot and are skipped.
                    if (day < first || day > last)
                    {
                        continue;
                    }
                    // Noon places the mark in the middle of the day's slot.
                    float y = GetY(day.AddHours(12), first, last);
                    g.DrawLine(dayPen, BarX - 5, y, BarX + 5, y);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && GetDayRange(out DateTime first, out DateTime last))
            {
                _logEntriesView.ScrollToDate(GetDate(e.Y, first, last));
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Every position depends on the height, so a resize redraws the whole control.
            Invalidate();
        }
    }
}
