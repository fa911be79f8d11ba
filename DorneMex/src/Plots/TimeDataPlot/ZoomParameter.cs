/*
 * Bundles a value range and a time region into one value, both set by the constructor.
 */
using ExchangeData;

namespace DorneMex.Plots.TimeDataPlot
{
    public struct ZoomParameter
    {
        public MinMaxPair ValueRegion;
        public DateTimeRoi TimeRegion;

        public ZoomParameter(MinMaxPair pair, DateTimeRoi region)
        {
            ValueRegion = pair;
            TimeRegion = region;
        }
    }
}
