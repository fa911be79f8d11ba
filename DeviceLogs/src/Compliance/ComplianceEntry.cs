/*
 * Holds one therapy record read from the compliance stream: its start and end time, the device
 * counters for hypopnoeas, the apnoea kinds, leakage seconds and leakage measurements, and two
 * state texts. IsCorrupt reports whether any of these data objects is missing. ExaminingTimeSpan
 * is set from outside to the part of the record that falls into an evaluation window. The
 * GetProportional methods scale each stored counter by the ratio of that part to the whole record,
 * so they must be read after ExaminingTimeSpan has been set for the wanted window.
 */
using ExchangeData;
using ExchangeData.Objects;
using System;

namespace DeviceLogs.Compliance
{
	public class ComplianceEntry
	{
		private DateTime _startTime;
		private DateTime _endTime;
		private IntData _hypopnoeCount;
		private IntData _centralApnoeCount;
		private IntData _obstructiveApnoeCount;
		private IntData _unknowApnoeCount;
		private IntData _secondWithLeckage;
		/// <summary>
		/// The only 64-bit counter; the leakage sum is read and scaled as long.
		/// </summary>
		private Int64Data _leakageSum;
		private IntData _leakageSumCount;
		private StringData _humidifierScoreState;
		private StringData _headingTubeScoreState;

		public DateTime RecordStartTime { get { return _startTime; } set { _startTime = value; } }

		public DateTime RecordEndTime { get { return _endTime; } set { _endTime = value; } }

		/// <summary>
		/// Built anew from the two times on every read, so changing either time changes the range
		/// at once.
		/// </summary>
		public DateTimeRoi ComplianceTimeRange { get { return new DateTimeRoi(_startTime, _endTime); } }

		/// <summary>
		/// Die evtl. gekürzte Messdauer zum Beobachtungszeitfenster
		/// </summary>
		public TimeSpan ExaminingTimeSpan { get; set; }

		public IntData HpopnoeCount { get { return _hypopnoeCount; } set { _hypopnoeCount = value; } }

		public IntData CentralApnoeCount { get { return _centralApnoeCount; } set { _centralApnoeCount = value; } }

		public IntData ObstructiveApnoeCount { get { return _obstructiveApnoeCount; } set { _obstructiveApnoeCount = value; } }

		public IntData UnknowApnoeCount { get { return _unknowApnoeCount; } set { _unknowApnoeCount = value; } }

		public IntData SecondWithLeakage { get { return _secondWithLeckage; } set { _secondWithLeckage = value; } }

		public Int64Data LeakageSum { get { return _leakageSum; } set { _leakageSum = value; } }

		public IntData LeakageSumCount { get { return _leakageSumCount; } set { _leakageSumCount = value; } }

		public StringData HumidifierScoreState { get { return _humidifierScoreState; } set { _humidifierScoreState = value; } }

		public StringData HeadingTubeScoreState { get { return _headingTubeScoreState; } set { _headingTubeScoreState = value; } }

		/// <summary>
		/// Only the data objects are checked; the start and end times are value types and cannot be
		/// null.
		/// </summary>
		public bool IsCorrupt
		{
			get
			{
				return _hypopnoeCount == null
					   || _centralApnoeCount == null
					   || _obstructiveApnoeCount == null
					   || _unknowApnoeCount == null
					   || _secondWithLeckage == null
					   || _leakageSum == null
					   || _leakageSumCount == null
					   || _humidifierScoreState == null
					   || _headingTubeScoreState == null;
			}
		}

		/// <summary>
		/// Leaves every data field null, so IsCorrupt is true until all of them are set.
		/// </summary>
		public ComplianceEntry()
		{
		}

		public ComplianceEntry(DateTime startTime, DateTime endTime, IntData hypopnoeCount, IntData centralApnoeCount,
			IntData obstructiveApnoeCount, IntData unknowApnoeCount, IntData secondWithLeckage, Int64Data leakageSum,
			IntData leakageSumCount, StringData humidifierScoreState, StringData headingTubeScoreState)
		{
			_startTime = startTime;
			_endTime = endTime;
			_hypopnoeCount = hypopnoeCount;
			_centralApnoeCount = centralApnoeCount;
			_obstructiveApnoeCount = obstructiveApnoeCount;
			_unknowApnoeCount = unknowApnoeCount;
			_secondWithLeckage = secondWithLeckage;
			_leakageSum = leakageSum;
			_leakageSumCount = leakageSumCount;
			_humidifierScoreState = humidifierScoreState;
			_headingTubeScoreState = headingTubeScoreState;
		}



