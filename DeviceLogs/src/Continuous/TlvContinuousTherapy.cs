/*
 * Collects fixed-interval samples of one therapy recording into per-channel lists and turns them
 * into a ContinuousLog. Callers add samples in time order through either AddValues overload. They
 * may cut the tail with RemoveValues when newer data overlaps, then call ToContinuousLog. The
 * Pressure list acts as the time axis: sample i belongs to SyncTime plus i times IntervalInMs.
 */
using System;
using System.Collections.Generic;
using ExchangeData.Enums;

namespace DeviceLogs.Continuous
{
    class TlvContinuousTherapy
    {
        /// <summary>
        /// Set only when EndTime is read, so ToString shows DateTime's default value until then.
        /// </summary>
        private DateTime _end;
        public DateTime TherapyIdentTime { get; }
        public DateTime SyncTime { get; }

        public DateTime EndTime
        {
            get
            {
                // With no samples the recording has zero length and ends where it starts.
                if (!_values.ContainsKey(DataName.Pressure)) return SyncTime;
                // For example, SyncTime 10:00:00, a 40 ms interval and 250 pressure samples give
                // 10:00:10.
                _end = SyncTime.AddMilliseconds(IntervalInMs * _values[DataName.Pressure].Count);
                return _end;
            }
        }

        public int IntervalInMs { get; }
        public int SyncIntervalMs { get; }
        public bool TherapyStartUnknown { get; set; }
        public bool TherapyEndUnknown { get; set; }

        /// <summary>
        /// Keyed by channel. Each list holds one sample per interval, in order of arrival.
        /// </summary>
        private readonly Dictionary<DataName, List<short>> _values;

        public TlvContinuousTherapy(DateTime therapyIdentTime, DateTime start, int intervalInMs, int syncInterval)
        {
            TherapyIdentTime = therapyIdentTime;
            SyncTime = start;
            IntervalInMs = intervalInMs;
            SyncIntervalMs = syncInterval;
            _values = new Dictionary<DataName, List<short>>();
        }

        public void AddValues(short pressure, short patientFlow, short breathStatus, short volume, short fiO2)
        {
            // Each call appends exactly one sample to each of five channels, creating a channel's
            // list on first use.
            if (!_values.ContainsKey(DataName.Pressure)) _values.Add(DataName.Pressure, new List<short>());
            _values[DataName.Pressure].Add(pressure);
            if (!_values.ContainsKey(DataName.PatientFlow)) _values.Add(DataName.PatientFlow, new List<short>());
            _values[DataName.PatientFlow].Add(patientFlow);
            if (!_values.ContainsKey(DataName.PatientVolume)) _values.Add(DataName.PatientVolume, new List<short>());
            _values[DataName.PatientVolume].Add(volume);
            if (!_values.ContainsKey(DataName.OxygenPercentageInPercent)) _values.Add(DataName.OxygenPercentageInPercent, new List<short>());
            _values[DataName.OxygenPercentageInPercent].Add(fiO2);
            if (!_values.ContainsKey(DataName.BreathDetection)) _values.Add(DataName.BreathDetection, new List<short>());
            _values[DataName.BreathDetection].Add(breathStatus);
        }

        /// <summary>
        /// In the default unchecked context, the casts turn ushort values above 32767 into negative
        /// shorts.
        /// </summary>
        internal void AddValues(ushort pressure, short flow, ushort volume, ushort statusBits)
        {
            if (!_values.ContainsKey(DataName.Pressure)) _values.Add(DataName.Pressure, new List<short>());
            _values[DataName.Pressure].Add((short)pressure);
            if (!_values.ContainsKey(DataName.PatientFlow)) _values.Add(DataName.PatientFlow, new List<short>());
            _values[DataName.PatientFlow].Add(flow);
            if (!_values.ContainsKey(DataName.PatientVolume)) _values.Add(DataName.PatientVolume, new List<short>());
            _values[DataName.PatientVolume].Add((short)volume);
            if (!_values.ContainsKey(DataName.GeneratorDetailsLawsysCompressorStatus)) _values.Add(DataName.GeneratorDetailsLawsysCompressorStatus, new List<short>());
            _values[DataName.GeneratorDetailsLawsysCompressorStatus].Add((short)statusBits);
        }

        public void RemoveValues(DateTime syncStartOfNewData)
        {
            if (!_values.ContainsKey(DataName.Pressure)) return;
            var diff = syncStartOfNewData - SyncTime;
            // Integer truncation keeps samples that start before the new data; for example, a 2000
            // ms gap at 40 ms gives index 50, so the first 50 samples stay.
            var index = (int)(diff.TotalMilliseconds / IntervalInMs);
            // New data at or before SyncTime leaves everything in place.
            if (index <= 0)
                return;
            // Nothing lies at or past the cut point.
            if (_values[DataName.Pressure].Count <= index) return;
            foreach (var key in _values.Keys)
                if (_values[key].Count > index)
                    _values[key].RemoveRange(index, _values[key].Count - index);
        }

        public ContinuousLog ToContinuousLog()
        {
            return new ContinuousLog(SyncTime, IntervalInMs, _values, TherapyIdentTime, TherapyStartUnknown, TherapyEndUnknown);
        }

        public override string ToString()
        {
            // The last figure is the number of channels holding samples.
            return
                $"Therapy details -  Start of Therapie: {TherapyIdentTime.ToShortDateString()} {TherapyIdentTime.ToShortTimeString()} Start of Data: {SyncTime.ToShortDateString()} {SyncTime.ToShortTimeString()} End: {_end}, Interval: {IntervalInMs} ms, Syncinterval: {SyncIntervalMs} ms, recorded therapies: {_values.Count}";
        }
    }
}
