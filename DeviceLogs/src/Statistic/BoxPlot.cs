namespace DeviceLogs.Statistic
{
    /// <summary>
    /// Five points of a distribution: the 5th, 25th, 50th, 75th and 95th percentile.
    /// </summary>
    public class BoxPlot
    {
        public BoxPlot(double lowerExtreme, double lowerQuartile, double median, double upperQuartile, double upperExtreme)
        {
            LowerExtreme = lowerExtreme;
            LowerQuartile = lowerQuartile;
            Median = median;
            UpperQuartile = upperQuartile;
            UpperExtreme = upperExtreme;
        }

        public double LowerExtreme { get; }
        public double LowerQuartile { get; }
        public double Median { get; }
        public double UpperQuartile { get; }
        public double UpperExtreme { get; }
    }
}
