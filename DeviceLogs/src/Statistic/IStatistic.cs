using ExchangeData.Enums;
using System;
using System.Collections.Generic;
using DeviceLogs.Facilities;
using ExchangeData.Logs;

namespace DeviceLogs.Statistic
{
    /// <summary>
    /// Reads per-day statistics of the device logs, offering box plots and histograms for each date
    /// and data name.
    /// </summary>
    public interface IStatistic
    {
        /// <summary>
        /// Event to signal that read of statistics has finished.
        /// Also signals for each day the StatisticsRead.
        /// </summary>
        event EventHandler<EventArgs> StatisticRead;

        /// <summary>
        /// Event to signal that Intepretation has finished.
        /// </summary>
        event EventHandler<EventArgs> InterpretationDone;

        /// <summary>
        /// The data names and dates that can be passed to GetBoxPlot and GetHistogram.
        /// </summary>
        List<DataName> GetAllDataNames();
        List<DateTime> GetAllDates();
        /// <summary>
        /// Overall range across the box plot view, so a client can pick one shared scale.
        /// </summary>
        MinMaxValues<double> GetMinMaxValuesFromBoxPlotView(DataName dataName);
        BoxPlot GetBoxPlot(DateTime date, DataName dataName);
        Histogram GetHistogram(DateTime date, DataName dataName);

        /// <summary>
        /// The statistic kinds this reader can supply, out of BoxPlot and Histogram.
        /// </summary>
        List<StatisticType> GetSupportedTypes();

        /// <summary>
        /// Gets the <see cref="ExchangeData.Enums.Unit"/> of the datatype if present in the <see cref="DataName"/>
        /// <para>
        /// Returns null if the <see cref="DataName"/> is not available
        /// </para>
        /// </summary>
        /// <param name="dataName"></param>
        /// <returns></returns>
        Unit? GetUnit(DataName dataName);

        /// <summary>
        /// Interprets the read log data; InterpretationDone fires when it has finished.
        /// </summary>
        void Interpret(ReadLogEventArgs readLogEventArgs);

    }
}
