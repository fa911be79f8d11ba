/*
 * Turns a TLV byte stream read from a device into continuous therapy logs and answers queries
 * about them. Interpret walks the decoded elements in order and carries one open
 * TlvContinuousTherapy from step to step. Record start, sync and end elements open, check, split
 * or close that therapy, and container elements append sample values to it. Each closed therapy
 * passes through EndCurrentTherapy, which stores it in the long-lived log list, records its curve
 * names and queues it for the ContinuousLogsEntriesAdded event raised at the end of the call.
 * Later callers read logs by time range, derive status bit event intervals from them, or ask for
 * fixed units, step sizes and value ranges per curve.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DeviceLogs.Facilities;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Logs;
using ExchangeData.TLV;
using TaldaLix;
using log4net;
using TLV;

namespace DeviceLogs.Continuous
{
    /// <summary>
    /// Holds state across Interpret calls: logs build up in _interpretedLogs and curve names in
    /// _availableCurveNames for the life of the object, while _currentlyInterpretedLogs only holds
    /// the therapies ended during one call.
    /// </summary>
    public class TlvContinuous : IContinuous
    {
        /// <summary>
        /// Read only by AvailableCurveNames, to decide whether the RS18-specific curve is hidden.
        /// </summary>
        private readonly IDeviceIdentity _deviceIdentity;
        /// <summary>
        /// Interval and sync interval of the most recent complete record start; written only by
        /// InterpretRecordStart and handed straight to the therapy it opens.
        /// </summary>
        int _intervalInMsOfLastData;
        int _syncIntervalMsOfLastData;

        /// <summary>
        /// Raised once per Interpret call that ended at least one therapy, carrying the logs ended
        /// in that call.
        /// </summary>
        public event EventHandler<ContinuousLogsEventArgs> ContinuousLogsEntriesAdded;
        /// <summary>
        /// Raised at the end of every Interpret call, also when the input was null, of the wrong
        /// type or had a return code other than ResponseOk.
        /// </summary>
        public event EventHandler<EventArgs> InterpretationDone;

        /// <summary>
        /// The getter removes entries from the shared set itself, so the removed names are gone for
        /// every later reader. The two status curves (breath detection, Trend3 status bits) are always hidden because
        /// GetStatusBitEventHistory reads their values as status bits, not as curves. On the RS18
        /// group the minute volume curve is hidden as well.
        /// </summary>
        public HashSet<DataName> AvailableCurveNames
        {
            get
            {
                if (_deviceIdentity.GroupName == DeviceGroupName.RS18 && _availableCurveNames.Contains(DataName.Atemminutenvolumen))
                {
                    _availableCurveNames.Remove(DataName.Atemminutenvolumen);
                }
                if (_availableCurveNames.Contains(DataName.BreathDetection))
                {
                    _availableCurveNames.Remove(DataName.BreathDetection);
                }
                if (_availableCurveNames.Contains(DataName.GeneratorDetailsLawsysCompressorStatus))
                {
                    _availableCurveNames.Remove(DataName.GeneratorDetailsLawsysCompressorStatus);
                }
                // Returns the live set rather than a copy, so a caller that modifies it changes
                // what EndCurrentTherapy has collected so far.
                return _availableCurveNames;

            }
        }

        #region fields


        /// <summary>
        /// Aktuell interpretierte Logs aus dem aktuellen Datestream.
        /// </summary>
        private readonly SortedList<DateTime, ContinuousLog> _currentlyInterpretedLogs = new SortedList<DateTime, ContinuousLog>();

        /// <summary>
        /// Alle interpretierten Logs seit dem letzten Geräteauslesen
        /// </summary>
        private readonly SortedList<DateTime, ContinuousLog> _interpretedLogs = new SortedList<DateTime, ContinuousLog>();

        /// <summary>
        /// Alle vorkommenden Wellenformen in allen bisher interpretierten Therapien.
        /// </summary>
        private readonly HashSet<DataName> _availableCurveNames = new HashSet<DataName>();


        #endregion

        #region Construction

        /// <summary>
        /// Stores the identity, which is later read only by AvailableCurveNames.
        /// </summary>
        public TlvContinuous(IDeviceIdentity deviceIdentity)
        {
            _deviceIdentity = deviceIdentity;

            // Löschen aller temporären Dateien in den entsprechenden Ordner
            TempFileFunctions.ClearTempDir();

        }

        #endregion

        /// <summary>
        /// Returns the internal list itself rather than a copy, so it keeps growing as later
        /// Interpret calls end more therapies.
        /// </summary>
        public SortedList<DateTime, ContinuousLog> GetLogs()
        {
            return _interpretedLogs;
        }

        /// <summary>
        /// Builds a new list with every stored log whose span, from its start key to its EndTime,
        /// intersects the given range; a log that is only partly inside the range is returned
        /// whole. The lock on _interpretedLogs serialises this scan with any other code that locks
        /// the same list.
        /// </summary>
        public SortedList<DateTime, ContinuousLog> GetLogsOfRange(DateTimeRoi dateTimeRange)
        {
            var returnSortedList = new SortedList<DateTime, ContinuousLog>();
            lock (_interpretedLogs)
            {
                foreach (var startTime in _interpretedLogs.Keys)
                {
                   DateTimeRoi roiTherapy=new DateTimeRoi(startTime, _interpretedLogs[startTime].EndTime);
                    if (roiTherapy.Intersects(dateTimeRange))
                    {
                        returnSortedList.Add(startTime, _interpretedLogs[startTime]);
                    }
                }
            }
            return returnSortedList;
        }

        /// <summary>
        /// One logger shared by all instances, named after the declaring class.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public void Interpret(ReadLogEventArgs readLogEventArgs)
        {
            if (readLogEventArgs != null)
            {
                // The cast uses as, so a ReadLogEventArgs of another subtype falls through to the
                // same warning as a null argument and nothing is interpreted.
                var logCallEventArgs = readLogEventArgs as TlvReadLogEventArgs;
                if (logCallEventArgs != null)
                {
                    if (logCallEventArgs.ReturnCode == TlvFileCallReturnCode.ResponseOk)
                    {
                        TlvContinuousTherapy curContinuousTherapy = null;

                        // Starts the per-call batch empty, so the event only reports therapies
                        // ended in this call.
                        _currentlyInterpretedLogs.Clear();

                        // Decoded elements are handled strictly in stream order, because each
                        // container's values go to whichever therapy the preceding start or sync
                        // left open.
                        var interpretStream = TlvInterpreter.InterpretTlvStream(readLogEventArgs.Bytes);

                        foreach (var tlvElement in interpretStream)
                        {
                            if (tlvElement == null)
                                continue;

                            // TherapyAvailable elements are skipped without touching the current
                            // therapy.
                            if (tlvElement.TlvTag == (int)TlvTag.TherapyAvailable)
                                continue;

                            //Falls ein die Container-Tags auftreten,tragen sich alle enthaltenen Subtags im Therapie-Objekt ein

                            if (tlvElement.TlvTag == (int)TlvTag.ContiDataContainerCARATm)
                            {
                                // Both container kinds only append to a therapy that is already
                                // open; values arriving before the first valid record start are
                                // dropped.
                                curContinuousTherapy = InterpretContiContainerCaratFu(tlvElement, curContinuousTherapy);
                            }
                            else if (tlvElement.TlvTag == (int)TlvTag.ContiDataContainerRS18m)
                            {
                                // The RS18 container tag is read with the fixed 8-byte, four-value
                                // layout.
                                curContinuousTherapy = InterpretContiContainerTrend3(tlvElement, curContinuousTherapy);
                            }

                            //Beginnt eine neue Therapie
                            if (tlvElement.TlvTag == (int)TlvTag.RecordStartContinuousData)
                            {
                                // The returned therapy replaces the current one; each handler may
                                // return the same object, a new one, or null.
                                curContinuousTherapy = InterpretRecordStart(tlvElement, curContinuousTherapy);
                            }

                            //RecordSync
                            if (tlvElement.TlvTag == (int)TlvTag.RecordSyncContinuousData)
                            {
                                curContinuousTherapy = InterpretRecordSync(tlvElement, curContinuousTherapy);
                            }

                            //Ende einer Therapie
                            if (tlvElement.TlvTag == (int)TlvTag.RecordEndContinuousData)
                            {
                                curContinuousTherapy = InterpretRecordEnd(tlvElement, curContinuousTherapy);
                            }
                        }

                        // A therapy still open when the stream ends is stored as it is, even
                        // though no record end was seen.
                        if (curContinuousTherapy != null)
                        {
                            EndCurrentTherapy(curContinuousTherapy);
                        }


                        // Handlers run synchronously and receive this very list, which is cleared
                        // as soon as they return; the next call also clears it before it starts.
                        if (_currentlyInterpretedLogs != null && _currentlyInterpretedLogs.Count > 0)
                        {
                            if (ContinuousLogsEntriesAdded != null)
                            {
                                ContinuousLogsEntriesAdded(this, new ContinuousLogsEventArgs(_currentlyInterpretedLogs));
                            }
                            _currentlyInterpretedLogs.Clear();
                        }

                    }

                    else
                    {
                        Log.Warn("Keine Interpretation der Conti-Logs. ReturnCode: " + logCallEventArgs.ReturnCode);
                    }
                }
                else
                {
                    Log.Warn("Fehler in der Interpretation der Conti-Logs: Der übergebene Parameter ist null oder vom falschen Typ.");
                }
            }
            else
            {
                Log.Warn("Fehler in der Interpretation der Conti-Logs: Der übergebene Parameter ist null oder vom falschen Typ.");
            }

            if (InterpretationDone != null) InterpretationDone(this, new EventArgs());
        }

        #region Get-Curve-Information

        /// <summary>
        /// Unit of the raw values of the four waveform curves; every other curve gets null.
        /// </summary>
        public Unit? GetRawDataUnitOfContiCurve(DataName dataName)
        {
            if ((int)DataName.PatientVolume == (int)dataName) return Unit.l_Minute;
            if ((int)DataName.PatientFlow == (int)dataName) return Unit.l_Minute_min_one;
            if ((int)DataName.OxygenPercentageInPercent == (int)dataName) return Unit.per_thousand;
            if ((int)DataName.Pressure == (int)dataName) return Unit.mbar;
            return null;
        }
        /// <summary>
        /// Raw step size per curve, for example 0.1 for OxygenPercentageInPercent. Curves not listed get 1.
        /// </summary>
        public decimal GetStepValueOfContiCurve(DataName dataName)
        {
            switch (dataName)
            {
                case DataName.PatientVolume:
                    return 1m;
                case DataName.PatientFlow:
                    return 10m;
                case DataName.OxygenPercentageInPercent:
                    return 0.1m;
                case DataName.Pressure:
                    return 10m;
                default:
                    return 1m;
            }
        }

        /// <summary>
        /// Fixed Y-axis range used for display. It is separate from the raw value range below, for
        /// example PatientFlow is shown over ±3333.3333 while raw values go up to ±3630. Returns
        /// null for unlisted curves.
        /// </summary>
        public MinMaxValues<decimal> GetMinMaxYscaleValuesOfCurves(DataName dataName)
        {
            if ((int)DataName.PatientVolume == (int)dataName)
            {
                return new MinMaxValues<decimal>(0m, 6000m);
            }
            if ((int)DataName.PatientFlow == (int)dataName)
            {
                return new MinMaxValues<decimal>(-3333.3333m, 3333.3333m);
            }
            if ((int)DataName.OxygenPercentageInPercent == (int)dataName)
            {
                return new MinMaxValues<decimal>(0m, 3000m);
            }
            if ((int)DataName.Pressure == (int)dataName)
            {
                return new MinMaxValues<decimal>(0m, 100m);
            }
            return null;
        }

        /// <summary>
        /// Range of raw stored values per curve, including the trend curves Atemfrequenz,
        /// Umdrehungen and O2Konz, which have no display range above; unlisted curves give null.
        /// </summary>
        public MinMaxValues<decimal> GetMinMaxRawDataValuesOfLogs(DataName dataName)
        {
            if ((int)DataName.PatientVolume == (int)dataName)
            {
                return new MinMaxValues<decimal>(0m, 10000m);
            }
            if ((int)DataName.PatientFlow == (int)dataName)
            {
                return new MinMaxValues<decimal>(-3630m, 3630m);
            }
            if ((int)DataName.OxygenPercentageInPercent == (int)dataName)
            {
                return new MinMaxValues<decimal>(0m, 2540m);
            }
            if ((int)DataName.Pressure == (int)dataName)
            {
                return new MinMaxValues<decimal>(0m, 100m);
            }
            if ((int)DataName.Atemfrequenz == (int)dataName)
            {
                return new MinMaxValues<decimal>(0m, 120m);
            }
            if ((int)DataName.Umdrehungen == (int)dataName)
            {
                // Umdrehungen has a fractional raw range, 0.1 to 25.4, unlike the whole-number
                // ranges of the other curves.
                return new MinMaxValues<decimal>(0.1m, 25.4m);
            }
            if ((int)DataName.O2Konz == (int)dataName)
            {
                return new MinMaxValues<decimal>(0m, 100m);
            }
            return null;
        }


        #endregion

        /// <summary>
        /// Handles a record start by reading its children. A therapy is opened only when time
        /// stamp, interval, sync interval and therapy ident time are all present; an incomplete or
        /// non-complex element leaves the current therapy unchanged.
        /// </summary>
        private TlvContinuousTherapy InterpretRecordStart(ITlvObject tlvObject, TlvContinuousTherapy currentContinuousTherapy)
        {
            var tlvComplex = tlvObject as TlvComplex;
            if (tlvComplex != null)
            {
                DateTime? recordStartTimeStamp = null;
                // The millisecond part is optional and defaults to 0.
                var recordStartMs = 0;
                int? recordStartIntervallInMs = null;
                int? recordStartSyncIntervallInMs = null;
                DateTime? recordStartTherapyIdentTime = null;

                foreach (var curChild in tlvComplex)
                {
                    if (curChild.TlvTag == (int)TlvTag.RControlTime)
                    {
                        recordStartTimeStamp = ((TlvPrimitive)curChild).Value.DeserializeUnixTimeStamp();
                    }
                    else if (curChild.TlvTag == (int)TlvTag.RControlProcDataIdMSec)
                    {
                        recordStartMs = ((TlvPrimitive)curChild).Value.DeserializeIntValue();
                    }
                    else if (curChild.TlvTag == (int)TlvTag.RControlIntervallInMsec)
                    {
                        recordStartIntervallInMs = ((TlvPrimitive)curChild).Value.DeserializeIntValue();
                    }
                    else if (curChild.TlvTag == (int)TlvTag.RSyncIntervallInMsec)
                    {
                        recordStartSyncIntervallInMs = ((TlvPrimitive)curChild).Value.DeserializeIntValue();
                    }
                    else if (curChild.TlvTag == (int)TlvTag.RControlTherapyIdentTime)
                    {
                        recordStartTherapyIdentTime = ((TlvPrimitive)curChild).Value.DeserializeUnixTimeStamp();
                    }

                }
                if (recordStartTimeStamp != null && recordStartSyncIntervallInMs != null && recordStartIntervallInMs != null && recordStartTherapyIdentTime != null)
                {
                    if (currentContinuousTherapy != null)
                    {
                        // A repeated start for the same therapy ident time continues the open
                        // therapy; its interval and sync interval are not reread, and the stored
                        // fields keep their old values.
                        if (currentContinuousTherapy.TherapyIdentTime == recordStartTherapyIdentTime)
                        {
                            return currentContinuousTherapy;
                        }
                        // A start for a different therapy closes the open one first, so the old
                        // therapy is stored before its successor.
                        EndCurrentTherapy(currentContinuousTherapy);
                    }

                    _intervalInMsOfLastData = recordStartIntervallInMs.Value;
                    _syncIntervalMsOfLastData = recordStartSyncIntervallInMs.Value;

                    // The start time is the seconds time stamp plus the millisecond part; for
                    // example 10:15:30 plus 250 ms gives 10:15:30.250.
                    currentContinuousTherapy = new TlvContinuousTherapy(recordStartTherapyIdentTime.Value, recordStartTimeStamp.Value.AddMilliseconds(recordStartMs), _intervalInMsOfLastData, _syncIntervalMsOfLastData);
                }
                else
                {
                    Log.Warn("Es wurde ein Tag " + TlvTag.RecordStartContinuousData + " gefunden, ohne vollständige Zusatzinfos.");
                }
            }
            else
            {
                Log.Warn("Es wurde ein Tag " + TlvTag.RecordStartContinuousData + " gefunden, welches nicht komplex ist.");
            }

            return currentContinuousTherapy;

        }
        /// <summary>
        /// Appends one sample set from a fixed 8-byte container: an unsigned 16-bit value at offset
        /// 0, a signed one at 2, and unsigned ones at 4 and 6, each read by BitConverter in the
        /// host byte order. With no open therapy, or a non-primitive element, the container is
        /// ignored without a log entry.
        /// </summary>
        private TlvContinuousTherapy InterpretContiContainerTrend3(ITlvObject tlvObject, TlvContinuousTherapy currentContinuousTherapy)
        {
            if (currentContinuousTherapy != null)
            {
                var tlvPrimitive = tlvObject as TlvPrimitive;
                if (tlvPrimitive != null)
                {
                    // A container of any other length is rejected with an error and adds no
                    // values.
                    if (tlvPrimitive.Value.Length == 8)
                    {
                        currentContinuousTherapy.AddValues(BitConverter.ToUInt16(tlvPrimitive.Value, 0),
                                 BitConverter.ToInt16(tlvPrimitive.Value, 2), BitConverter.ToUInt16(tlvPrimitive.Value, 4),
                                 BitConverter.ToUInt16(tlvPrimitive.Value, 6));
                    }

                    else
                    {
                        Log.Error("Fehler bei der Interpretation der ContinuousDataContainer: Die in der TLV-Dokumentation fest vorgegeben " +
                                  "Länge des Containers wurde nicht eingehalten.");
                    }
                }
            }
            return currentContinuousTherapy;
        }
        /// <summary>
        /// Appends one sample set from a container in one of two layouts, told apart only by
        /// length, 8 or 10 bytes. It is ignored without a log entry when no therapy is open or the
        /// element is not primitive.
        /// </summary>
        private TlvContinuousTherapy InterpretContiContainerCaratFu(ITlvObject tlvObject, TlvContinuousTherapy currentContinuousTherapy)
        {
            if (currentContinuousTherapy != null)
            {
                var tlvPrimitive = tlvObject as TlvPrimitive;
                if (tlvPrimitive != null)
                {
                    if (tlvPrimitive.Value.Length == 8)
                    {
                        // 8-byte layout: signed 16-bit values at offsets 0 and 2, a status byte at
                        // 4, a signed 16-bit value at 5 and a byte at 7. The value at offset 5 is
                        // unaligned, which BitConverter accepts.
                        currentContinuousTherapy.AddValues(BitConverter.ToInt16(tlvPrimitive.Value, 0),
                                 BitConverter.ToInt16(tlvPrimitive.Value, 2), tlvPrimitive.Value[4],
                                 BitConverter.ToInt16(tlvPrimitive.Value, 5), tlvPrimitive.Value[7]);
                    }
                    else if (tlvPrimitive.Value.Length == 10)
                    {
                        // Diese Kurvenart besitzt weitere Statusbits
                        byte curDecimalTherMaxStatusBits = 0;
                        // 10-byte layout: one status byte is assembled from bits of byte 5 and
                        // byte 4, as named by the first argument of each CopyBit call. The byte
                        // being built is passed in and returned, so each call must keep the
                        // reassignment or the bits set so far are lost.
                        curDecimalTherMaxStatusBits = tlvPrimitive.Value[5].CopyBit(0, curDecimalTherMaxStatusBits, 0);
                        curDecimalTherMaxStatusBits = tlvPrimitive.Value[4].CopyBit(0, curDecimalTherMaxStatusBits, 1);
                        curDecimalTherMaxStatusBits = tlvPrimitive.Value[5].CopyBit(1, curDecimalTherMaxStatusBits, 2);
                        curDecimalTherMaxStatusBits = tlvPrimitive.Value[5].CopyBit(2, curDecimalTherMaxStatusBits, 3);
                        curDecimalTherMaxStatusBits = tlvPrimitive.Value[5].CopyBit(3, curDecimalTherMaxStatusBits, 4);
                        curDecimalTherMaxStatusBits = tlvPrimitive.Value[5].CopyBit(4, curDecimalTherMaxStatusBits, 5);
                        curDecimalTherMaxStatusBits = tlvPrimitive.Value[5].CopyBit(5, curDecimalTherMaxStatusBits, 6);

                        // The remaining values sit two bytes later than in the 8-byte layout: a
                        // signed 16-bit value at 7 and a byte at 9.
                        currentContinuousTherapy.AddValues(BitConverter.ToInt16(tlvPrimitive.Value, 0),
                                 BitConverter.ToInt16(tlvPrimitive.Value, 2), curDecimalTherMaxStatusBits,
                                 BitConverter.ToInt16(tlvPrimitive.Value, 7), tlvPrimitive.Value[9]);
                    }
                    else
                    {
                        Log.Error("Fehler bei der Interpretation der ContinuousDataContainer: Die in der TLV-Dokumentation fest vorgegeben " +
                                  "Länge des Containers wurde nicht eingehalten.");
                    }
                }
            }
            return currentContinuousTherapy;
        }

        /// <summary>
        /// Handles a record sync by checking that the open therapy still matches the device's time
        /// and therapy ident, and by repairing, splitting or closing the therapy when it does not.
        /// A non-complex element is ignored without a log entry.
        /// </summary>
        private TlvContinuousTherapy InterpretRecordSync(ITlvObject tlvObject, TlvContinuousTherapy currentContinuousTherapy)
        {
            var tlvComplex = tlvObject as TlvComplex;
            DateTime? recordSyncTimeStamp = null;
            int recordSyncMs = 0;
            DateTime? recordSyncTherapyIdentTime = null;
            if (tlvComplex == null)
                return currentContinuousTherapy;

            foreach (var curChild in tlvComplex)
            {
                switch (curChild.TlvTag)
                {
                    case (int)TlvTag.RControlTime:
                        recordSyncTimeStamp = ((TlvPrimitive)curChild).Value.DeserializeUnixTimeStamp();
                        break;
                    case (int)TlvTag.RControlProcDataIdMSec:
                        recordSyncMs = ((TlvPrimitive)curChild).Value.DeserializeIntValue();
                        break;
                    case (int)TlvTag.RControlTherapyIdentTime:
                        recordSyncTherapyIdentTime = ((TlvPrimitive)curChild).Value.DeserializeUnixTimeStamp();
                        break;
                }

            }

            if (recordSyncTimeStamp != null && recordSyncTherapyIdentTime != null)
            {
                // The sync time is the seconds time stamp plus the optional millisecond part.
                var dateTimeRecordSync = recordSyncTimeStamp.Value.AddMilliseconds(recordSyncMs);

                // With no open therapy the sync is dropped and null is kept. Containers are then
                // dropped too, until a record start opens a therapy.
                if (currentContinuousTherapy == null)
                {
                    Log.Error("Fehler zum RecordSync-TimeStamp: " + TlvTag.RecordSyncContinuousData + " exisitert keine gültige Therapie. " +
                              "Der RecordSync und die Daten dazu werden verworfen.");
                }
                // Prüfen ob der RecordSync zu einer neuen Therapie gehört.
                else if (currentContinuousTherapy.TherapyIdentTime != recordSyncTherapyIdentTime.Value)
                {
                    // A sync with another therapy ident time means the old therapy's end and the
                    // new therapy's start were both missed. The old therapy is stored with an
                    // unknown end, and a new one starts at the sync time with an unknown start,
                    // taking over the old interval and sync interval.
                    currentContinuousTherapy.TherapyEndUnknown = true;
                    EndCurrentTherapy(currentContinuousTherapy);
                    currentContinuousTherapy = new TlvContinuousTherapy(recordSyncTherapyIdentTime.Value,
                                                                 dateTimeRecordSync,
                                                                 currentContinuousTherapy.IntervalInMs,
                                                                 currentContinuousTherapy.SyncIntervalMs);
                    currentContinuousTherapy.TherapyStartUnknown = true;
                }

                else if (dateTimeRecordSync <= currentContinuousTherapy.SyncTime)
                {
                    // A sync at or before the previous sync time is discarded, and the therapy is
                    // left unchanged.
                    Log.Error("Es wurde ein RecordSync gefunden, der zeitlich vor dem VorgängerRecordSync liegt. " +
                              "VorgängerSynch-Zeit: " + currentContinuousTherapy.SyncTime.ToShortDateString() + " " +
                              currentContinuousTherapy.SyncTime.ToShortTimeString() + "; Record Sync: " +
                              dateTimeRecordSync.ToShortDateString() + " " +
                              dateTimeRecordSync.ToShortTimeString() + ". Der RecordSync wird verworfen.");
                }
                //Prüfen, ob das Ende mit der Datenmenge übereinstimmt
                else
                {
                    // Compares the end time implied by the stored samples with the sync time in
                    // two steps: first a window of 10 s on each side, then a window of two sample
                    // intervals on each side.
                    var curEndTime = currentContinuousTherapy.EndTime;
                    var minSyncTime = dateTimeRecordSync.Subtract(TimeSpan.FromSeconds(10));
                    var maxSyncTime = dateTimeRecordSync.Add(TimeSpan.FromSeconds(10));

                    //Therapie ist noch lange nicht fertig- Ende des Contianteils im Record-Sync
                    if ((curEndTime < minSyncTime) || (curEndTime > maxSyncTime))
                    {
                        // The end is off by more than 10 s, for example an end at 10:00:00 against
                        // a sync at 10:00:30. The therapy is stored with an unknown end and
                        // nothing stays open, so containers are dropped until the next record
                        // start.
                        currentContinuousTherapy.TherapyEndUnknown = true;
                        EndCurrentTherapy(currentContinuousTherapy);
                        currentContinuousTherapy = null;

                    }
                    else
                    {
                        // Within 10 s the tolerance narrows to two sample intervals on each side.
                        // With 100 ms samples, a sync at 10:00:05 accepts ends from 10:00:04.800
                        // to 10:00:05.200 and changes nothing.
                        minSyncTime = dateTimeRecordSync.AddMilliseconds(-2 * currentContinuousTherapy.IntervalInMs);
                        maxSyncTime = dateTimeRecordSync.AddMilliseconds(2 * currentContinuousTherapy.IntervalInMs);
                        if (curEndTime < minSyncTime)
                        {
                            // The end is more than two intervals early, meaning samples are
                            // missing. The therapy is stored, and a fresh one with the same ident
                            // time starts exactly at the sync time, so later samples are timed
                            // from there.
                            Log.Warn("Es wurden zuwenig Einträge zwischen zwei RecordSync-Zeitstempel gefunden. Es wird eine weitere Therapie mit dem aktuellen Sync-Timestamp hinzugefügt.");
                            EndCurrentTherapy(currentContinuousTherapy);
                            // The constructor arguments are read from the old therapy before the
                            // variable is reassigned.
                            currentContinuousTherapy = new TlvContinuousTherapy(currentContinuousTherapy.TherapyIdentTime,
                                        dateTimeRecordSync, currentContinuousTherapy.IntervalInMs, currentContinuousTherapy.SyncIntervalMs);
                        }

                        else if (curEndTime > maxSyncTime)
                        {
                            Log.Warn("Es wurden zuviele Einträge im zeitlichen Rahmen gefunden, überflüssige Einträge werden weggeschnitten.");
                            // The end is more than two intervals late. RemoveValues is given the
                            // sync time to cut the surplus, and the therapy stays open.
                            currentContinuousTherapy.RemoveValues(dateTimeRecordSync);
                        }
                    }
                }
            }

            else
            {
                // Reached when the element is complex but lacks its time stamp or therapy ident
                // time; the therapy is left unchanged.
                Log.Warn("Es wurde ein Tag " + TlvTag.RecordSyncContinuousData + " gefunden, welches nicht komplex ist.");
            }

            return currentContinuousTherapy;
        }

        /// <summary>
        /// Handles a record end by closing the open therapy only when the end's therapy ident time
        /// matches. A mismatch is logged and the therapy stays open, so later containers keep
        /// appending to it.
        /// </summary>
        private TlvContinuousTherapy InterpretRecordEnd(ITlvObject tlvObject, TlvContinuousTherapy currentContinuousTherapy)
        {
            if (currentContinuousTherapy == null)
            {
                Log.Warn("Es wurde ein Ende gefunden, obwohl derzeit keine Therapie dekodiert wird");
                return currentContinuousTherapy;
            }

            var tlvComplex = tlvObject as TlvComplex;
            if (tlvComplex != null)
            {
                DateTime? currentTimeStamp = null;
                DateTime? currentTherapyIdentTime = null;

                foreach (var curChild in tlvComplex)
                {
                    if (curChild.TlvTag == (int)TlvTag.RControlTime)
                    {
                        currentTimeStamp = ((TlvPrimitive)curChild).Value.DeserializeUnixTimeStamp();
                    }
                    else if (curChild.TlvTag == (int)TlvTag.RControlTherapyIdentTime)
                    {
                        currentTherapyIdentTime = ((TlvPrimitive)curChild).Value.DeserializeUnixTimeStamp();
                    }
                }

                if (currentTimeStamp != null && currentTherapyIdentTime != null)
                {
                    //Prüfen ob das Ende zur derzeitigen Therapie passt.
                    if (currentContinuousTherapy.TherapyIdentTime == currentTherapyIdentTime)
                    {
                        //Alles ordentlich-> Therapie wird abgeschlossen.
                        EndCurrentTherapy(currentContinuousTherapy);
                        // With null returned, containers are dropped until the next record start
                        // opens a therapy.
                        currentContinuousTherapy = null;
                    }
                    else
                    {
                        Log.Warn("Es wurde ein Tag " + TlvTag.RecordEndContinuousData +
                                 " gefunden, bei dem der Startzeitpunkt nicht mit der aktuellen Therapie übereinstimmt." + Environment.NewLine +
                                 "Laufende Therapie: " + currentContinuousTherapy + "; Daten vom gefundenen Element: "
                                 + currentTimeStamp.Value + ", " + currentTherapyIdentTime.Value);
                    }

                }
                else
                {
                    Log.Warn("Es wurde ein Tag " + TlvTag.RecordEndContinuousData + " gefunden, ohne das der " +
                             "UnixTimeStamp und der TherapieIdentTimestamp als Children vorhanden waren.");
                }
            }
            else
            {
                Log.Warn("Es wurde ein Tag " + TlvTag.RecordEndContinuousData + " gefunden, welches nicht komplex ist.");
            }
            return currentContinuousTherapy;
        }

        /// <summary>
        /// Converts the therapy to a ContinuousLog and publishes it in three places: the set of
        /// curve names, the long-lived list keyed by StartTime, and the per-call batch. Every path
        /// that closes a therapy goes through here.
        /// </summary>
        private void EndCurrentTherapy(TlvContinuousTherapy currentContinuousTherapy)
        {
            var curLog = currentContinuousTherapy.ToContinuousLog();

            foreach (DataName offeredCurvename in curLog.OfferedKindsOfKurves)
            {
                if (!_availableCurveNames.Contains(offeredCurvename))
                {
                    _availableCurveNames.Add(offeredCurvename);
                }
            }

            // A later therapy with an equal StartTime is kept out of the long-lived list, which
            // keeps the first one.
            if (!_interpretedLogs.ContainsKey(curLog.StartTime))
            {
                _interpretedLogs.Add(curLog.StartTime, curLog);
            }
            else
            {
                Log.Warn(
                    "Gerade interpretierte Therapie schon vorhanden in der Liste der interpretierten Therapien." +
                    Environment.NewLine + currentContinuousTherapy);
            }
            // This Add has no key check, so SortedList.Add throws ArgumentException if a log with
            // the same StartTime was already ended earlier in the same Interpret call.
            _currentlyInterpretedLogs.Add(curLog.StartTime, curLog);
        }

        #region StatusBitEventAnalyse

        /// <summary>
        /// Finds runs of set status bits 2 to 13 in the Trend3 status values, with one run tracker
        /// per bit, and adds each run as a time interval under that bit's DataName. The calls after
        /// the loop pass 0, which has no bit set, so a run still open at the last value is closed
        /// there.
        /// </summary>
        private void CalcStatusBitsTrend3EventsHistory(List<short> curValues, Dictionary<DataName, IList<DateTimeRoi>> outputEventList, int curIntervalInMs, DateTime therapyStartTime)
        {
            int[] statusbit02Measurements = null;
            int[] statusbit03Measurements = null;
            int[] statusbit04Measurements = null;
            int[] statusbit05Measurements = null;
            int[] statusbit06Measurements = null;
            int[] statusbit07Measurements = null;
            int[] statusbit08Measurements = null;
            int[] statusbit09Measurements = null;
            int[] statusbit10Measurements = null;
            int[] statusbit11Measurements = null;
            int[] statusbit12Measurements = null;
            int[] statusbit13Measurements = null;
            for (int curValueNr = 0; curValueNr < curValues.Count; curValueNr++)
            {
                statusbit02Measurements = checkStatusBitInStream(statusbit02Measurements, curValues[curValueNr], curValueNr,
                                                                 2, DataName.StatusbitRTPatGetriggert, curIntervalInMs, therapyStartTime,
                                                                 outputEventList);
                statusbit03Measurements = checkStatusBitInStream(statusbit03Measurements, curValues[curValueNr], curValueNr,
                                                                 3, DataName.StatusbitRTLeckage, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit04Measurements = checkStatusBitInStream(statusbit04Measurements, curValues[curValueNr], curValueNr,
                                                                 4, DataName.StatusbitRTHoherWert, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit05Measurements = checkStatusBitInStream(statusbit05Measurements, curValues[curValueNr], curValueNr,
                                                                 5, DataName.StatusbitRTNiedrigerWert, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit06Measurements = checkStatusBitInStream(statusbit06Measurements, curValues[curValueNr], curValueNr,
                                                                 6, DataName.StatusbitRTNichtMessbar, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit07Measurements = checkStatusBitInStream(statusbit07Measurements, curValues[curValueNr], curValueNr,
                                                                 7, DataName.StatusbitRTGleicheWerte, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit08Measurements = checkStatusBitInStream(statusbit08Measurements, curValues[curValueNr], curValueNr,
                                                                 8, DataName.StatusbitRTMesserror, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit09Measurements = checkStatusBitInStream(statusbit09Measurements, curValues[curValueNr], curValueNr,
                                                                 9, DataName.StatusbitRTNullwerte, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit10Measurements = checkStatusBitInStream(statusbit10Measurements, curValues[curValueNr], curValueNr,
                                                                 10, DataName.StatusbitRTNullwerte2, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit11Measurements = checkStatusBitInStream(statusbit11Measurements, curValues[curValueNr], curValueNr,
                                                                 11, DataName.StatusbitRTAktualisierung, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit12Measurements = checkStatusBitInStream(statusbit12Measurements, curValues[curValueNr], curValueNr,
                                                                 12, DataName.StatusbitRTUnplausibel, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit13Measurements = checkStatusBitInStream(statusbit13Measurements, curValues[curValueNr], curValueNr,
                                                                 13, DataName.StatusbitRTVarianz, curIntervalInMs, therapyStartTime, outputEventList);
            }
            // Value 0 sends checkStatusBitInStream down its clear-bit path, which ignores the
            // index argument and closes the run with its counted length. With an empty value list
            // every tracker is null and nothing is added.
            checkStatusBitInStream(statusbit02Measurements, 0, curValues.Count - 1, 2, DataName.StatusbitRTPatGetriggert,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit03Measurements, 0, curValues.Count - 1, 3, DataName.StatusbitRTLeckage,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit04Measurements, 0, curValues.Count - 1, 4, DataName.StatusbitRTHoherWert,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit05Measurements, 0, curValues.Count - 1, 5, DataName.StatusbitRTNiedrigerWert,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit06Measurements, 0, curValues.Count - 1, 6, DataName.StatusbitRTNichtMessbar,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit07Measurements, 0, curValues.Count - 1, 7, DataName.StatusbitRTGleicheWerte,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit08Measurements, 0, curValues.Count - 1, 8, DataName.StatusbitRTMesserror,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit09Measurements, 0, curValues.Count - 1, 9, DataName.StatusbitRTNullwerte,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit10Measurements, 0, curValues.Count - 1, 10, DataName.StatusbitRTNullwerte2,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit11Measurements, 0, curValues.Count - 1, 11, DataName.StatusbitRTAktualisierung,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit12Measurements, 0, curValues.Count - 1, 12, DataName.StatusbitRTUnplausibel,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit13Measurements, 0, curValues.Count - 1, 13, DataName.StatusbitRTVarianz,
                                   curIntervalInMs, therapyStartTime, outputEventList);
        }

        /// <summary>
        /// Same run tracking as above, limited to bits 2 to 6 of the breath detection
        /// values.
        /// </summary>
        private void CalcBreathingStatusEventsHistory(List<short> curValues, Dictionary<DataName, IList<DateTimeRoi>> outputEventList, int curIntervalInMs, DateTime therapyStartTime)
        {
            int[] statusbit02Measurements = null;
            int[] statusbit03Measurements = null;
            int[] statusbit04Measurements = null;
            int[] statusbit05Measurements = null;
            int[] statusbit06Measurements = null;
            for (int curValueNr = 0; curValueNr < curValues.Count; curValueNr++)
            {
                statusbit02Measurements = checkStatusBitInStream(statusbit02Measurements, curValues[curValueNr], curValueNr,
                                                                 2, DataName.StatusbitAZPatGetriggert, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit03Measurements = checkStatusBitInStream(statusbit03Measurements, curValues[curValueNr], curValueNr,
                                                                 3, DataName.StatusbitAZTriggerschwelleoderLeckage, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit04Measurements = checkStatusBitInStream(statusbit04Measurements, curValues[curValueNr], curValueNr,
                                                                 4, DataName.StatusbitAZInspirationHochdruck, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit05Measurements = checkStatusBitInStream(statusbit05Measurements, curValues[curValueNr], curValueNr,
                                                                 5, DataName.StatusbitAZInspirationHochdruck, curIntervalInMs, therapyStartTime, outputEventList);
                statusbit06Measurements = checkStatusBitInStream(statusbit06Measurements, curValues[curValueNr], curValueNr,
                                                                 6, DataName.StatusbitAZAutotriggerbremse, curIntervalInMs, therapyStartTime, outputEventList);

            }
            // Closes runs still open after the last value, in the same way as the Trend3 variant.
            checkStatusBitInStream(statusbit02Measurements, 0, curValues.Count - 1, 2, DataName.StatusbitAZPatGetriggert,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit03Measurements, 0, curValues.Count - 1, 3, DataName.StatusbitAZTriggerschwelleoderLeckage,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit04Measurements, 0, curValues.Count - 1, 4, DataName.StatusbitAZInspirationHochdruck,
                                   curIntervalInMs, therapyStartTime, outputEventList);
            checkStatusBitInStream(statusbit05Measurements, 0, curValues.Count - 1, 5, DataName.StatusbitAZInspirationHochdruck,
                                   curIntervalInMs, therapyStartTime, outputEventList);

            checkStatusBitInStream(statusbit06Measurements, 0, curValues.Count - 1, 6, DataName.StatusbitAZAutotriggerbremse,
                                   curIntervalInMs, therapyStartTime, outputEventList);

        }

        /// <summary>
        /// Prüft ob ein die Kurve mapende Statusbitreihe aktiviert ist und trägt den Beginn und die Dauer in den entsprechenden
        /// Event-Dictionary-übergebenen Parameter-Wert "outputEventsList" ein.
        /// </summary>
        /// <param name="curStatusBitMeasurement">current messuarement array of statusbit, 0=beginning Index of active bit, 1 = length of bit.</param>
        /// <param name="curStatusValue">Der derzeit zu überprüfende Wert der Wellenform. Das Bit, das als "bitNumberOfInterest" übergben wurde,
        /// wird dafür geprüft, ob diese Wert existiert.</param>
        /// <param name="valueNumber">Laufende Nummer des aktuellen Wertes in der Gesamtreihe</param>
        /// <param name="bitNumberOfInterest"></param>
        /// <param name="statusBitName"></param>
        /// <param name="curIntervalInMs">Anzahl Millisekunden zwischen zwei Therapie-werten</param>
        /// <param name="therapyStartTime"></param>
        /// <param name="outputEventList">Dictionary wir befüllt. Der zu befüllende Wert ist
        /// "statusBitName". Das Dictionary wird für die Darstellung rwechten m der Kurvendarstellung benötigt.
        /// </param>
        private int[] checkStatusBitInStream(int[] curStatusBitMeasurement, short curStatusValue, int valueNumber, int bitNumberOfInterest,
            DataName statusBitName, int curIntervalInMs, DateTime therapyStartTime, Dictionary<DataName, IList<DateTimeRoi>> outputEventList)
        {

            // A run is kept as a two-element array {first index, length}. A set bit opens the run
            // at valueNumber or lengthens it, and the first clear bit turns it into start =
            // therapyStartTime + first × interval and end = start + length × interval. For
            // example, with 1000 ms, the bit set at values 3, 4 and 5 and clear at 6 gives start
            // +3000 ms and end +6000 ms. The caller must store the returned array for the next
            // value.
            if (curStatusValue.GetBit(bitNumberOfInterest))
            {
                if (curStatusBitMeasurement == null)
                {
                    curStatusBitMeasurement = new[] { valueNumber, 1 };
                }
                else
                {
                    curStatusBitMeasurement[1]++;
                }
            }
            else
            {

                if (curStatusBitMeasurement != null)
                {
                    var curStart = therapyStartTime.AddMilliseconds(curStatusBitMeasurement[0] * curIntervalInMs);
                    var curEnd = curStart.AddMilliseconds(curStatusBitMeasurement[1] * curIntervalInMs);

                    // Runs from several logs for the same bit append to one list, in the order the
                    // logs and values are visited.
                    if (outputEventList.ContainsKey(statusBitName))
                    {
                        outputEventList[statusBitName].Add(new DateTimeRoi(curStart, curEnd));
                    }
                    else
                    {
                        outputEventList.Add(statusBitName, new List<DateTimeRoi>() { new DateTimeRoi(curStart, curEnd) });
                    }

                    // Null tells the next call that a new run must be opened.
                    curStatusBitMeasurement = null;
                }


            }
            return curStatusBitMeasurement;


        }

        /// <summary>
        /// Prüft alle Statusbits auf Änderungen
        /// </summary>
        /// <param name="dateTimeRoi"></param>
        /// <returns></returns>
        public Dictionary<DataName, IList<DateTimeRoi>> GetStatusBitEventHistory(DateTimeRoi dateTimeRoi)
        {
            var outputDictionary = new Dictionary<DataName, IList<DateTimeRoi>>();


            // Takes the logs that overlap the range but evaluates each log over all its values, so
            // returned intervals can lie partly outside the range.
            var logs = GetLogsOfRange(dateTimeRoi);

            foreach (var curLogStart in logs.Keys)
            {
                var curIntervalInMs = logs[curLogStart].IntervalInMs;
                List<short> curValues;

                // A log offering BreathDetection is read only for those bits; the Trend3 status
                // curve is used only when BreathDetection is absent, and a log with neither adds
                // nothing.
                if (logs[curLogStart].OfferedKindsOfKurves.Contains(DataName.BreathDetection))
                {
                    curValues = logs[curLogStart].GetValues(DataName.BreathDetection);
                    // Event times count from curLogStart, which is the log's StartTime key.
                    CalcBreathingStatusEventsHistory(curValues, outputDictionary, curIntervalInMs, curLogStart);
                }
                else if (logs[curLogStart].OfferedKindsOfKurves.Contains(DataName.GeneratorDetailsLawsysCompressorStatus))
                {
                    curValues = logs[curLogStart].GetValues(DataName.GeneratorDetailsLawsysCompressorStatus);
                    CalcStatusBitsTrend3EventsHistory(curValues, outputDictionary, curIntervalInMs, curLogStart);
                }
            }

            // A status bit with no completed run has no key in the result.
            return outputDictionary;
        }

        #endregion


    }

}
