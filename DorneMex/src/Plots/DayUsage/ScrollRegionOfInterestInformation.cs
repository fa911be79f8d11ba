using System;

namespace DorneMex.Plots.DayUsage
{
    /// <summary>
    /// State of a region-of-interest drag: the region's length and where in it the mouse grabbed.
    /// </summary>
    public class ScrollRegionOfInterestInformation
    {
        public TimeSpan DurationOfROI { get; private set; }
        public TimeSpan PositionOfMouse { get; private set; }

        public ScrollRegionOfInterestInformation(TimeSpan durationOfROI, TimeSpan positionOfMouse)
        {
            DurationOfROI = durationOfROI;
            PositionOfMouse = positionOfMouse;
        }
    }
}
