using ExchangeData.Enums;
using ExchangeData;
using System;
using System.Collections.Generic;
using DeviceLogs.Facilities;
using ExchangeData.Logs;

namespace DeviceLogs.Continuous
{
    /// <summary>
    /// Interface to read 'continuous interval' logfiles, which are binary files
    /// including sequences of sequences of 30 min intervals of
    /// various device 'continuous data'.  Gaps of more than 1 interval are
    /// potentially possible in the data.
    /// </summary>
    public interface IContinuous
    {
        /// <summary>
        /// All interpreted continuous logs of interest
        /// </summary>
        SortedList<DateTime, ContinuousLog> GetLogs();

        /// <summary>
        /// Interpreted continuous logs within the specified date time range
        /// </summary>
        /// <param name="dateTimeRange">start and end dateTimes</param>
        /// <returns></returns>
        SortedList<DateTime, ContinuousLog> GetLogsOfRange(DateTimeRoi dateTimeRange);

        /// <summary>
        /// Interprets the read log data
        /// </summary>
        /// <param name="readLogEventArgs"></param>
        void Interpret(ReadLogEventArgs readLogEventArgs);

        /// <summary>
        /// Set of all available curve dataNames 
        /// </summary>
        HashSet<DataName> AvailableCurveNames { get; }

        /// <summary>
        /// Min/max Y-Axes values of curves. Can be used by the client to determine the minimum yScale.
        /// </summary>
        /// <param name="dataName"></param>
        /// <returns></returns>
        MinMaxValues<decimal> GetMinMaxYscaleValuesOfCurves(DataName dataName);

        /// <summary>
        /// Overall Min/max raw data values of all logs. Useful for curve display.
        /// </summary>
        /// <param name="dataName"></param>
        /// <returns></returns>
        MinMaxValues<decimal> GetMinMaxRawDataValuesOfLogs(DataName dataName);

        /// <summary>
        /// Raw data unit of continuous curve
        /// </summary>
        /// <returns></returns>
        Unit? GetRawDataUnitOfContiCurve(DataName dataName);

        /// <summary>
        /// Step value of continuous data curve
        /// </summary>
        /// <returns></returns>
        decimal GetStepValueOfContiCurve(DataName dataName);

        /// <summary>
        /// Event to signal that more ContinuousLogsEntries were read in.
        /// </summary>
        event EventHandler<ContinuousLogsEventArgs> ContinuousLogsEntriesAdded;

        /// <summary>
        /// Event to signal that Intepretation has finished.
        /// </summary>
        event EventHandler<EventArgs> InterpretationDone;

        /// <summary>
        /// Get event history based on specified dateTimeRoi, for graphical or statistical display 
        /// </summary>
        /// <param name="dateTimeRoi">start and end dateTimes</param>
        /// <returns>IList of dateTimeRois (multiple events may occur simultaneously),
        /// empty IList if there are no events in the dateTimeRoi.</returns>
        Dictionary<DataName, IList<DateTimeRoi>> GetStatusBitEventHistory(DateTimeRoi dateTimeRoi);
    }
}
