/*
 * Parses a TLV-encoded compliance stream from a CPAP device into ComplianceEntry records, then
 * turns them into the display texts of the compliance scores and reports. Interpret checks the
 * file header and hands each container element to InterpretComplianceContainer. It keeps the
 * entries that are not corrupt in _compEntryList and signals progress through ComplianceRead and
 * InterpretationDone. GetComplianceData later reads that shared list for a chosen day and window
 * length. There, GetInterectedUsageTime sums how long entries overlap a range and stamps each
 * overlapping entry's ExaminingTimeSpan, which the entries' GetProportional methods then use to
 * scale their counters. CumulateCounter merges counters in which -1 means no value.
 */
using ExchangeData;
using ExchangeData.Logs;
using ExchangeData.TLV;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TLV;

namespace DeviceLogs.Compliance
{
	/// <summary>
	/// Klasse, die den Compliance-Speicher einer SD-Karte interpretiert
	/// </summary>
	public class TlvCompliance
	{
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Entries in the order Interpret accepted them. GetInterectedUsageTime stops at the first
		/// entry starting after its range, so the list is expected in ascending start order.
		/// Nothing here removes entries, so repeated Interpret calls append.
		/// </summary>
		private readonly IList<ComplianceEntry> _compEntryList;

		/// <summary>
		/// Raised once per container that passes the IsCorrupt check, right after it has been added
		/// to the list.
		/// </summary>
		public event EventHandler<EventArgs> ComplianceRead;

		/// <summary>
		/// Raised when Interpret ends, whether it read entries, rejected the input or caught an
		/// exception.
		/// </summary>
		public event EventHandler<EventArgs> InterpretationDone;

		public TlvCompliance()
		{
			if (_compEntryList != null) {
				_compEntryList.Clear();
			} else {
				_compEntryList = new List<ComplianceEntry>();
			}
		}

		/// <summary>
		/// True once at least one valid entry has been read.
		/// </summary>
		public bool IsDataAvailable { get { return _compEntryList.Count != 0; } }


		/// <summary>
		/// Interpretiert den übergebenen ReadLogEvent.
		/// </summary>
		/// <param name="readLogEventArgs"></param>
		public void Interpret(ReadLogEventArgs readLogEventArgs)
		{
			try {
				// A null argument or a null byte array is logged as an error, an empty array only
				// at debug level; both end without reading anything.
				if (readLogEventArgs?.Bytes == null) {
					Log.Error("Fehler beim Interpretieren des TlvComplianceSpeichers: Der übergebene Parameter ist null oder vom falschen Typ.");
					InterpretationDone?.Invoke(this, new EventArgs());
					return;
				}
				if (readLogEventArgs.Bytes.Length == 0) {
					Log.Debug("Das TlvCompliance readLogEvent: " + readLogEventArgs + " enthält keine Daten.");
					InterpretationDone?.Invoke(this, new EventArgs());
					return;
				}

				// Materialised into a list so the header can be checked by index and the
				// containers iterated from index 1.
				var tlvArrayParent = TlvInterpreter.InterpretTlvStream(readLogEventArgs.Bytes).ToList();

				// The header must be the first element; an empty stream or any other first tag
				// rejects the whole input.
				if (tlvArrayParent.Count <= 0
					|| tlvArrayParent[0].TlvTag != (ushort)TlvTags.Header) {
					Log.Error("Fehler beim Interpretieren des TlvComplianceSpeichers: Unzulängliche Daten bzw. Fehlen des DateiHeaders.");
					InterpretationDone?.Invoke(this, new EventArgs());
					return;
				}

				// Both values come from the primitives inside the header. A header that is not a
				// TlvComplex throws on the cast and ends in the catch.
				var devGrpStrDataObj =
						TlvDataDeserializer.GetDataObject((ushort)TlvTags.DeviceGroup
							, TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTags.DeviceGroup
								, (TlvComplex)tlvArrayParent[0])) as ExchangeData.Objects.StringData;
				var dateTimeDataObj =
						TlvDataDeserializer.GetDataObject((ushort)TlvTags.DateTime
							, TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTags.DateTime
								, (TlvComplex)tlvArrayParent[0])) as ExchangeData.Objects.DateTimeData;
				// Only CPAP streams are read, and the device group is upper-cased before the
				// comparison, so its case in the stream does not matter. A stream from another
				// group, or one without a header date, ends without a log entry.
				if (devGrpStrDataObj == null
					|| devGrpStrDataObj.Value.ToUpperInvariant() != ExchangeData.DeviceIdentity.DeviceGroupName.CPAP.ToString()
					|| dateTimeDataObj == null) {
					InterpretationDone?.Invoke(this, new EventArgs());
					return;
				}

