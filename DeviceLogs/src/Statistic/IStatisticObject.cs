/*
 * Declares one property through which a statistic object reports its StatisticType.
 */
using ExchangeData.Enums;

namespace DeviceLogs.Statistic
{
    public interface IStatisticObject
    {
        StatisticType StatisticType { get; }
    }
}
