/*
 * Builds a small memory-card folder of TLV-encoded files for each test, reads it back through
 * TlvDirectoryProcessor and the interpreter LogFactory makes for the identified device, and checks
 * what the continuous, event and statistic views derive from those logs. xUnit makes a new
 * instance per test, so the constructor writes a folder and Dispose deletes it. Tests needing
 * other content either add a file to that folder before reading or write a second folder beside it
 * and delete it in their own finally. Views that need the UI run inside
 * EasySetFixture.RunOnUiThread, and the collection attribute groups these tests with the shared
 * program fixture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DeviceLogs;
using DeviceLogs.Compliance;
using DeviceLogs.Discontinuous;
using DeviceLogs.Facilities;
using DeviceLogs.Statistic;
using DomainModel;
using DorneMex.LayoutControls.QuatenoRibbon;
using easySET.Views.ContinuousDataViews;
using easySET.Views.DiscontinuousDataViews;
using easySET.Views.StatisticsViews;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;
using Storage;
using TLV;
using Xunit;

namespace Tests.easySET
{
    /// <summary>
    /// The continuous, event and statistic views fed with the logs of a memory-card folder the
    /// test writes: one therapy with three pressure samples, one event, one day of statistics.
    /// </summary>
    [Collection("easySET program")]
    public sealed class LogViewsTests : IDisposable
    {
        private const string SerialNumber = "DDA1234567";
        private static readonly DateTime Day = new DateTime(2020, 3, 10);
        /// <summary>
        /// 22:00 on Day, so the logged night starts on Day, and an entry two hours later falls on
        /// the next date.
        /// </summary>
        private static readonly DateTime TherapyStart = Day.AddHours(22);

        private readonly string _folder;

        public LogViewsTests()
        {
            // The Guid keeps folders of repeated runs apart; the "-compliance" and "-snapshot"
            // folders of later tests are built from this name.
            _folder = Path.Combine(Path.GetTempPath(), "easySET-logviews-" + Guid.NewGuid().ToString("N"));
            WriteCardFolder(_folder);
        }

        public void Dispose()
        {
            // Recursive, so it also removes files a test added, such as EVENT002.LOG.
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void CurveMapsItsSamplesOntoTheVisibleWindow()
        {
            // With Interval 1000 the three samples of the one list sit at TherapyStart, +1 s and
            // +2 s; MinMaxRawDataRange 50..70 is what the Y fit later maps onto the pixel range.
            var curveView = new CurveView(DataName.Pressure)
            {
                Interval = 1000,
                VisibleTimeSpan = TimeSpan.FromSeconds(10),
                CenterTime = TherapyStart.AddSeconds(1),
                MinMaxYscaleDefaults = new MinMaxValues<decimal>(0, 100),
                MinMaxRawDataRange = new MinMaxValues<decimal>(50, 70),
                CurveData = new Dictionary<DateTime, List<short>> { { TherapyStart, new List<short> { 50, 60, 70 } } }
            };

            // The window runs from 4 s before the therapy to 6 s after: 10 px per second.
            var points = curveView.CalcPaintingPointListToXscaleBorders(0, 100).Single();
            // 4 s into the window at 10 px/s gives 40, then 50 and 60 for the next two samples.
            Assert.Equal(new[] { 40f, 50f, 60f }, points.Select(p => p.X));
            // At this step Y is still the raw sample value; only the fit below maps it.
            Assert.Equal(new[] { 50f, 60f, 70f }, points.Select(p => p.Y));

            // Raw 50..70 onto pixels 100..0 (top border first): 60 lies in the middle.
            var fitted = curveView.FitPaintingPointListToYscaleBorders(new List<List<PointF>> { points }, 0, 100).Single();
            // 60 is halfway between 50 and 70, so on pixels 100..0 it lands on 50, compared to
            // three decimals.
            Assert.Equal(50f, fitted[1].Y, 3);
            // A higher raw value gets a smaller Y, since the top border comes first.
            Assert.True(fitted[0].Y > fitted[2].Y);
        }

        [Fact]
        public void ContinuousViewCreatesACurvePerLoggedCurve()
        {
            EasySetFixture.RunOnUiThread(() =>
            {
                // The view is created on the STA thread and disposed on it before the thread ends.
                using (var view = new ContinuousDataView(new HRibbonPage()))
                {
                    // Setting DeviceLogs builds the curve views; the CONTI file carries CARAT
                    // samples with a pressure field, so Pressure is expected in both the upper and
                    // the ROI list.
                    view.DeviceLogs = ReadLogs();

                    Assert.Contains(DataName.Pressure, view.UpperCurveViewList.Keys);
                    Assert.Contains(DataName.Pressure, view.RoiCurveViewList.Keys);
                }
            });
        }

        [Fact]
        public void EventViewListsTheEntriesOfTheChosenGroups()
        {
            EasySetFixture.RunOnUiThread(() =>
            {
                var deviceLog = ReadLogs();
                var view = new DiscontinuousDataView { Discontinuous = deviceLog.Discontinuous };

                // With all active groups the only entry is the SuperVac event of EVENT001.LOG; an
                // empty group list then leaves nothing.
                view.FiltersChanged(deviceLog.Discontinuous.ActiveEventGroups);
                Assert.Equal(new[] { DataName.SuperVac }, view.LogEntries.Select(entry => entry.Name).ToArray());

                view.FiltersChanged(new List<EventGroupName>());
                Assert.Empty(view.LogEntries);
            });
        }

        [Fact]
        public void EventViewListsTheOperatorAbortAmongTheTherapyAlarms()
        {
            // A second event file in the per-test folder, written before ReadLogs so it is read
            // with the rest; its entry lies two hours after therapy start.
            Write(Path.Combine(_folder, "EVENT", "EVENT002.LOG"),
                Header(TlvTag.FileHeaderEventLog),
                C(TlvTag.EventLogEntry, P(TlvTag.Event, Int((int)ValuesEvent.operatorabortequalsemergencystop)), P(TlvTag.UnixTimeStamp, Time(TherapyStart.AddHours(2)))));
            EasySetFixture.RunOnUiThread(() =>
            {
                var deviceLog = ReadLogs();
                var view = new DiscontinuousDataView { Discontinuous = deviceLog.Discontinuous };

                view.FiltersChanged(new List<EventGroupName> { EventGroupName.TherapyAlarm });
                // The operator-abort value comes out under the name ErrorMSG10 when only the
                // TherapyAlarm group is chosen.
                Assert.Equal(new[] { DataName.ErrorMSG10 }, view.LogEntries.Select(entry => entry.Name).ToArray());
            });
        }

        [Fact]
        public void StatisticViewScalesTheBoxPlotOverAllDays()
        {
            EasySetFixture.RunOnUiThread(() =>
            {
                var view = new StatisticsView(new HRibbonPage());
                view.DeviceLogs = ReadLogs();

                // The STAT file holds one histogram starting at 0 with steps of 100 over three
                // counts; the axis must at least span 50 to 250.
                BoxPlotView boxPlot = view.GetBoxPlot(DataName.MinuteVolume);
                Assert.True(boxPlot.NiceAxisLabeling.Start <= 50 && boxPlot.NiceAxisLabeling.End >= 250);
                var scale = boxPlot.GetScaleValues(200, 10);
                Assert.True(scale.Count > 1);
                // Scale values come back in ascending order of their text coordinate.
                Assert.True(scale[0].XyAxisTextCoord < scale[scale.Count - 1].XyAxisTextCoord);
            });
        }

        [Fact]
        public void StatisticViewShowsTheComplianceOfATrend3Card()
        {
            // A separate folder, so Dispose does not remove it and the finally below does.
            var folder = _folder + "-compliance";
            // The card content here comes from the storage tests' helper, not from WriteCardFolder
            // of this class.
            Tests.Storage.CardFolderTests.WriteCardFolder(folder);
            try
            {
                EasySetFixture.RunOnUiThread(() =>
                {
                    var view = new StatisticsView(new HRibbonPage());
                    view.DeviceLogs = ReadLogs(folder);
                    // The user picks the day the therapy night starts on.
                    EasySetFixture.Invoke(view, "BoxPlotsBorderViewSelectionChanged", view, new SelectedDayEventArgs(Day, null));

                    // Field walks base types by reflection, so private state of StatisticsView and
                    // its parts can be read.
                    Assert.True(EasySetFixture.Field<bool>(view, "_complianceActive"));
                    var complianceView = EasySetFixture.Field<ComplianceView>(view, "_complianceView");
                    var shown = EasySetFixture.Field<Dictionary<ComplianceId, string>>(complianceView, "_complianceData");
                    // Each rating row of the view has its value: the night's therapy time and the ratings.
                    Assert.All(EasySetFixture.Field<Dictionary<ComplianceId, string>>(complianceView, "_ratingsStrings").Keys, row => Assert.True(shown.ContainsKey(row)));
                    Assert.Equal("08:00 h", shown[ComplianceId.ComplianceOverallScore]);
                });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PressureEvaluationOfADayTakesTheNightOfItsCompliance()
        {
            EasySetFixture.RunOnUiThread(() =>
            {
                var view = new StatisticsView(new HRibbonPage());
                view.DeviceLogs = ReadLogs();
                // Calls the private selection handler as the day box would, with the view itself
                // as sender.
                EasySetFixture.Invoke(view, "BoxPlotsBorderViewSelectionChanged", view, new SelectedDayEventArgs(Day, null));

                // The pressure curve of the night that starts on the day, at 22:00.
                var evaluationView = EasySetFixture.Field<PressureEvaluationView>(view, "_evaluationView");
                // Exactly one evaluation, for the night starting on Day.
                Assert.Single(EasySetFixture.Field<System.Collections.IList>(evaluationView, "_evaluations"));

                // The next session's logs clear the files of these; a language change then keeps the evaluation.
                ReadLogs();
                // Invoke looks only on the view's runtime type, unlike Field, which also searches
                // base types.
                EasySetFixture.Invoke(view, "UpdateTranslations");
                Assert.Single(EasySetFixture.Field<System.Collections.IList>(evaluationView, "_evaluations"));
            });
        }

        [Fact]
        public void SelectedEventFindsTheParameterSnapshotLoggedBeforeItsParameterChange()
        {
            var folder = _folder + "-snapshot";
            // Only identity and one event file: no CONTI, STAT or PARAM.CFG in this folder.
            Write(Path.Combine(folder, "DEVICE._ID"), Identity());
            // Read back from DEVICE._ID so the device model, and thus the parameter table below,
            // matches what ReadLogs builds.
            var identity = new TlvDirectoryProcessor(folder, ConnectionType.UsbStorage).GetFileIdentity();
            // The snapshot holds every set parameter of the device's table, as the device logs it.
            var sets = TlvDataMapper.ConvertDataToTlv(DomainFactory.CreateDeviceModel(identity, true).GetAllTransmissionParameters(), true, true, new Dictionary<DataName, Exception>())
                .Values.Cast<ITlvObject>();
            // Order in the file: the snapshot, then the parameter change at TherapyStart setting
            // Set 1 inspiration pressure to 1400, then SuperVac an hour later.
            Write(Path.Combine(folder, "EVENT", "EVENT001.LOG"),
                Header(TlvTag.FileHeaderEventLog),
                C(TlvTag.ParameterSnapShot, new ITlvObject[] { P((TlvTag)233, Int(2002)), P((TlvTag)326, Int(0)) }.Concat(sets).ToArray()),
                C(TlvTag.EventLogEntry, P(TlvTag.Event, Int((int)ValuesEvent.ParmeterChange)), P(TlvTag.UnixTimeStamp, Time(TherapyStart)),
                    P(TlvTag.SetName, Int((int)ValuesSetName.TherapySet_1)), P(TlvTag.InspirationPressure, Int(1400))),
                C(TlvTag.EventLogEntry, P(TlvTag.Event, Int((int)ValuesEvent.SuperVac)), P(TlvTag.UnixTimeStamp, Time(TherapyStart.AddHours(1)))));
            try
            {
                // No view is created, so this runs on the test thread.
                var deviceLog = ReadLogs(folder);
                // The window from Day to two days later covers the SuperVac at 23:00, with an
                // empty set as the second argument.
                var superVac = deviceLog.Discontinuous
                    .GetDiscontinuousLogEntries(deviceLog.Discontinuous.ActiveEventGroups, new HashSet<DataName>(), new DateTimeRoi(Day, Day.AddDays(2)))
                    .SelectMany(entries => entries.Value).First(entry => entry.Name == DataName.SuperVac);

                // What the event view hands on to the snapshot arrangement of the selected entry.
                var snapshot = deviceLog.Discontinuous.GetSnapshotToEventTime(superVac.TimeStamp);
                Assert.NotNull(snapshot);
                Assert.Equal(2002, snapshot.ParameterVersion);
                // The change logged after the snapshot is kept by its time stamp and maps
                // InspirationPressure of TherapySet_1 to Set1InspirationPressure.
                Assert.Equal(1400, ((IntData)snapshot.ParameterChanges[TherapyStart][DataName.Set1InspirationPressure]).Value);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private BaseDeviceLog ReadLogs(string folder = null)
        {
            // Without a folder the per-test _folder is read.
            var processor = new TlvDirectoryProcessor(folder ?? _folder, ConnectionType.UsbStorage);
            IDeviceIdentity identity = processor.GetFileIdentity();
            // The identity must be read first: it picks the device model, the interpreter is made
            // for that model, and only then are the logs read into it.
            var deviceLog = LogFactory.CreateInterpreter(DomainFactory.CreateDeviceModel(identity, true));
            processor.ReadDeviceLogs(deviceLog);
            return deviceLog;
        }

        #region card folder

        private static void WriteCardFolder(string folder)
        {
            // Identity and parameter file sit at the root; the logs go into EVENT, CONTI and STAT
            // subfolders.
            Write(Path.Combine(folder, "DEVICE._ID"), Identity());
            Write(Path.Combine(folder, "PARAM.CFG"),
                C(TlvTag.ParameterSet, P(TlvTag.SetName, Int((int)ValuesSetName.TherapySet_1)), P(TlvTag.InspirationPressure, Int(100))));

            Write(Path.Combine(folder, "EVENT", "EVENT001.LOG"),
                Header(TlvTag.FileHeaderEventLog),
                C(TlvTag.EventLogEntry, P(TlvTag.Event, Int((int)ValuesEvent.SuperVac)), P(TlvTag.UnixTimeStamp, Time(TherapyStart.AddHours(1)))));

            // The same ident object is written into RecordStart and RecordEnd, tying both to one
            // therapy.
            var ident = P(TlvTag.TherapieIdentTimestamp, Time(TherapyStart));
            // Record start at TherapyStart with 1000 ms interval, three samples at 0, 1 and 2 s,
            // record end at +3 s.
            Write(Path.Combine(folder, "CONTI", "CONTI001.LOG"),
                Header(TlvTag.FileHeaderContiLog),
                C(TlvTag.RecordStart, P(TlvTag.UnixTimeStamp, Time(TherapyStart)), P(TlvTag.MilliSeconds, Int(0)),
                    P(TlvTag.RecordingIntervallTime, Int(1000)), P(TlvTag.SyncIntervall, Int(60000)), ident),
                Sample(50, -5), Sample(60, 0), Sample(70, 5),
                C(TlvTag.RecordEnd, P(TlvTag.UnixTimeStamp, Time(TherapyStart.AddSeconds(3))), ident));

            // Counts 10, 80 and 10, each as four bytes in the machine's byte order.
            Write(Path.Combine(folder, "STAT", "STAT001.LOG"),
                Header(TlvTag.FileHeaderHistogramLog),
                C(TlvTag.HistogramAMV, P(TlvTag.StartValue, Int(0)), P(TlvTag.StepValue, Int(100)),
                    P(TlvTag.DatenArrayLong, new[] { 10, 80, 10 }.SelectMany(BitConverter.GetBytes).ToArray())));
        }

        private static ITlvObject[] Identity()
        {
            return new ITlvObject[]
            {
                P(TlvTag.DeviceID, Str("TREND3")), P(TlvTag.SerialNumber, Str(SerialNumber)), P(TlvTag.DistributionName, Str("CPAP")),
                P(TlvTag.DistributionVersion, Str("1.0")), P(TlvTag.FirmwareVersion, Int(210)), P(TlvTag.ParameterVersion, Int(2002)), P(TlvTag.ParameterSetupFlags, Int(0))
            };
        }

        private static ITlvObject Header(TlvTag headerTag)
        {
            // Every log header carries midnight of Day and the serial number and device id of
            // DEVICE._ID.
            return C(headerTag, P(TlvTag.UnixTimeStamp, Time(Day)), P(TlvTag.SerialNumber, Str(SerialNumber)), P(TlvTag.DeviceID, Str("TREND3")));
        }

        /// <summary>CARAT container: i16 pressure, i16 flow, u8 breath, i16 volume, u8 FiO2.</summary>
        private static ITlvObject Sample(short pressure, short flow)
        {
            // 2 + 2 + 1 + 2 + 1 = 8 bytes; breath 1, volume 500 and FiO2 21 are the same in every
            // sample, only pressure and flow vary.
            var value = BitConverter.GetBytes(pressure).Concat(BitConverter.GetBytes(flow)).Concat(new byte[] { 1 })
                .Concat(BitConverter.GetBytes((short)500)).Concat(new byte[] { 21 }).ToArray();
            return P(TlvTag.ContinuesDataContainerCaratFu, value);
        }

        private static void Write(string path, params ITlvObject[] tlvObjects)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The objects' byte streams are joined in the given order; an existing file is
            // overwritten.
            File.WriteAllBytes(path, tlvObjects.SelectMany(o => o.ToByteStream()).ToArray());
        }

        /// <summary>
        /// Shorthands for the card writers: the tag becomes its ushort code, and values go through
        /// the program's TLV serializer.
        /// </summary>
        private static TlvPrimitive P(TlvTag tag, byte[] value) => new TlvPrimitive((ushort)tag, value);
        private static TlvComplex C(TlvTag tag, params ITlvObject[] children) => new TlvComplex((ushort)tag, children);
        private static byte[] Int(int value) => TlvDataSerializer.SerializeIntValue(value);
        private static byte[] Str(string value) => TlvDataSerializer.SerializeStringValue(value);
        private static byte[] Time(DateTime value) => TlvDataSerializer.SerializeDateTimeValue(value);

        #endregion
    }
}