				// Index 0 is the header; elements that are not complex Container elements are
				// skipped.
				for (var i = 1; i < tlvArrayParent.Count; i++) {
					var containerElement = tlvArrayParent[i];
					if (containerElement.TlvTag != (ushort)TlvTags.Container
						|| !(containerElement is TlvComplex)) {
						continue;
					}
					var complEntry = InterpretComplianceContainer((TlvComplex)containerElement);
					// Corrupt means at least one data field is missing or of the wrong type; such
					// containers are logged with their times and dropped.
					if (!complEntry.IsCorrupt) {
						_compEntryList.Add(complEntry);
						ComplianceRead?.Invoke(this, new EventArgs());
					} else {
						Log.Error("Fehler beim Interpretieren des TlvComplianceSpeichers: Therapiecontainer ist fehlerhaft: RecordStart: " + complEntry.RecordStartTime
							+ "RecordEnd: " + complEntry.RecordEndTime);
					}
				}

				InterpretationDone?.Invoke(this, new EventArgs());return;
			} catch (Exception ex) {
				Log.Error("Fehler beim Interpretieren des TlvComplianceSpeichers.", ex);
				InterpretationDone?.Invoke(this, new EventArgs());
			}
		}

		/// <summary>
		/// Builds the display texts for selectedDay and a window of evaluationRangeDays
		/// noon-to-noon days; keys that cannot be computed keep the "-" placeholder. The steps must
		/// stay in this order. Each GetInterectedUsageTime call overwrites ExaminingTimeSpan on the
		/// entries it touches, so the proportional counters are read right after the call whose
		/// range they belong to.
		/// </summary>
		public Dictionary<ComplianceId, string> GetComplianceData(DateTime selectedDay, int evaluationRangeDays)
		{
			var rv = GetComplianceDataWithEmptyText();

			// Auswertebasis ist der angegebene Zeitraum (i.d.R. Evaluationsperiode, manchmal auch bspw. der ausgewählte Tag)
			var evaluationRangeOfSelDay = new DateTimeRoi(selectedDay.Date.AddHours(12).Subtract(TimeSpan.FromDays(evaluationRangeDays-1)),
					selectedDay.Date.AddHours(36));

			var usageTimes = new List<ComplianceEntry>();
			// The window runs from noon of its first day to noon after selectedDay: with 7 days
			// and selectedDay on the 10th, from the 4th 12:00 to the 11th 12:00. usageTimes
			// receives the overlapping entries, each stamped with its overlap.
			var usageSpan = GetInterectedUsageTime(evaluationRangeOfSelDay, usageTimes);

			// -1 marks a counter with no value yet. The first usable entry replaces it and later
			// non-negative values are added, the same rule as CumulateCounter.
			int hypopnoeCnt = -1;
			int caCnt = -1;
			int oaCnt = -1;
			int uaCnt = -1;
			long leackageMeasureSum = -1;
			int leackageMeasureCnt = -1;
			foreach (var dailySum in usageTimes) {
				// Entries storing -1 are skipped. For other negative values the proportional
				// method returns -1, which is then not added.
				if (dailySum.HpopnoeCount.Value != -1) {
					var hptCnt = dailySum.GetProportionalHypopnoeCnt();
					if (hypopnoeCnt < 0) {
						hypopnoeCnt = hptCnt;
					} else if (hptCnt >= 0) {
						hypopnoeCnt += hptCnt;
					}
				}
				if (dailySum.CentralApnoeCount.Value != -1) {
					var capCnt = dailySum.GetProportionalCentralApnoeCnt();
					if (caCnt < 0) {
						caCnt = capCnt;
					} else if (capCnt >= 0) {
						caCnt += capCnt;
					}
				}
				if (dailySum.ObstructiveApnoeCount.Value != -1) {
					var oapCnt = dailySum.GetProportionalObstructiveApnoeCnt();
					if (oaCnt < 0) {
						oaCnt = oapCnt;
					} else if (oapCnt >= 0) {
						oaCnt += oapCnt;
					}
				}
				if (dailySum.UnknowApnoeCount.Value != -1) {
					var uapCnt = dailySum.GetProportionalUnknownApnoeCnt();
					if (uaCnt < 0) {
						uaCnt = uapCnt;
					} else if (uapCnt >= 0) {
						uaCnt += uapCnt;
					}
				}
				if (dailySum.LeakageSum.Value != -1) {
					var leakageSum = dailySum.GetProportionalLeackageMeasureSum();
					if (leackageMeasureSum < 0) {
						leackageMeasureSum = leakageSum;
					} else if (leakageSum >= 0) {
						leackageMeasureSum += leakageSum;
					}
				}
				if (dailySum.LeakageSumCount.Value != -1) {
					var lkmPropoCnt = dailySum.GetProportionalLeackageMeasureCount();
					if (leackageMeasureCnt < 0) {
						leackageMeasureCnt = lkmPropoCnt;
					} else if (lkmPropoCnt >= 0) {
						leackageMeasureCnt += lkmPropoCnt;
					}
				}
			}
			// Sum of hypopnoeas and all three apnoea kinds; it stays -1 only if all four are
			// unknown.
			var hypopnoeAndApnoeCnt = -1;
			hypopnoeAndApnoeCnt = CumulateCounter(hypopnoeAndApnoeCnt, hypopnoeCnt);
			hypopnoeAndApnoeCnt = CumulateCounter(hypopnoeAndApnoeCnt, caCnt);
			hypopnoeAndApnoeCnt = CumulateCounter(hypopnoeAndApnoeCnt, oaCnt);
			hypopnoeAndApnoeCnt = CumulateCounter(hypopnoeAndApnoeCnt, uaCnt);

			// AHI: (Anzahl von Hypopnoen + Anzahl von zentralen und obstruktiven Apnoen) / Gesamtbetriebszeit in Stunden
			double ahi = -1;
			// Events per hour of usage: 40 events over 5 h (18000 s) give 40 * 3600 / 18000 = 8.0.
			// Without usage or counters the "-" placeholder remains.
			if (hypopnoeAndApnoeCnt >= 0 && usageSpan.TotalSeconds > 0) {
				ahi = hypopnoeAndApnoeCnt * 3600 / usageSpan.TotalSeconds;
			}
			if (ahi >= 0) {
				rv[ComplianceId.ReportAHI] = ahi.ToString("F1");
			}

			// Nutzungsdauer zwischen mittag des ausgewählten Tages und morgenmittag des Folgetages.
			var usageRangeAtNightOfSelDayAndNextMorning = new DateTimeRoi(selectedDay.Date.AddHours(12), evaluationRangeOfSelDay.End);

			// Das Auswertesystem benötigt für den Score "Therapiezeit" die tatsächliche Therapiezeit in der Nacht vom ausgewählten Tag zum Folgetag.
			var nightUsageTimes = new List<ComplianceEntry>();
			// A second pass with only the night from noon of selectedDay to noon of the next day.
			// It overwrites ExaminingTimeSpan on those entries, so the leakage seconds below are
			// scaled to the night, not to the whole window.
			var spanUsageAtNightOfSelDayAndNextMorning = GetInterectedUsageTime(usageRangeAtNightOfSelDayAndNextMorning, nightUsageTimes);
			int nightLeackageSecondsCnt = -1;
			foreach (var nightSum in nightUsageTimes) {
				if (nightSum.SecondWithLeakage.Value != -1) {
					nightLeackageSecondsCnt = CumulateCounter(nightLeackageSecondsCnt, nightSum.GetProportionalBadMaskFitSecondsCnt());
				}
			}
			// Shown as hours and minutes of the night's usage.
			rv[ComplianceId.ScoreTherapyTime] = spanUsageAtNightOfSelDayAndNextMorning.ToString(@"hh\:mm") + " h";

			// Score "Therapie-Ergebnis" basiert auf Überlappung des ausgewählten Tages bis zum nächsten Morgenmittag
			if (ahi < 0) {
				// Thresholds: unknown when there is no AHI, good below 15, moderate below 30, bad
				// from 30 on.
				rv[ComplianceId.ScoreTherapyQuality] = ScoringId.unknown.ToString();
			} else if (ahi < 15) {
				rv[ComplianceId.ScoreTherapyQuality] = ScoringId.good.ToString();
			} else if (ahi < 30) {
				rv[ComplianceId.ScoreTherapyQuality] = ScoringId.moderate.ToString();
			} else {
				rv[ComplianceId.ScoreTherapyQuality] = ScoringId.bad.ToString();
			}
			// Score "Maskensitz" basiert auf Überlappung des ausgewählten Tages bis zum nächsten Morgenmittag
			if (nightLeackageSecondsCnt >= 0 && spanUsageAtNightOfSelDayAndNextMorning.TotalSeconds > 0) {
				// Mask fit is bad when the leakage seconds reach 70 % of the night's usage or
				// exceed it. With 8 h (28800 s) of use, up to 20159 s is good and 20160 s or more
				// is bad. Without night usage or leakage data it is unknown.
				var badPhaseSpan = TimeSpan.FromSeconds(nightLeackageSecondsCnt);
				if (spanUsageAtNightOfSelDayAndNextMorning.TotalSeconds > badPhaseSpan.TotalSeconds) {
					if (badPhaseSpan.TotalSeconds >= (spanUsageAtNightOfSelDayAndNextMorning.TotalSeconds * 70 / 100)) {
						rv[ComplianceId.ScoreMaskFit] = ScoringId.bad.ToString();
					} else {
						rv[ComplianceId.ScoreMaskFit] = ScoringId.good.ToString();
					}
				} else {
					rv[ComplianceId.ScoreMaskFit] = ScoringId.bad.ToString();
				}
			} else {
				rv[ComplianceId.ScoreMaskFit] = ScoringId.unknown.ToString();
			}

			// The window length is shown as given.
			rv[ComplianceId.ReportCalculationPeriod] = evaluationRangeDays + " d";
			var dailyAvrgHours = 0.0;
			if (evaluationRangeOfSelDay.RoiTimeSpan.TotalMinutes > 0) {
				// Minutes of usage per 24 h: 2520 minutes over a 7-day window (10080 minutes) give
				// 2520 * 1440 / 10080 = 360, shown as 06:00 h.
				dailyAvrgHours = usageSpan.TotalMinutes * 24 * 60 / evaluationRangeOfSelDay.RoiTimeSpan.TotalMinutes;
			}

			// Report: "Ø Therapiedauer (Tag)":
			// Gesamtnutzungszeit innerhalb des ausgewählten Zeitbereiches, geteilt durch die Anzahl Tage im Zeitbereich
			var dailyTherapyTimeSpan = TimeSpan.FromMinutes(dailyAvrgHours);
			rv[ComplianceId.ReportAverageDailyUsage] = dailyTherapyTimeSpan.ToString(@"hh\:mm") + " h";

			// Usage exists but no counter gave an AHI. The marker key is added with an empty value
			// and is absent otherwise.
			if (ahi < 0 && usageSpan.TotalSeconds > 0) {
				// Sonderbehandlung, wenn Therapien überlappen
				//	=> Werte für die übergriffigen Therapien sind in diesen Fällen nicht differenziert berechenbar
				rv.Add(ComplianceId.TherapiesAreMerged, string.Empty);
			}

			// Report: Anzahl Tage mit einer Nutzungsdauer von mehr als 4 Stunden
			var numDaysGteFourHours = 0;
			// Each pass checks one noon-to-noon day, going back from the night after selectedDay:
			// i = 1 covers selectedDay 12:00 to the next day 12:00, i = 2 the day before. A day
			// counts only with strictly more than 4 h of overlap. These calls restamp
			// ExaminingTimeSpan again, but no proportional value is read after this point.
			for (var i = 1; i < evaluationRangeDays + 1; i++) {
				var evalRangeStart = selectedDay.Date.AddHours(36).Subtract(TimeSpan.FromDays(i));
				var evalRangeEnd = selectedDay.Date.AddHours(36).Subtract(TimeSpan.FromDays(i - 1));
				var dayEvaluationRange = new DateTimeRoi(evalRangeStart, evalRangeEnd);
				var duration = GetInterectedUsageTime(dayEvaluationRange, new List<ComplianceEntry>());

				if (duration.TotalHours > 4) {
					numDaysGteFourHours++;
				}
			}
			rv[ComplianceId.ReportGreaterFourHoursUsages] = numDaysGteFourHours + " d";

			// Apnoeas without hypopnoeas, used for the AI.
			var apnoeCnt = -1;
			apnoeCnt = CumulateCounter(apnoeCnt, caCnt);
			apnoeCnt = CumulateCounter(apnoeCnt, oaCnt);
			apnoeCnt = CumulateCounter(apnoeCnt, uaCnt);
			double ai = -1;
			if (apnoeCnt >= 0 && usageSpan.TotalSeconds > 0) {
				ai = apnoeCnt * 3600 / usageSpan.TotalSeconds;
			}
			if (ai >= 0) {
				rv[ComplianceId.ReportAI] = ai.ToString("F1");
			}

			// Passing hypopnoeCnt through CumulateCounter from -1 leaves it unchanged; HI is then
			// computed like AHI.
			var hypopnoeCntCopy = -1;
			hypopnoeCntCopy = CumulateCounter(hypopnoeCntCopy, hypopnoeCnt);
			double hi = -1;
			if (hypopnoeCntCopy >= 0 && usageSpan.TotalSeconds > 0) {
				hi = hypopnoeCntCopy * 3600 / usageSpan.TotalSeconds;
			}
			if (hi >= 0) {
				rv[ComplianceId.ReportHI] = hi.ToString("F1");
			}

			// Shares of the apnoea kinds, truncated by integer division. The unidentified share is
			// the remainder, so the shown values add up to 100 when all three exist: 3 central, 5
			// obstructive and 2 unknown of 10 give 30 %, 50 % and 20 %.
			if (apnoeCnt > 0) {
				var caPercent = 0;
				if (caCnt >= 0) {
					caPercent = 100 * caCnt / apnoeCnt;
					rv[ComplianceId.ReportCentralApnoeas] = caPercent + " %";
				}
				var oaPercent = 0;
				if (oaCnt >= 0) {
					oaPercent = 100 * oaCnt / apnoeCnt;
					rv[ComplianceId.ReportObstructiveApnoeas] = oaPercent + " %";
				}
				if (uaCnt >= 0) {
					var uaPercent = 100 - oaPercent - caPercent;
					rv[ComplianceId.ReportUnidentifiedApnoeas] = uaPercent + " %";
				}
			}
			// The sum is first divided by the count as longs, then multiplied by 60, and the +500
			// rounds the division by 1000 to the nearest whole number: a sum of 300000 over 100
			// measurements gives 3000 * 60 = 180000, and (180000 + 500) / 1000 = 180 l/min.
			if (leackageMeasureCnt > 0) {
				// * 60 ergibt sich aus der Berechnung: l/s => l/min; + 500 ergibt sich aus der Aufrundung durch Integer-Division
				int leackagePerMinute = (int)(((leackageMeasureSum / leackageMeasureCnt * 60) + 500) / 1000);
				rv[ComplianceId.ReportAverageLeakage] = leackagePerMinute + " l/min";
			}
			return rv;
		}

		/// <summary>
		/// Fills every score and report key with "-". TherapiesAreMerged is not included, so it is
		/// present only when GetComplianceData adds it.
		/// </summary>
		private Dictionary<ComplianceId, string> GetComplianceDataWithEmptyText()
		{
			var rv = new Dictionary<ComplianceId, string>();
			rv.Add(ComplianceId.ScoreTherapyTime, "-");
			rv.Add(ComplianceId.ScoreTherapyQuality, "-");
			rv.Add(ComplianceId.ScoreMaskFit, "-");
			rv.Add(ComplianceId.ReportCalculationPeriod, "-");
			rv.Add(ComplianceId.ReportAverageDailyUsage, "-");
			rv.Add(ComplianceId.ReportGreaterFourHoursUsages, "-");
			rv.Add(ComplianceId.ReportAHI, "-");
			rv.Add(ComplianceId.ReportHI, "-");
			rv.Add(ComplianceId.ReportAI, "-");
			rv.Add(ComplianceId.ReportCentralApnoeas, "-");
			rv.Add(ComplianceId.ReportObstructiveApnoeas, "-");
			rv.Add(ComplianceId.ReportUnidentifiedApnoeas, "-");
			rv.Add(ComplianceId.ReportAverageLeakage, "-");
			return rv;
		}

		/// <summary>
		/// Returns a blank entry, which IsCorrupt rejects, unless the container holds exactly a
		/// HeaderData element followed by a ContainerData element.
		/// </summary>
		private ComplianceEntry InterpretComplianceContainer(TlvComplex containerElement)
		{
			if (containerElement.Count != 2
				|| containerElement[0].TlvTag != (ushort)TlvTags.HeaderData || containerElement[1].TlvTag != (ushort)TlvTags.ContainerData) {
				return new ComplianceEntry();
			}

			var rv = new ComplianceEntry();

			var headerInfo = (TlvComplex)containerElement[0];
			// The start time is taken only from a header holding a single DateTime; otherwise it
			// keeps DateTime's default. The direct casts throw if the elements have other types.
			if (headerInfo.Count == 1 && headerInfo[0].TlvTag == (ushort)TlvTags.DateTime) {
				DateTime? dateTimeObj =
					((ExchangeData.Objects.DateTimeData)
						TlvDataDeserializer.GetDataObject(headerInfo[0].TlvTag
							, TlvInterpreter.GetTlvPrimitiveValue(headerInfo[0].TlvTag, headerInfo)))
						.Value;
				if (dateTimeObj.HasValue) {
					rv.RecordStartTime = dateTimeObj.Value;
				}
			}

			var containerData = (TlvComplex)containerElement[1];
			// Each known tag fills one field. The as casts leave a field null when the value has
			// another type, which makes the entry corrupt.
			foreach (var containerDataElement in containerData) {
				switch (containerDataElement.TlvTag) {
				// A DateTime inside the container data gives the record's end time.
				case (ushort)TlvTags.DateTime:
					DateTime? dtimeObj =
							((ExchangeData.Objects.DateTimeData)
								TlvDataDeserializer.GetDataObject(containerDataElement.TlvTag
									, TlvInterpreter.GetTlvPrimitiveValue(containerDataElement.TlvTag, containerData)))
							.Value;
					if (dtimeObj.HasValue) {
						rv.RecordEndTime = dtimeObj.Value;
					}
					break;

				case (ushort)Tags.HytopnoeCnt:
					rv.HpopnoeCount = TlvDataDeserializer.GetDataObject(containerDataElement.TlvTag
							, TlvInterpreter.GetTlvPrimitiveValue(containerDataElement.TlvTag, containerData)) as
						ExchangeData.Objects.IntData;
					break;

				case (ushort)Tags.CentralApnoeCnt:
					rv.CentralApnoeCount = TlvDataDeserializer.GetDataObject(containerDataElement.TlvTag
							, TlvInterpreter.GetTlvPrimitiveValue(containerDataElement.TlvTag, containerData)) as
						ExchangeData.Objects.IntData;
					break;

				case (ushort)Tags.ObstructiveApnoeCnt:
					rv.ObstructiveApnoeCount = TlvDataDeserializer.GetDataObject(containerDataElement.TlvTag
							, TlvInterpreter.GetTlvPrimitiveValue(containerDataElement.TlvTag, containerData)) as
						ExchangeData.Objects.IntData;
					break;

				case (ushort)Tags.UnknowApnoeCnt:
					rv.UnknowApnoeCount = TlvDataDeserializer.GetDataObject(containerDataElement.TlvTag
							, TlvInterpreter.GetTlvPrimitiveValue(containerDataElement.TlvTag, containerData)) as
						ExchangeData.Objects.IntData;
					break;

				case (ushort)Tags.SecondsWithLeakageCnt:
					rv.SecondWithLeakage = TlvDataDeserializer.GetDataObject(containerDataElement.TlvTag
							, TlvInterpreter.GetTlvPrimitiveValue(containerDataElement.TlvTag, containerData)) as
						ExchangeData.Objects.IntData;
					break;

				case (ushort)Tags.LeakageAmount:
					// The only call passing true as a third argument, and the only one yielding an
					// Int64Data.
					rv.LeakageSum = TlvDataDeserializer.GetDataObject(containerDataElement.TlvTag
							, TlvInterpreter.GetTlvPrimitiveValue(containerDataElement.TlvTag, containerData), true)
						as ExchangeData.Objects.Int64Data;
					break;

				case (ushort)Tags.LeakageAmounCnt:
					rv.LeakageSumCount = TlvDataDeserializer.GetDataObject(containerDataElement.TlvTag
							, TlvInterpreter.GetTlvPrimitiveValue(containerDataElement.TlvTag, containerData)) as
						ExchangeData.Objects.IntData;
					break;

				case (ushort)Tags.HumidifierWorking:
					rv.HumidifierScoreState = TlvDataDeserializer.GetDataObject(containerDataElement.TlvTag
							, TlvInterpreter.GetTlvPrimitiveValue(containerDataElement.TlvTag, containerData)) as
						ExchangeData.Objects.StringData;
					break;

				case (ushort)Tags.HeatingTubeWorking:
					rv.HeadingTubeScoreState = TlvDataDeserializer.GetDataObject(containerDataElement.TlvTag
							, TlvInterpreter.GetTlvPrimitiveValue(containerDataElement.TlvTag, containerData)) as
						ExchangeData.Objects.StringData;
					break;

				// previously not needed:
				case (ushort)Tags.MaxLeakage:
					break;
				case (ushort)Tags.Inspirations:
					break;
				case (ushort)Tags.PositionTimes:
					break;
				case (ushort)Tags.SnoreTimes:
					break;
				case (ushort)Tags.AvrgIntervals:
					break;

				// Unknown tags are ignored, like the listed unused ones, so extra tags in the
				// stream do not fail the container.
				default:
					break;
				}
			}

			return rv;
		}


		/// <summary>
		/// Es wird die Summe aller überlappenden ComplianceTherapieTimeSpans des selektierten Bereiches (evaluationRangeOfSelDay) berechnet.
		/// In relevantCompliances werden alle Therapien gesammelt, die mit dem Bereich in Überschneidung stehen.
		/// </summary>
		/// <param name="evaluationRangeOfSelDay"></param>
		/// <param name="relevantCompliances"></param>
		/// <returns></returns>
		private TimeSpan GetInterectedUsageTime(DateTimeRoi evaluationRangeOfSelDay, List<ComplianceEntry> relevantCompliances)
		{
			TimeSpan rv = new TimeSpan();
			foreach (ComplianceEntry complEntry in _compEntryList) {
				// ACHTUNG: diese beiden Abfragen dürfen nicht in UNGÜLTIGEN  Intervallgrenzen-Fällen aufgelöst werden
				if (complEntry.RecordEndTime < evaluationRangeOfSelDay.Start) {
					continue;
				}
				if (complEntry.RecordStartTime > evaluationRangeOfSelDay.End) {
					break;
				}

				// complEntry ist in Auswertebereich enthalten?
				DateTimeRoi complBerichtungOverlapsEvaluationRange = evaluationRangeOfSelDay.GetIntersection(complEntry.ComplianceTimeRange);
				// Touching intervals give a zero-length intersection and are not counted.
				if (complBerichtungOverlapsEvaluationRange.RoiTimeSpan.Ticks <= 0) {
					continue;
				}

				// Side effect read later by the GetProportional methods; each call whose range an
				// entry overlaps restamps it.
				complEntry.ExaminingTimeSpan = complBerichtungOverlapsEvaluationRange.RoiTimeSpan;
				relevantCompliances.Add(complEntry);
				// Entries 22:00-06:00 and 07:00-08:00 within one noon-to-noon range give 8 h + 1 h
				// = 9 h. Overlapping entries are each added in full.
				rv = rv.Add(complBerichtungOverlapsEvaluationRange.RoiTimeSpan);
			}
			return rv;
		}

		private int CumulateCounter(int curCount, int counterOfSelectedRange)
		{
			// Merges with -1 as no value: (-1, 5) gives 5, (5, -1) gives 5, (5, 3) gives 8 and
			// (-1, -1) stays -1.
			if (curCount < 0) {
				curCount = counterOfSelectedRange;
			} else {
				if (counterOfSelectedRange >= 0) {
					curCount = curCount + counterOfSelectedRange;
				}
			}
			return curCount;
		}
	}
}
