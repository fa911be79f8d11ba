namespace easySET.Views.StatisticsViews
{
    using System;
    using System.Collections.Generic;
    using ExchangeData.Enums;

    /// <summary>
    /// Carries the data names of the box plots that are selected for display.
    /// </summary>
    public class SelectedDataNamesEventArgs : EventArgs
    {
        public SelectedDataNamesEventArgs(List<DataName> selectedDataNames)
        {
            SelectedDataNames = selectedDataNames;
        }

        public List<DataName> SelectedDataNames { get; private set; }
    }
}
