/*
 * Groups one Histograms object per DataName and exposes them as an IStatisticObject tagged
 * Histogram, doing no calculation of its own.
 */
using ExchangeData.Enums;
using System.Collections.Generic;

namespace DeviceLogs.Statistic
{
    public class ParameterHistograms : IStatisticObject
    {
        private Dictionary<DataName, Histograms> _histograms = new Dictionary<DataName, Histograms>();

        public ParameterHistograms(Dictionary<DataName, Histograms> histograms)
        {
            // Stores the passed dictionary by reference, replacing the empty one from the field
            // initializer.
            _histograms = histograms;
        }

        public Dictionary<DataName, Histograms> Histograms
        {
            get
            {
                return _histograms;
            }
        }

        #region IStatisticObject Member
        public StatisticType StatisticType
        {
            get
            {
                return StatisticType.Histogram;
            }
        }
        #endregion
    }
}
