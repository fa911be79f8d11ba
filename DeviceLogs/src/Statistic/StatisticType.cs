/*
 * Names the two statistic kinds that IStatistic.GetSupportedTypes can return.
 */
namespace DeviceLogs.Statistic
{
    public enum StatisticType
    {
        BoxPlot,
        Histogram
    }
}
