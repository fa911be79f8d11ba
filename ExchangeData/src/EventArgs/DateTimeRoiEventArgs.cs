using System;

namespace ExchangeData.EventArgs
{
    /// <summary>
    /// Arguments for the DateTimeRoi event
    /// </summary>
    public class DateTimeRoiEventArgs : System.EventArgs
    {
        /// <summary>
        /// Zeigt die zuletzt smmelegten Region an in der ein Event vorhanden ist
        /// </summary>
        public DateTimeRoi RegionOfInterest { get; }

        /// <summary>
        /// The region is stored as given, and a null region is accepted.
        /// </summary>
        public DateTimeRoiEventArgs(DateTimeRoi region)
        {
            RegionOfInterest = region;
        }
    }
}