		/// <summary>
		/// Returns -1 for a negative stored count. Returns the count unchanged when the examined
		/// part equals the whole record. Otherwise it scales and truncates: 40 hypopnoeas in an 8 h
		/// record with 2 h examined give 2/8 * 40 = 10. Each method below repeats these steps for
		/// its own counter, and all of them read .Value directly, so a null field throws.
		/// </summary>
		public int GetProportionalHypopnoeCnt()
		{
			if (_hypopnoeCount.Value < 0) {
				return -1;
			}
			var totalRecordTimeSpan = ComplianceTimeRange.RoiTimeSpan;
			if (totalRecordTimeSpan.Ticks == ExaminingTimeSpan.Ticks) {
				return _hypopnoeCount.Value;
			}
			// The tick ratio is computed in double, so an examined part shorter than the record
			// does not truncate to 0 before the multiplication.
			return (int)((double)ExaminingTimeSpan.Ticks / totalRecordTimeSpan.Ticks * _hypopnoeCount.Value);
		}

		public int GetProportionalCentralApnoeCnt()
		{
			if (_centralApnoeCount.Value < 0) {
				return -1;
			}
			var totalRecordTimeSpan = ComplianceTimeRange.RoiTimeSpan;
			if (totalRecordTimeSpan.Ticks == ExaminingTimeSpan.Ticks) {
				return _centralApnoeCount.Value;
			}
			return (int)((double)ExaminingTimeSpan.Ticks / totalRecordTimeSpan.Ticks * _centralApnoeCount.Value);
		}

		public int GetProportionalObstructiveApnoeCnt()
		{
			if (_obstructiveApnoeCount.Value < 0) {
				return -1;
			}
			var totalRecordTimeSpan = ComplianceTimeRange.RoiTimeSpan;
			if (totalRecordTimeSpan.Ticks == ExaminingTimeSpan.Ticks) {
				return _obstructiveApnoeCount.Value;
			}
			return (int)((double)ExaminingTimeSpan.Ticks / totalRecordTimeSpan.Ticks * _obstructiveApnoeCount.Value);
		}

		public int GetProportionalUnknownApnoeCnt()
		{
			if (_unknowApnoeCount.Value < 0) {
				return -1;
			}
			var totalRecordTimeSpan = ComplianceTimeRange.RoiTimeSpan;
			if (totalRecordTimeSpan.Ticks == ExaminingTimeSpan.Ticks) {
				return _unknowApnoeCount.Value;
			}
			return (int)((double)ExaminingTimeSpan.Ticks / totalRecordTimeSpan.Ticks * _unknowApnoeCount.Value);
		}

		/// <summary>
		/// Scales the leakage seconds; GetComplianceData calls it after stamping the night range,
		/// for the mask-fit score.
		/// </summary>
		public int GetProportionalBadMaskFitSecondsCnt()
		{
			if (_secondWithLeckage.Value < 0) {
				return -1;
			}
			var totalRecordTimeSpan = ComplianceTimeRange.RoiTimeSpan;
			if (totalRecordTimeSpan.Ticks == ExaminingTimeSpan.Ticks) {
				return _secondWithLeckage.Value;
			}
			return (int)((double)ExaminingTimeSpan.Ticks / totalRecordTimeSpan.Ticks * _secondWithLeckage.Value);
		}

		/// <summary>
		/// Same scaling for the 64-bit leakage sum, with the result kept as long.
		/// </summary>
		public long GetProportionalLeackageMeasureSum()
		{
			if (_leakageSum.Value < 0) {
				return -1;
			}
			var totalRecordTimeSpan = ComplianceTimeRange.RoiTimeSpan;
			if (totalRecordTimeSpan.Ticks == ExaminingTimeSpan.Ticks) {
				return _leakageSum.Value;
			}
			return (long)((double)ExaminingTimeSpan.Ticks / totalRecordTimeSpan.Ticks * _leakageSum.Value);
		}

		public int GetProportionalLeackageMeasureCount()
		{
			if (_leakageSumCount.Value < 0) {
				return -1;
			}
			var totalRecordTimeSpan = ComplianceTimeRange.RoiTimeSpan;
			if (totalRecordTimeSpan.Ticks == ExaminingTimeSpan.Ticks) {
				return _leakageSumCount.Value;
			}
			return (int)((double)ExaminingTimeSpan.Ticks / totalRecordTimeSpan.Ticks * _leakageSumCount.Value);
		}
	}
}
