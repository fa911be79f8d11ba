/*
 * Keeps one therapy's continuous curves, each a list of 16-bit samples at a fixed interval, in
 * temporary files rather than in memory, keyed by DataName. The constructor writes every curve to
 * its own TempFile and records its sample count. GetValues reads a file back and decodes it, and
 * EndTime is derived from the start time, the interval and a stored count.
 */
using ExchangeData;
using ExchangeData.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DeviceLogs.Continuous
{
	public class ContinuousLog
	{
		private readonly Dictionary<DataName, TempSavedCurveData> _tempSavedDatas = new Dictionary<DataName, TempSavedCurveData>();

		public DateTime TherapyIdentTime { get; }
		public DateTime StartTime { get; }

		public DateTime EndTime {
			get {
				if (_tempSavedDatas.Count == 0) {
					return StartTime;
				}

				var firstDataKind = _tempSavedDatas.Keys.ElementAt(0);
				var firstSavedCurveData = _tempSavedDatas[firstDataKind];
				// Uses the sample count of the first curve the dictionary enumerates: 3600 samples
				// at 1000 ms end one hour after StartTime. Without curves, EndTime equals
				// StartTime.
				return StartTime.AddMilliseconds(IntervalInMs * firstSavedCurveData.Count);
			}
		}
		public bool TherapyStartUnknown { get; }
		public bool TherapyEndUnknown { get; }
		public int IntervalInMs { get; }

		public List<DataName> OfferedKindsOfKurves { get { return _tempSavedDatas.Keys.ToList(); } }

		private class TempSavedCurveData
		{
			public TempSavedCurveData(int count, TempFile tempFile)
			{
				Count = count;
				TempFile = tempFile;
			}

			public int Count { get; }
			public TempFile TempFile { get; }
		}

		public ContinuousLog(DateTime startTime
			, int intervalInMs
			, Dictionary<DataName, List<short>> values
			, DateTime therapyIdentTime
			, bool therapyStartUnknown
			, bool therapyEndUnknown)
		{
			StartTime = startTime;
			IntervalInMs = intervalInMs;
			TherapyIdentTime = therapyIdentTime;
			TherapyStartUnknown = therapyStartUnknown;
			TherapyEndUnknown = therapyEndUnknown;
			foreach (DataName kind in values.Keys) {
				var tempFile = new TempFile();
				// Each short becomes two bytes in BitConverter's platform byte order, which the
				// reader decodes with the same converter.
				File.WriteAllBytes(tempFile.Path, values[kind].SelectMany(BitConverter.GetBytes).ToArray());

				var tempSavedCurveData = new TempSavedCurveData(values[kind].Count, tempFile);
				_tempSavedDatas[kind] = tempSavedCurveData;
			}
		}

		/// <summary>
		/// An unknown kind yields an empty list; each call reads the whole file again.
		/// </summary>
		public List<short> GetValues(DataName dataName)
		{
			var liste = new List<short>();
			if (_tempSavedDatas.ContainsKey(dataName)) {
				liste = GetValuesFromTherapyPart(_tempSavedDatas[dataName]);
			}

			return liste;
		}

		private static List<short> GetValuesFromTherapyPart(TempSavedCurveData savedCurveData)
		{
			byte[] allBytes = File.ReadAllBytes(savedCurveData.TempFile.Path);

			return Enumerable
				.Range(0, allBytes.Length / 2)
				.Select(i => BitConverter.ToInt16(allBytes, i * 2))
				.ToList();
		}
	}
}
