using System.Collections.Generic;
using System.Linq;

namespace DeviceLogs.Statistic
{
    /// <summary>
    /// Counts of one day's values in classes of equal width: class i holds the values from
    /// StartValue + i * StepValue up to the next class.
    /// </summary>
    public class Histogram
    {
        public Histogram(int startValue, int stepValue, List<long> counts)
        {
            StartValue = startValue;
            StepValue = stepValue;
            Counts = counts;
        }

        public int StartValue { get; }
        public int StepValue { get; }
        public List<long> Counts { get; }

        public long Sum
        {
            get { return Counts.Sum(); }
        }

        /// <summary>
        /// The 5th, 25th, 50th, 75th and 95th percentile, interpolated inside their class; null for
        /// an empty histogram.
        /// </summary>
        public BoxPlot GetBoxPlot()
        {
            if (Sum <= 0)
            {
                return null;
            }
            return new BoxPlot(GetPercentile(5), GetPercentile(25), GetPercentile(50), GetPercentile(75), GetPercentile(95));
        }

        private double GetPercentile(double percent)
        {
            var target = Sum * percent / 100d;
            long countBefore = 0;
            for (var i = 0; i < Counts.Count; i++)
            {
                if (Counts[i] > 0 && countBefore + Counts[i] >= target)
                {
                    return StartValue + StepValue * (i + (target - countBefore) / Counts[i]);
                }
                countBefore += Counts[i];
            }
            return StartValue + StepValue * (double)Counts.Count;
        }
    }
}
