using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DeviceLogs.Facilities;
using ExchangeData.Enums;
using ExchangeData.Logs;
using ExchangeData.TLV;
using log4net;
using TLV;

namespace DeviceLogs.Statistic
{
    /// <summary>
    /// Reads the statistic logs of a TLV device. A statistic log holds the histograms of one day:
    /// a header (FileHeaderHistogramLog with the time stamp of the day) followed by one complex per
    /// histogram (HistogramAMV ... HistogramItoE) with StartValue, StepValue and the class counts
    /// (DatenArrayLong, 32 bit each). A box plot is derived from each histogram.
    /// </summary>
    public class TlvStatistic : IStatistic
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly Dictionary<TlvTag, DataName> HistogramDataNames = new Dictionary<TlvTag, DataName>
        {
            { TlvTag.HistogramAMV, DataName.MinuteVolume },
            { TlvTag.HistogramFrequenz, DataName.RespirationFrequency },
            { TlvTag.HistogramSPO2, DataName.OxygenSaturation },
            { TlvTag.HistogramLeckage, DataName.Leakage },
            { TlvTag.HistogramInspVol, DataName.TidalVolumeInspiration },
            { TlvTag.HistogramInspTime, DataName.InspirationTime },
            { TlvTag.HistogramItoE, DataName.InspirationToExpirationRatio }
        };

        /// <summary>
        /// RespirationFrequency and InspirationToExpirationRatio have no entry, so GetUnit returns
        /// null for them even when their histograms exist.
        /// </summary>
        private static readonly Dictionary<DataName, Unit> Units = new Dictionary<DataName, Unit>
        {
            { DataName.MinuteVolume, Unit.MilliLiterPerMinute },
            { DataName.OxygenSaturation, Unit.Percent },
            { DataName.Leakage, Unit.LiterPerMinute },
            { DataName.TidalVolumeInspiration, Unit.MilliLiter },
            { DataName.InspirationTime, Unit.MilliSecond }
        };

        private readonly ParameterHistograms _histograms = new ParameterHistograms(new Dictionary<DataName, Histograms>());
        private readonly ParameterBoxPlots _boxPlots = new ParameterBoxPlots(new Dictionary<DataName, BoxPlots>());
        private readonly object _lock = new object();

        public event EventHandler<EventArgs> StatisticRead;
        public event EventHandler<EventArgs> InterpretationDone;

        public List<DataName> GetAllDataNames()
        {
            lock (_lock)
            {
                return _histograms.Histograms.Keys.ToList();
            }
        }

        public List<DateTime> GetAllDates()
        {
            lock (_lock)
            {
                // Days of all data names, each once and ascending.
                return _histograms.Histograms.Values.SelectMany(h => h.Dates).Distinct().OrderBy(d => d).ToList();
            }
        }

        public MinMaxValues<double> GetMinMaxValuesFromBoxPlotView(DataName dataName)
        {
            lock (_lock)
            {
                return _boxPlots.BoxPlots.ContainsKey(dataName) ? _boxPlots.BoxPlots[dataName].MinMaxValues : null;
            }
        }

        public BoxPlot GetBoxPlot(DateTime date, DataName dataName)
        {
            lock (_lock)
            {
                return _boxPlots.BoxPlots.ContainsKey(dataName) ? _boxPlots.BoxPlots[dataName].GetBoxPlot(date) : null;
            }
        }

        public Histogram GetHistogram(DateTime date, DataName dataName)
        {
            lock (_lock)
            {
                return _histograms.Histograms.ContainsKey(dataName) ? _histograms.Histograms[dataName].GetHistogram(date) : null;
            }
        }

        public List<StatisticType> GetSupportedTypes()
        {
            return new List<StatisticType> { StatisticType.BoxPlot, StatisticType.Histogram };
        }

        public Unit? GetUnit(DataName dataName)
        {
            lock (_lock)
            {
                if (!_histograms.Histograms.ContainsKey(dataName))
                {
                    return null;
                }
            }
            // Units is never changed after construction, so it is read outside the lock.
            return Units.ContainsKey(dataName) ? Units[dataName] : (Unit?)null;
        }

