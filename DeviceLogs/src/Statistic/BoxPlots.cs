using System;
using System.Collections.Generic;
using System.Linq;
using DeviceLogs.Facilities;

namespace DeviceLogs.Statistic
{
    /// <summary>
    /// The box plots of one data name, one per day.
    /// </summary>
    public class BoxPlots
    {
        private readonly SortedList<DateTime, BoxPlot> _boxPlots = new SortedList<DateTime, BoxPlot>();

        public IList<DateTime> Dates
        {
            get { return _boxPlots.Keys; }
        }

        /// <summary>
        /// Lowest lower extreme and highest upper extreme of all days; null until
        /// CalculateMinMaxValues found a box plot.
        /// </summary>
        public MinMaxValues<double> MinMaxValues { get; private set; }

        public void SetBoxPlot(DateTime date, BoxPlot boxPlot)
        {
            _boxPlots[date.Date] = boxPlot;
        }

        public BoxPlot GetBoxPlot(DateTime date)
        {
            BoxPlot boxPlot;
            return _boxPlots.TryGetValue(date.Date, out boxPlot) ? boxPlot : null;
        }

        public void CalculateMinMaxValues()
        {
            if (_boxPlots.Count == 0)
            {
                MinMaxValues = null;
                return;
            }
            MinMaxValues = new MinMaxValues<double>(_boxPlots.Values.Min(b => b.LowerExtreme), _boxPlots.Values.Max(b => b.UpperExtreme));
        }
    }
}
