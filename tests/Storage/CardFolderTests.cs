/*
 * Builds a memory-card folder of TLV files (identity, parameters, counters, event, continuous,
 * statistic and compliance logs) under a temporary root of its own, then reads it back through
 * TlvDirectoryProcessor and a log interpreter that LogFactory makes from a DomainFactory model.
 * The constructor writes the folder before each test and Dispose deletes the whole root. Other
 * tests save the folder as an archive and reopen it, corrupt archive bytes, write a preset file,
 * or drive the shared DirectoryDeviceSearcher through reflection while a second thread replays
 * what a timer tick does. The helpers in the card folder region build TLV primitives and complexes
 * and write their byte streams one after another into each file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DeviceLogs;
using DeviceLogs.Compliance;
using DomainModel;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.EventArgs;
using ExchangeData.Objects;
using ExchangeData.TLV;
using Storage;
using Storage.FileData.TlvFileDescriptions;
using TLV;
using Xunit;

namespace Tests.Storage
{
    /// <summary>
    /// A memory-card folder written by the test, read through TlvDirectoryProcessor and the log
    /// interpreters, saved as archive and opened again.
    /// </summary>
    public sealed class CardFolderTests : IDisposable
    {
        /// <summary>
        /// Written into the identity file, every log header and every compliance header, and
        /// compared after reading, so a mix-up between files would show as a mismatch.
        /// </summary>
        private const string SerialNumber = "DDA1234567";
        /// <summary>
        /// Day is midnight; therapy runs from 22:00 until 06:00 the next morning, which is the 8 h
        /// that the compliance assertions expect.
        /// </summary>
        internal static readonly DateTime Day = new DateTime(2020, 3, 10);
        internal static readonly DateTime TherapyStart = Day.AddHours(22);
        private static readonly DateTime TherapyEnd = Day.AddDays(1).AddHours(6);

        /// <summary>
        /// The GUID in the root name gives each test instance its own root; the card folder and the
        /// archive both lie inside it, so one recursive delete removes everything the test wrote.
        /// </summary>
        private readonly string _root;
        private readonly string _folder;
        private readonly string _archive;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a freshly written
        /// card folder.
        /// </summary>
        public CardFolderTests()
        {
            _root = Path.Combine(Path.GetTempPath(), "easySET-storage-tests-" + Guid.NewGuid().ToString("N"));
            _folder = Path.Combine(_root, "CARD");
            _archive = Path.Combine(_root, "card.ash");
            WriteCardFolder(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        [Fact]
        public void CardFolderGivesIdentityParametersEventsCurvesStatisticAndCompliance()
        {
            // UsbStorage makes the processor read the folder as a card instead of as a file.
            var processor = new TlvDirectoryProcessor(_folder, ConnectionType.UsbStorage);

            var identity = processor.GetFileIdentity();
            Assert.Equal(SerialNumber, identity.SerialNumber);
            Assert.Equal(210, identity.FirmwareVersion);

            var parameters = processor.GetFileParameters();
            // 1200 comes from PARAM.CFG, where InspirationPressure sits inside the ParameterSet
            // container named TherapySet_1; the read-back maps it to Set1InspirationPressure.
            Assert.Equal(1200, ((IntData)parameters[DataName.Set1InspirationPressure]).Value);
            Assert.Equal(1234, ((IntData)parameters[DataName.CounterOperation]).Value);

            var deviceLog = ReadLogs(processor, identity);

            Assert.Equal(new[] { DataName.SuperVac }, EventNames(deviceLog));

            // The continuous log is keyed by the time stamp of its RecordStart, which is
            // TherapyStart.
            var curve = deviceLog.Continuous.GetLogs()[TherapyStart];
            Assert.Equal(1000, curve.IntervalInMs);
            Assert.Equal(new short[] { 50, 60, 70 }, curve.GetValues(DataName.Pressure));
            Assert.Equal(new short[] { -5, 0, 5 }, curve.GetValues(DataName.PatientFlow));

            // 10 % of the values lie in [0, 100), 80 % in [100, 200), 10 % in [200, 300).
            var boxPlot = deviceLog.Statistic.GetBoxPlot(Day, DataName.MinuteVolume);
            Assert.Equal(new List<DateTime> { Day }, deviceLog.Statistic.GetAllDates());
            // The median follows from the bins: 10 % lie below 100, so the 50 % mark lies 40 of
            // the 80 percent into [100, 200), which is halfway at 150; 50 and 250 are the middles
            // of the two outer bins.
            Assert.Equal(150, boxPlot.Median, 6);
            Assert.Equal(50, boxPlot.LowerExtreme, 6);
            Assert.Equal(250, boxPlot.UpperExtreme, 6);

            // 8 h of therapy with 80 events.
            var compliance = deviceLog.Compliance.GetComplianceData(Day, 1);
            // 22:00 to 06:00 is 8 hours.
            Assert.Equal("08:00 h", compliance[ComplianceId.ScoreTherapyTime]);
            // 40 hypopnoeas plus 10 central, 20 obstructive and 10 unknown apnoeas make 80 events;
            // 80 / 8 h = 10.0. The expected text is formatted with the current culture because the
            // decimal separator depends on it.
            Assert.Equal(10.0.ToString("F1", CultureInfo.CurrentCulture), compliance[ComplianceId.ReportAHI]);
            Assert.Equal(ScoringId.good.ToString(), compliance[ComplianceId.ScoreTherapyQuality]);
        }

        [Fact]
        public void MaskFitOfTheSelectedNightIsRatedByTheLeakageOfThatNight()
        {
            // The night before leaked for 6 of its 8 hours, the selected night for 10 minutes.
            var nightBefore = TherapyStart.AddDays(-1);
            // TCOMP000 holds the night before, with 21600 s = 6 h of leakage; it is written before
            // the processor is created so the first read sees both nights.
            WriteComplianceFile(Path.Combine(_folder, "THERAPY", "TCOMP000.LOG"), nightBefore, TherapyEnd.AddDays(-1), 21600);
            var processor = new TlvDirectoryProcessor(_folder, ConnectionType.UsbStorage);
            var deviceLog = ReadLogs(processor, processor.GetFileIdentity());

            // The earlier night's 6 h of leakage must not make the selected night's mask fit bad,
            // since that night leaked for only 600 s.
            Assert.Equal(ScoringId.good.ToString(), deviceLog.Compliance.GetComplianceData(Day, 7)[ComplianceId.ScoreMaskFit]);

            // The selected night leaked throughout.
            WriteComplianceFile(Path.Combine(_folder, "THERAPY", "TCOMP001.LOG"), TherapyStart, TherapyEnd, 28800);
            // The same processor reads again after TCOMP001 has been overwritten with 28800 s = 8
            // h of leakage, and the assertion expects the new contents to be picked up.
            deviceLog = ReadLogs(processor, processor.GetFileIdentity());

            Assert.Equal(ScoringId.bad.ToString(), deviceLog.Compliance.GetComplianceData(Day, 7)[ComplianceId.ScoreMaskFit]);
        }

        [Fact]
        public void FolderSavedAsArchiveOpensWithTheSameIdentityAndEntries()
        {
            var archive = _archive;
            // The archive is built from the card folder so that everything it holds can be
            // compared with the values that folder was written with.
            new TlvDirectoryProcessor(_folder, ConnectionType.UsbStorage).SaveSdCardDeviceData(archive, false);

            // Opened from a FileInfo with ConnectionType.TlvFile, the processor is expected to
            // recognise the saved file as a TLV archive.
            var processor = new TlvDirectoryProcessor(new FileInfo(archive), ConnectionType.TlvFile);
            Assert.Equal(EnumFileSourceType.TlvArchive, processor.FileType);

            var identity = processor.GetFileIdentity();
            Assert.Equal(SerialNumber, identity.SerialNumber);
            var parameters = processor.GetFileParameters();
            Assert.Equal(1200, ((IntData)parameters[DataName.Set1InspirationPressure]).Value);
            Assert.Equal(1234, ((IntData)parameters[DataName.CounterOperation]).Value);

            var deviceLog = ReadLogs(processor, identity);
            Assert.Equal(new[] { DataName.SuperVac }, EventNames(deviceLog));
            Assert.Equal(new short[] { 50, 60, 70 }, deviceLog.Continuous.GetLogs()[TherapyStart].GetValues(DataName.Pressure));
            // Close is what the next test checks: it must remove the files the archive was
            // unpacked into.
            processor.Close();
        }

        [Fact]
        public void ClosingAnArchiveRemovesItsUnpackedFilesAndKeepsTheTempFolderBesideIt()
        {
            // A user file in a Temp folder beside the archive must survive Close, while the
            // unpacked files must not.
            var userFile = Path.Combine(_root, "Temp", "notes.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(userFile));
            File.WriteAllText(userFile, "notes");
            new TlvDirectoryProcessor(_folder, ConnectionType.UsbStorage).SaveSdCardDeviceData(_archive, false);

            var processor = new TlvDirectoryProcessor(new FileInfo(_archive), ConnectionType.TlvFile);
            // Parameters are read so that the archive's content is used before Close.
            processor.GetFileParameters();
            processor.Close();

            Assert.True(File.Exists(userFile));
            // After Close no easySET Temp folder may remain under the Personal folder.
            Assert.False(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "easySET", "Temp")));
        }

        [Fact]
        public void ArchiveWithWrongChecksumIsRefused()
        {
            var archive = _archive;
            new TlvDirectoryProcessor(_folder, ConnectionType.UsbStorage).SaveSdCardDeviceData(archive, false);
            var bytes = File.ReadAllBytes(archive);

            // The last byte before the last record's checksum belongs to a log file.
            var corruptLog = (byte[])bytes.Clone();
            // Per the comment above, the last 16 bytes are the last record's checksum, so Length -
            // 17 is the log byte just before it; XOR with 0xFF flips all bits, so the byte surely
            // changes.
            corruptLog[corruptLog.Length - 17] ^= 0xFF;
            File.WriteAllBytes(archive, corruptLog);
            var processor = new TlvDirectoryProcessor(new FileInfo(archive), ConnectionType.TlvFile);
            // Only the log is corrupt, so the identity still reads and a model can be built; the
            // failure must come from ReadDeviceLogs.
            var deviceLog = LogFactory.CreateInterpreter(DomainFactory.CreateDeviceModel(processor.GetFileIdentity(), true));
            Assert.ThrowsAny<Exception>(() => processor.ReadDeviceLogs(deviceLog));

            // The device identity is the first record: its name starts after the 4-byte length.
            var corruptIdentity = (byte[])bytes.Clone();
            corruptIdentity[4 + 4 + 8] ^= 0xFF;
            File.WriteAllBytes(archive, corruptIdentity);
            // A corrupt identity record leads GetFileIdentity to return null rather than throw.
            Assert.Null(new TlvDirectoryProcessor(new FileInfo(archive), ConnectionType.TlvFile).GetFileIdentity());
        }

        [Fact]
        public void EncryptedPresetFileIsReadBackWithIdentityAndParameters()
        {
            var preset = Path.Combine(_root, "preset.xpsh");
            var identityBytes = File.ReadAllBytes(Path.Combine(_folder, "DEVICE._ID"));
            var parameterBytes = File.ReadAllBytes(Path.Combine(_folder, "PARAM.CFG"));
            // Identity and parameter bytes come straight from the card folder, so the round trip
            // can be compared byte for byte.
            FileSaving.SaveTlvFileData(preset, new List<BaseTlvFileData> { new TlvDeviceIdFileData(identityBytes), new TlvParameterFileData(parameterBytes) }, 0, true);

            Assert.True(FileOpening.IsTlvPresetData(new FileInfo(preset)));
            // The serial number must not appear as UTF-8 text anywhere in the saved file, so the
            // content is not stored readable.
            Assert.DoesNotContain(SerialNumber, System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(preset)));
            var files = FileOpening.OpenTlvFileData(preset).ToList();
            Assert.Equal(identityBytes, files.OfType<TlvDeviceIdFileData>().Single().RawData);
            Assert.Equal(parameterBytes, files.OfType<TlvParameterFileData>().Single().RawData);
        }

        [Fact]
        public void DriveSearchKeepsItsListWhileTheStartMenuStartsAndPausesItDuringATick()
        {
            // Cards on a changeable drive, which a timer tick walks on its pool thread, and a saved
            // file among the recently used ones, which each Start reads on the caller's thread.
            var drive = Path.Combine(_root, "DRIVE");
            // Twenty cards give each traversal on the tick thread many folders to walk.
            for (int i = 0; i < 20; i++)
            {
                WriteCardFolder(Path.Combine(drive, "CARD" + i));
            }
            // The archive is the saved file that AddWorkspaces puts among the recently used ones.
            new TlvDirectoryProcessor(_folder, ConnectionType.UsbStorage).SaveSdCardDeviceData(_archive, false);

            var searcher = DirectoryDeviceSearcher.GetInstance();
            // The searcher is a shared instance; its status and event handlers are saved here and
            // restored in the finally block.
            var status = searcher.SearchingStatus;
            // The backing field of the DevicesChanged event is swapped through reflection so that
            // only the test's handler runs during the loop.
            var handlers = typeof(DirectoryDeviceSearcher).GetField("DevicesChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            var savedHandlers = handlers.GetValue(searcher);
            // As the start menu does: the handler reads the identities it is given.
            handlers.SetValue(searcher, (EventHandler<DeviceIdentitiesArgs>)((sender, e) => e.DeviceIdentities.Count()));
            searcher.AddWorkspaces(new List<string> { _archive });
            searcher.Stop();

            Exception tickFailure = null;
            // Read and written with Volatile so that the tick loop sees the false written in the
            // finally block.
            var ticking = true;
            var tick = new Thread(() =>
            {
                try
                {
                    while (Volatile.Read(ref ticking))
                    {
                        // What a tick does with a changeable drive's root.
                        Invoke(searcher, "TraverseWorkspace", drive, ConnectionType.UsbStorage);
                        Invoke(searcher, "DeleteLostIdentities", ConnectionType.UsbStorage);
                    }
                }
                catch (TargetInvocationException ex)
                {
                    // Reflection wraps what the invoked method throws in
                    // TargetInvocationException; the inner exception is kept and asserted after
                    // cleanup.
                    tickFailure = ex.InnerException;
                }
            });
            try
            {
                tick.Start();
                // Up to 3000 rounds of Start and Pause; the loop ends early once the tick thread
                // has failed.
                for (int i = 0; i < 3000 && Volatile.Read(ref tickFailure) == null; i++)
                {
                    searcher.Start();
                    // A null entry here would mean the list was read while the tick was changing
                    // it.
                    Assert.DoesNotContain(null, searcher.GetAvailableDevices());
                    searcher.Pause();
                }
            }
            finally
            {
                // The tick thread is stopped and joined before the searcher is touched, so
                // restoring the status does not race with it.
                Volatile.Write(ref ticking, false);
                tick.Join();
                searcher.Stop();
                if (status != EnumDevSearcherStatus.Stop)
                {
                    searcher.Start();
                }
                // A paused status is restored as Start followed by Pause, the same order the loop
                // uses.
                if (status == EnumDevSearcherStatus.Pause)
                {
                    searcher.Pause();
                }
                handlers.SetValue(searcher, savedHandlers);
            }

            // Asserted after the finally block so the searcher is restored even when the tick
            // thread failed.
            Assert.Null(tickFailure);
        }

        private static void Invoke(object target, string method, params object[] arguments)
        {
            // Instance | NonPublic finds only non-public instance methods; any exception they
            // throw reaches the caller wrapped in TargetInvocationException.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
        }

        private static BaseDeviceLog ReadLogs(TlvDirectoryProcessor processor, IDeviceIdentity identity)
        {
            var deviceLog = LogFactory.CreateInterpreter(DomainFactory.CreateDeviceModel(identity, true));
            processor.ReadDeviceLogs(deviceLog);
            return deviceLog;
        }

        private static DataName[] EventNames(BaseDeviceLog deviceLog)
        {
            // The window from Day to two days later covers the SuperVac event at 23:00; the
            // grouped entries are flattened into one array of event names.
            return deviceLog.Discontinuous
                .GetDiscontinuousLogEntries(deviceLog.Discontinuous.ActiveEventGroups, new HashSet<DataName>(), new DateTimeRoi(Day, Day.AddDays(2)))
                .SelectMany(entries => entries.Value).Select(entry => entry.Name).ToArray();
        }

        #region card folder

        /// <summary>
        /// The card of one night; offset raises its pressure samples and minute volumes (a card of other values).
        /// </summary>
        internal static void WriteCardFolder(string folder, short offset = 0)
        {
            // Offset changes only the pressure samples and the histogram start; every other value
            // stays as in the plain card.
            Directory.CreateDirectory(folder);
            Write(Path.Combine(folder, "DEVICE._ID"),
                P(TlvTag.DeviceID, Str("TREND3")), P(TlvTag.SerialNumber, Str(SerialNumber)), P(TlvTag.DistributionName, Str("CPAP")),
                P(TlvTag.DistributionVersion, Str("1.0")), P(TlvTag.FirmwareVersion, Int(210)), P(TlvTag.ParameterVersion, Int(2002)), P(TlvTag.ParameterSetupFlags, Int(0)));
            Write(Path.Combine(folder, "PARAM.CFG"),
                C(TlvTag.ParameterSet, P(TlvTag.SetName, Int((int)ValuesSetName.TherapySet_1)), P(TlvTag.InspirationPressure, Int(1200))));
            Write(Path.Combine(folder, "COUNT.CFG"), P(TlvTag.CounterOperation, Int(1234)));

            Write(Path.Combine(folder, "EVENT", "EVENT001.LOG"),
                Header(TlvTag.FileHeaderEventLog),
                C(TlvTag.EventLogEntry, P(TlvTag.Event, Int((int)ValuesEvent.SuperVac)), P(TlvTag.UnixTimeStamp, Time(TherapyStart.AddHours(1)))));

            // The same ident object is put into both RecordStart and RecordEnd, so start and end
            // carry one therapy time stamp.
            var ident = P(TlvTag.TherapieIdentTimestamp, Time(TherapyStart));
            Write(Path.Combine(folder, "CONTI", "CONTI001.LOG"),
                Header(TlvTag.FileHeaderContiLog),
                C(TlvTag.RecordStart, P(TlvTag.UnixTimeStamp, Time(TherapyStart)), P(TlvTag.MilliSeconds, Int(0)),
                    P(TlvTag.RecordingIntervallTime, Int(1000)), P(TlvTag.SyncIntervall, Int(60000)), ident),
                Sample((short)(50 + offset), -5), Sample((short)(60 + offset), 0), Sample((short)(70 + offset), 5),
                C(TlvTag.RecordEnd, P(TlvTag.UnixTimeStamp, Time(TherapyStart.AddSeconds(3))), ident));

            Write(Path.Combine(folder, "STAT", "STAT001.LOG"),
                Header(TlvTag.FileHeaderHistogramLog),
                C(TlvTag.HistogramAMV, P(TlvTag.StartValue, Int(offset)), P(TlvTag.StepValue, Int(100)),
                    P(TlvTag.DatenArrayLong, new[] { 10, 80, 10 }.SelectMany(BitConverter.GetBytes).ToArray())));

            // 600 s is the 10 minutes of leakage on the selected night.
            WriteComplianceFile(Path.Combine(folder, "THERAPY", "TCOMP001.LOG"), TherapyStart, TherapyEnd, 600);
        }

        /// <summary>
        /// The compliance of one therapy: 80 events and the seconds with leakage given.
        /// </summary>
        private static void WriteComplianceFile(string path, DateTime start, DateTime end, int secondsWithLeakage)
        {
            // Only the time stamps and the leakage seconds vary between calls; the event counts
            // always add up to 80, and LeakageSum divided by LeakageSumCount gives 288000000 /
            // 28800 = 10000.
            Write(path,
                C((TlvTag)TlvTags.Header, P(TlvTag.DeviceID, Str("TREND3")), P(TlvTag.SerialNumber, Str(SerialNumber)),
                    P(TlvTag.UnixTimeStamp, Time(end)), P((TlvTag)TlvTags.DeviceGroup, Str("CPAP"))),
                C((TlvTag)TlvTags.Container,
                    C((TlvTag)TlvTags.HeaderData, P(TlvTag.UnixTimeStamp, Time(start))),
                    C((TlvTag)TlvTags.ContainerData, P(TlvTag.UnixTimeStamp, Time(end)),
                        P(TlvTag.HypopnoeCount, Int(40)), P(TlvTag.CentralApnoeCount, Int(10)), P(TlvTag.ObstructiveApnoeCount, Int(20)),
                        P(TlvTag.UnknowApnoeCount, Int(10)), P(TlvTag.SecondWithLeckage, Int(secondsWithLeakage)), P(TlvTag.LeakageSum, BitConverter.GetBytes(288000000L)),
                        P(TlvTag.LeakageSumCount, Int(28800)), P(TlvTag.HumidifierScoreState, Int((int)ValuesQualityLights.QL_Green)),
                        P(TlvTag.HeadingTubeScoreState, Int((int)ValuesQualityLights.QL_Green)))));
        }

        private static ITlvObject Header(TlvTag headerTag)
        {
            return C(headerTag, P(TlvTag.UnixTimeStamp, Time(Day)), P(TlvTag.SerialNumber, Str(SerialNumber)), P(TlvTag.DeviceID, Str("TREND3")));
        }

        /// <summary>CARAT container: i16 pressure, i16 flow, u8 breath, i16 volume, u8 FiO2.</summary>
        private static ITlvObject Sample(short pressure, short flow)
        {
            // Each sample is 8 bytes: 2 for pressure, 2 for flow, then fixed values of 1 for
            // breath, 500 in 2 bytes for volume and 21 for FiO2.
            var value = BitConverter.GetBytes(pressure).Concat(BitConverter.GetBytes(flow)).Concat(new byte[] { 1 })
                .Concat(BitConverter.GetBytes((short)500)).Concat(new byte[] { 21 }).ToArray();
            return P(TlvTag.ContinuesDataContainerCaratFu, value);
        }

        private static void Write(string path, params ITlvObject[] tlvObjects)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The objects are written back to back with nothing around them; missing subfolders
            // such as EVENT or STAT are created first.
            File.WriteAllBytes(path, tlvObjects.SelectMany(o => o.ToByteStream()).ToArray());
        }

        private static TlvPrimitive P(TlvTag tag, byte[] value) => new TlvPrimitive((ushort)tag, value);
        private static TlvComplex C(TlvTag tag, params ITlvObject[] children) => new TlvComplex((ushort)tag, children);
        private static byte[] Int(int value) => TlvDataSerializer.SerializeIntValue(value);
        private static byte[] Str(string value) => TlvDataSerializer.SerializeStringValue(value);
        private static byte[] Time(DateTime value) => TlvDataSerializer.SerializeDateTimeValue(value);

        #endregion
    }
}
