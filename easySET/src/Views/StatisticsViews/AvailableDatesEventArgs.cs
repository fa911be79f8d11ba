/*
 * Carries a list of dates as event data; the constructor stores the given list reference and the
 * property hands back that same list.
 */
namespace easySET.Views.StatisticsViews
{
    using System;
    using System.Collections.Generic;

    public class AvailableDatesEventArgs : EventArgs
    {
        List<DateTime> _availableDates;

        public AvailableDatesEventArgs(List<DateTime> availableDates)
        {
            _availableDates = availableDates;
        }

        public List<DateTime> AvailableDates
        {
            get
            {
                return _availableDates;
            }
        }
    }
}
