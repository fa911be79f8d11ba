using System;
using System.Drawing;

namespace DorneMex.Plots.DayUsage
{
    /// <summary>
    /// A region-of-interest drag that left its control; MouseLocation is in screen coordinates.
    /// </summary>
    public class MouseLeftDuringROIDragEventArgs : EventArgs
    {
        public ScrollRegionOfInterestInformation ScrollInformation { get; private set; }
        public Point MouseLocation { get; private set; }

        public MouseLeftDuringROIDragEventArgs(ScrollRegionOfInterestInformation scrollInformation, Point mouseLocation)
        {
            ScrollInformation = scrollInformation;
            MouseLocation = mouseLocation;
        }
    }
}