        /// <summary>
        /// Histograms before the first header have no day and are dropped. StatisticRead is raised
        /// once per day read, InterpretationDone once per call.
        /// </summary>
        public void Interpret(ReadLogEventArgs readLogEventArgs)
        {
            // Other log types, failed reads and missing bytes are only logged; InterpretationDone
            // is still raised below.
            var tlvReadLogEventArgs = readLogEventArgs as TlvReadLogEventArgs;
            if (tlvReadLogEventArgs != null && tlvReadLogEventArgs.ReturnCode == TlvFileCallReturnCode.Ok && tlvReadLogEventArgs.Bytes != null)
            {
                DateTime? day = null;
                foreach (var tlvObject in TlvInterpreter.InterpretTlvStream(tlvReadLogEventArgs.Bytes).ToList())
                {
                    var tlvComplex = tlvObject as TlvComplex;
                    if (tlvComplex == null)
                    {
                        continue;
                    }

                    if (tlvComplex.TlvTag == (ushort)TlvTag.FileHeaderHistogramLog)
                    {
                        // A new header closes the previous day, so that day's StatisticRead fires
                        // here, before the new day is taken.
                        if (day != null)
                        {
                            StatisticRead?.Invoke(this, new EventArgs());
                        }
                        var timeStamp = TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.UnixTimeStamp, tlvComplex);
                        // A header without a readable time stamp sets day to null, so the
                        // histograms after it are dropped until the next valid header.
                        day = timeStamp != null ? TlvDataDeserializer.DeserializeUnixTimeStamp(timeStamp)?.Date : null;
                    }
                    else if (day != null && HistogramDataNames.ContainsKey((TlvTag)tlvComplex.TlvTag))
                    {
                        var histogram = ReadHistogram(tlvComplex);
                        if (histogram != null)
                        {
                            AddHistogram(HistogramDataNames[(TlvTag)tlvComplex.TlvTag], day.Value, histogram);
                        }
                    }
                }

                // The last day read has no following header, so its StatisticRead is raised here.
                if (day != null)
                {
                    StatisticRead?.Invoke(this, new EventArgs());
                }
            }
            else
            {
                Log.Warn("Keine Interpretation der Statistik-Logs: " + readLogEventArgs);
            }

            InterpretationDone?.Invoke(this, new EventArgs());
        }

        private static Histogram ReadHistogram(TlvComplex histogramComplex)
        {
            var startValue = TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.StartValue, histogramComplex);
            var stepValue = TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.StepValue, histogramComplex);
            var counts = TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.DatenArrayLong, histogramComplex);
            if (startValue == null || stepValue == null || counts == null)
            {
                Log.Warn("Unvollständiges Histogramm " + histogramComplex.TlvTag + " in den Statistik-Logs.");
                return null;
            }

            var countList = new List<long>();
            // Four bytes per count; a trailing remainder shorter than four bytes is ignored, e.g.
            // 10 bytes give 2 counts.
            for (var i = 0; i + 4 <= counts.Length; i += 4)
            {
                // Read as unsigned and widened to long, so counts above int.MaxValue stay
                // positive.
                countList.Add(BitConverter.ToUInt32(counts, i));
            }
            return new Histogram(TlvDataDeserializer.DeserializeIntValue(startValue), TlvDataDeserializer.DeserializeIntValue(stepValue), countList);
        }

        private void AddHistogram(DataName dataName, DateTime day, Histogram histogram)
        {
            lock (_lock)
            {
                // Histograms and box plots get a data name together, so each getter only has to
                // check its own dictionary.
                if (!_histograms.Histograms.ContainsKey(dataName))
                {
                    _histograms.Histograms.Add(dataName, new Histograms());
                    _boxPlots.BoxPlots.Add(dataName, new BoxPlots());
                }
                _histograms.Histograms[dataName].SetHistogram(day, histogram);

                var boxPlot = histogram.GetBoxPlot();
                // A box plot is stored only when one could be derived from the histogram.
                if (boxPlot != null)
                {
                    _boxPlots.BoxPlots[dataName].SetBoxPlot(day, boxPlot);
                }
                // Recomputed after every added histogram, so the range includes the newest box
                // plot.
                _boxPlots.CalculateMinMaxValues();
            }
        }
    }
}
