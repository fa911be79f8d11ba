using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DeviceLogs;
using DeviceLogs.Compliance;
using ExchangeData;
using ExchangeData.Enums;
using ExchangeData.Logs;
using Tests.Storage;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// J14 and J15 from logs read from the device stand-in, which serves the card folder that
    /// CardFolderTests writes: the interpreters that MainView makes for the loaded model get the
    /// event entries, the compliance and the statistic.
    /// </summary>
    public class DeviceLogTests
    {
        private static bool WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>Loads the device and starts the log read on it as MainView does for a new session.</summary>
        private static BaseDeviceLog Synchronize(params LogType[] logTypes)
        {
            var identity = RunningStandIn.SearchOnNetwork();
            var model = RunningStandIn.Load(identity);
            Assert.NotNull(model);
            var deviceLogs = LogFactory.CreateInterpreter(model);
            deviceLogs.CommunicationInterface = identity.Communication;
            deviceLogs.SynchronizeLogsWithDevice(new List<LogType>(logTypes));
            return deviceLogs;
        }

        [Fact]
        public void EventsAndComplianceOfTheNetworkDeviceAreReadAsMainViewReadsThem()
        {
            var folder = Path.Combine(Path.GetTempPath(), "easySET-online-card-" + Guid.NewGuid().ToString("N"));
            CardFolderTests.WriteCardFolder(folder);
            try
            {
                using (new RunningStandIn(logFolder: folder))
                {
                    // A network device of the Trend3 group: MainView reads compliance and events.
                    var deviceLogs = Synchronize(LogType.compliance, LogType.discontinuous);

                    var days = new DateTimeRoi(CardFolderTests.Day, CardFolderTests.Day.AddDays(2));
                    Assert.True(WaitFor(() => deviceLogs.Discontinuous
                        .GetDiscontinuousLogEntries(deviceLogs.Discontinuous.ActiveEventGroups, new HashSet<DataName>(), days)
                        .SelectMany(entries => entries.Value).Any()));
                    var events = deviceLogs.Discontinuous
                        .GetDiscontinuousLogEntries(deviceLogs.Discontinuous.ActiveEventGroups, new HashSet<DataName>(), days)
                        .SelectMany(entries => entries.Value).Select(entry => entry.Name).ToArray();
                    Assert.Equal(new[] { DataName.SuperVac }, events);

                    Assert.True(WaitFor(() => deviceLogs.Compliance.GetComplianceData(CardFolderTests.Day, 1)[ComplianceId.ScoreTherapyTime] == "08:00 h"));
                    Assert.Equal(10.0.ToString("F1", CultureInfo.CurrentCulture), deviceLogs.Compliance.GetComplianceData(CardFolderTests.Day, 1)[ComplianceId.ReportAHI]);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void EventsOfAFileThatFirstArrivesWithACrcErrorAreReadOnItsRepeat()
        {
            var folder = Path.Combine(Path.GetTempPath(), "easySET-online-card-" + Guid.NewGuid().ToString("N"));
            CardFolderTests.WriteCardFolder(folder);
            try
            {
                // The first file of the read, the only event file, comes with a wrong CRC; the read asks for it again.
                using (new RunningStandIn(logFolder: folder, identity: device => device.CrcErrors = 1))
                {
                    var deviceLogs = Synchronize(LogType.discontinuous);

                    var days = new DateTimeRoi(CardFolderTests.Day, CardFolderTests.Day.AddDays(2));
                    Assert.True(WaitFor(() => deviceLogs.Discontinuous
                        .GetDiscontinuousLogEntries(deviceLogs.Discontinuous.ActiveEventGroups, new HashSet<DataName>(), days)
                        .SelectMany(entries => entries.Value).Any()));
                    var events = deviceLogs.Discontinuous
                        .GetDiscontinuousLogEntries(deviceLogs.Discontinuous.ActiveEventGroups, new HashSet<DataName>(), days)
                        .SelectMany(entries => entries.Value).Select(entry => entry.Name).ToArray();
                    Assert.Equal(new[] { DataName.SuperVac }, events);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void StatisticIsReadFromTheDeviceAndContinuousLogsAreNot()
        {
            var folder = Path.Combine(Path.GetTempPath(), "easySET-online-card-" + Guid.NewGuid().ToString("N"));
            CardFolderTests.WriteCardFolder(folder);
            try
            {
                using (new RunningStandIn(logFolder: folder))
                {
                    var deviceLogs = Synchronize(LogType.statistic, LogType.continuous);

                    // 10 % of the minute volumes lie in [0, 100), 80 % in [100, 200), 10 % in [200, 300).
                    Assert.True(WaitFor(() => deviceLogs.Statistic.GetAllDates().Contains(CardFolderTests.Day)));
                    Assert.Equal(150, deviceLogs.Statistic.GetBoxPlot(CardFolderTests.Day, DataName.MinuteVolume).Median, 6);

                    // The log read task has no file source for continuous logs: curves come from cards and files only.
                    Assert.Empty(deviceLogs.Continuous.GetLogs());
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
