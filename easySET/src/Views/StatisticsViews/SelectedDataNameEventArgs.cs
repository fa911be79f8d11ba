namespace easySET.Views.StatisticsViews
{
    using System;
    using ExchangeData.Enums;

    /// <summary>
    /// Carries the data name of the histogram the user selected.
    /// </summary>
    public class SelectedDataNameEventArgs : EventArgs
    {
        public SelectedDataNameEventArgs(DataName selectedDataName)
        {
            SelectedDataName = selectedDataName;
        }

        public DataName SelectedDataName { get; private set; }
    }
}
