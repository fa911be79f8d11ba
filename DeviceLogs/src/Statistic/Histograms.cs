using System;
using System.Collections.Generic;

namespace DeviceLogs.Statistic
{
    /// <summary>
    /// The histograms of one data name, one per day.
    /// </summary>
    public class Histograms
    {
        /// <summary>
        /// Sorted by day, so Dates is always ascending.
        /// </summary>
        private readonly SortedList<DateTime, Histogram> _histograms = new SortedList<DateTime, Histogram>();

        public IList<DateTime> Dates
        {
            get { return _histograms.Keys; }
        }

        public void SetHistogram(DateTime date, Histogram histogram)
        {
            // Keyed by the day only, so a second histogram of the same day replaces the first one.
            _histograms[date.Date] = histogram;
        }

        public Histogram GetHistogram(DateTime date)
        {
            Histogram histogram;
            return _histograms.TryGetValue(date.Date, out histogram) ? histogram : null;
        }
    }
}
