namespace easySET.Views.StatisticsViews
{
    using System;
    using ExchangeData.Enums;

    /// <summary>
    /// Carries the selected day and, when the selection came from a box plot, its data name.
    /// </summary>
    public class SelectedDayEventArgs : EventArgs
    {
        public SelectedDayEventArgs(DateTime selectedDay, DataName? selectedDataName)
        {
            SelectedDay = selectedDay;
            SelectedDataName = selectedDataName;
        }

        public DateTime SelectedDay { get; private set; }

        public DataName? SelectedDataName { get; private set; }
    }
}
