/*
 * Groups one BoxPlots object per DataName and exposes them as an IStatisticObject tagged BoxPlot,
 * while CalculateMinMaxValues forwards to every contained box plot.
 */
using ExchangeData.Enums;
using System.Collections.Generic;

namespace DeviceLogs.Statistic
{
    public class ParameterBoxPlots : IStatisticObject
    {
        private Dictionary<DataName, BoxPlots> _boxPlots = new Dictionary<DataName, BoxPlots>();

        public ParameterBoxPlots(Dictionary<DataName, BoxPlots> boxPlots)
        {
            // Keeps the caller's dictionary itself rather than a copy, so later changes by either
            // side are seen by both, and the field's empty initial dictionary is replaced here.
            _boxPlots = boxPlots;
        }

        public Dictionary<DataName, BoxPlots> BoxPlots
        {
            get
            {
                return _boxPlots;
            }
        }

        public void CalculateMinMaxValues()
        {
            foreach (DataName dataname in _boxPlots.Keys)
            {
                _boxPlots[dataname].CalculateMinMaxValues();
            }
        }

        #region IStatisticObject Member
        public StatisticType StatisticType
        {
            get
            {                
               return StatisticType.BoxPlot; 
            }
        }
        #endregion
    }
}
