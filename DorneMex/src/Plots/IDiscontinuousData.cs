/*
 * Declares read-only data sources for plots: a named integer series sampled at a fixed millisecond
 * interval from a start time, with min and max queries, and a named enabled time region.
 */
using ExchangeData;
using System;

namespace DorneMex.Plots
{
    public interface IContinuousData
    {
        DateTime StartTime { get; }
        int IntervalInMS{ get; }
        int this[int index]{ get; }
        int Length { get; }
        string Name { get; }

        Int32 Min { get; }
        Int32 Max { get; }

        Int32 GetMinAtRegionOfInterest(DateTimeRoi region);
        Int32 GetMaxAtRegionOfInterest(DateTimeRoi region);
    }

    public interface IDiscontinuousData
    {
        DateTimeRoi EnabledRegion { get; }
        string Name { get; }
    }
}
