/*
 * Builds a small memory-card folder of device files in a temporary directory, loads it into a
 * session the way the main window does, and drives the print screen to check both the on-screen
 * preview and the PDF that a CUPS-PDF queue writes. Each test first makes sure the queue exists,
 * stores it as the chosen printer and clears the saved content selection. The UI work runs on the
 * fixture's UI thread and hands the click time and the expected texts out through captured locals.
 * The PDF is then found by its write time and read back with pdfinfo and pdftotext. Screen checks
 * count dark pixels, so the test form must lie on top at the screen's origin.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DeviceLogs;
using DomainModel;
using DorneMex.LayoutControls.QuatenoRibbon;
using DorneMex.LayoutControls.QuatenoTab;
using DorneMex.LayoutControls.QuatenoTreeView;
using easySET.LookupTablesXml;
using easySET.Printings;
using easySET.Properties;
using easySET.Views.ContinuousDataViews;
using easySET.Views.DiscontinuousDataViews;
using easySET.Views.StatisticsViews;
using easySET.Views.StartMenuViews.PrintingView;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.TLV;
using Storage;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using TLV;
using Xunit;
using static Tests.easySET.EasySetFixture;

namespace Tests.easySET
{
    /// <summary>
    /// The print screen over a session from a memory-card folder the test writes (one therapy with
    /// three pressure samples, one day's minute-volume histogram): the chosen curves and statistics
    /// show in the preview, and printing puts the pages into a PDF printer queue of this machine's
    /// CUPS (CUPS-PDF writes them to its output folder).
    /// </summary>
    [Collection("easySET program")]
    public sealed class PrintTests : IDisposable
    {
        /// <summary>
        /// Written into the identity file and every log header, and later looked for in the
        /// printout's text.
        /// </summary>
        private const string SerialNumber = "DDA7654321";
        /// <summary>
        /// Header timestamps use its Date (midnight of that day); samples, the record end and
        /// events are placed relative to it.
        /// </summary>
        private static readonly DateTime TherapyStart = new DateTime(2020, 3, 10, 22, 0, 0);
        /// <summary>
        /// Flags for finding the view's non-public click handler by reflection.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private readonly string _folder;

        public PrintTests()
        {
            // xUnit makes a new instance for each test, so each test gets its own folder with a
            // fresh GUID, which Dispose deletes again.
            _folder = Path.Combine(Path.GetTempPath(), "easySET-print-" + Guid.NewGuid().ToString("N"));
            // The identity record carries the serial number and device id that also appear in
            // every log header.
            Write(Path.Combine(_folder, "DEVICE._ID"),
                P(TlvTag.DeviceID, Str("TREND3")), P(TlvTag.SerialNumber, Str(SerialNumber)), P(TlvTag.DistributionName, Str("CPAP")),
                P(TlvTag.DistributionVersion, Str("1.0")), P(TlvTag.FirmwareVersion, Int(210)), P(TlvTag.ParameterVersion, Int(2002)), P(TlvTag.ParameterSetupFlags, Int(0)));
            // One parameter set whose inspiration pressure of 1400 is expected to show as a value
            // starting with "14".
            Write(Path.Combine(_folder, "PARAM.CFG"),
                C(TlvTag.ParameterSet, P(TlvTag.SetName, Int((int)ValuesSetName.TherapySet_1)), P(TlvTag.InspirationPressure, Int(1400))));
            // The same ident element goes into both the record start and the record end of the
            // therapy.
            var ident = P(TlvTag.TherapieIdentTimestamp, Time(TherapyStart));
            // A record at 1000 ms intervals holding three samples (pressure 50, 60, 70), so the
            // record end lies 3 seconds after the start.
            Write(Path.Combine(_folder, "CONTI", "CONTI001.LOG"),
                C(TlvTag.FileHeaderContiLog, P(TlvTag.UnixTimeStamp, Time(TherapyStart.Date)), P(TlvTag.SerialNumber, Str(SerialNumber)), P(TlvTag.DeviceID, Str("TREND3"))),
                C(TlvTag.RecordStart, P(TlvTag.UnixTimeStamp, Time(TherapyStart)), P(TlvTag.MilliSeconds, Int(0)),
                    P(TlvTag.RecordingIntervallTime, Int(1000)), P(TlvTag.SyncIntervall, Int(60000)), ident),
                Sample(50), Sample(60), Sample(70),
                C(TlvTag.RecordEnd, P(TlvTag.UnixTimeStamp, Time(TherapyStart.AddSeconds(3))), ident));
            // The data array is three ints of 4 bytes each (10, 80, 10), i.e. 12 bytes, with bins
            // starting at 0 and 100 apart.
            Write(Path.Combine(_folder, "STAT", "STAT001.LOG"),
                C(TlvTag.FileHeaderHistogramLog, P(TlvTag.UnixTimeStamp, Time(TherapyStart.Date)), P(TlvTag.SerialNumber, Str(SerialNumber)), P(TlvTag.DeviceID, Str("TREND3"))),
                C(TlvTag.HistogramAMV, P(TlvTag.StartValue, Int(0)), P(TlvTag.StepValue, Int(100)),
                    P(TlvTag.DatenArrayLong, new[] { 10, 80, 10 }.SelectMany(BitConverter.GetBytes).ToArray())));
            // Events of three groups: technical alarm, therapy alarm, humidifier.
            Write(Path.Combine(_folder, "EVENT", "EVENT001.LOG"),
                new ITlvObject[] { C(TlvTag.FileHeaderEventLog, P(TlvTag.UnixTimeStamp, Time(TherapyStart.Date)), P(TlvTag.SerialNumber, Str(SerialNumber)), P(TlvTag.DeviceID, Str("TREND3"))) }
                    .Concat(new[] { ValuesEvent.SuperVac, ValuesEvent.LowBattery, ValuesEvent.Failure }.Select((name, i) =>
                        C(TlvTag.EventLogEntry, P(TlvTag.Event, Int((int)name)), P(TlvTag.UnixTimeStamp, Time(TherapyStart.AddMinutes(i + 1)))))).ToArray());

            // The program reads its data files from its working directory.
            string programFolder = Path.GetDirectoryName(typeof(Printer).Assembly.Location);
            // Files already in the working directory are left as they are; only missing ones are
            // copied.
            foreach (string file in Directory.GetFiles(programFolder, "*.xxml"))
            {
                string target = Path.Combine(Environment.CurrentDirectory, Path.GetFileName(file));
                if (!File.Exists(target))
                {
                    File.Copy(file, target);
                }
            }
        }

        public void Dispose()
        {
            // Recursive, so the CONTI, STAT and EVENT subfolders go too.
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void PreviewShowsTheChosenCurvesAndStatisticsAndPrintingWritesThePagesToThePrinterQueue()
        {
            // Makes sure the scheduler runs and the queue exists, and returns the folder where
            // CUPS-PDF will put the file.
            string outputFolder = CupsPdfQueue.Start();
            Settings.Default.Printer = CupsPdfQueue.Name;
            // Nothing chosen yet.
            Settings.Default.SelectedPrintContent = new StringCollection();
            // Saved so that a new Settings object, which reads the user settings file, sees the
            // same values later in the test.
            Settings.Default.Save();

            // Set inside the UI-thread lambda and read after it, once the PDF is waited for.
            DateTime printed = DateTime.MinValue;
            int pages = 0;
            List<string> chosenContent = null;
            EasySetFixture.RunOnUiThread(() =>
            {
                // Drops handlers left behind by windows that earlier tests closed, before this
                // test changes settings or the printer.
                ClosedWindows.Detach();
                // The session is built from the temporary folder: identity, device model, patient
                // model and a log interpreter for that model.
                var processor = new TlvDirectoryProcessor(_folder, ConnectionType.UsbStorage);
                IDeviceIdentity identity = processor.GetFileIdentity();
                IDomainModel model = DomainFactory.CreateDeviceModel(identity, true);
                IDomainModel patientModel = BaseSingleton<PatientDataProvider>.Instance.GetDeviceSpecificPatientModel(identity);
                BaseDeviceLog logs = LogFactory.CreateInterpreter(model);

                // On the screen as a whole: the test reads what the screen shows.
                using (var form = new Form { ClientSize = new Size(1200, 900), StartPosition = FormStartPosition.Manual, Location = Point.Empty })
                using (var continuousView = new ContinuousDataView(new HRibbonPage()))
                using (var statisticsView = new StatisticsView(new HRibbonPage()))
                {
                    // Hidden until the start menu's Print button shows it.
                    var view = new PrintingMainView { Dock = DockStyle.Fill, Visible = false };
                    form.Controls.Add(view);
                    form.Show();
                    // The session as MainView and the start menu hand it on.
                    Printer.Instance.DeviceModel = model;
                    Printer.Instance.PatientModell = patientModel;
                    Printer.Instance.DeviceLogs = logs;
                    continuousView.DeviceLogs = logs;
                    statisticsView.DeviceLogs = logs;
                    view.DeviceModel = model;
                    view.PatientModel = patientModel;
                    view.DeviceLogs = logs;
                    // The file's logs are read in a task, as MainView reads them.
                    processor.ReadDeviceLogsInTask(logs);
                    var selection = Field<PrintContentSelection>(view, "_printContentSelection");
                    var curveNodes = Field<List<HTreeNode>>(selection, "_detailCurveNodes");
                    var statisticNodes = Field<List<HTreeNode>>(selection, "_percentileNodes");
                    // At most 100 pumps of 100 ms, about 10 seconds, stopping as soon as both the
                    // curve and the statistic lists have nodes.
                    for (int i = 0; i < 100 && (curveNodes.Count == 0 || statisticNodes.Count == 0); i++)
                    {
                        EasySetFixture.Pump(100);
                    }
                    // Shown only after the trees are filled, as the start menu's Print button
                    // would show it.
                    view.Visible = true;
                    // The user opens the content selection's tab.
                    Field<QuatenoTab>(view, "_printingTab").SelectTab(TranslationEntryId.tabContentSelection.ToString());
                    EasySetFixture.Pump(300);
                    // The print button in the strap leaves the tab buttons free.
                    var printButton = Field<Control>(view, "_btnPrint");
                    // Screen rectangles are compared so the check holds whatever the controls'
                    // parent containers are.
                    Rectangle printButtonArea = printButton.RectangleToScreen(printButton.ClientRectangle);
                    Assert.All(new[] { Field<Control>(view, "_tabButtonPrinter"), Field<Control>(view, "_tabButtonSelection") },
                        tabButton => Assert.False(printButtonArea.IntersectsWith(tabButton.RectangleToScreen(tabButton.ClientRectangle))));

                    var overview = Field<PrintOverview>(view, "_printOverview");
                    var page = Field<OverviewPage>(overview, "_overviewPage");
                    // Baseline ink of the preview page before anything is ticked, compared after
                    // ticking.
                    int inkWithoutContent = Ink(page);

                    // The entries of the curve and statistic trees are drawn on the screen.
                    Assert.True(ScreenInk(Field<HCheckedTree>(selection, "_hCheckedTreeTherapy")) > 0);
                    Assert.True(ScreenInk(Field<HCheckedTree>(selection, "_hCheckedTreeStatistics")) > 0);
                    // The user opens their folders.
                    var trees = new[] { Field<HCheckedTree>(selection, "_hCheckedTreeTherapy"), Field<HCheckedTree>(selection, "_hCheckedTreeStatistics") };
                    foreach (HTreeNode folder in trees.SelectMany(tree => tree.Nodes).Where(node => node.IsFolder))
                    {
                        folder.Checked = true;
                    }
                    EasySetFixture.Pump(300);
                    // Ink of the opened trees, the baseline against which ticked boxes must add
                    // more dark pixels.
                    int treesInk = trees.Sum(ScreenInk);

                    // The user ticks the curves and the statistics in the content selection.
                    Assert.Contains(DataName.Pressure, curveNodes.Select(node => (DataName)node.Value));
                    Assert.Contains(DataName.MinuteVolume, statisticNodes.Select(node => (DataName)node.Value));
                    foreach (HTreeNode node in curveNodes.Concat(statisticNodes))
                    {
                        node.Checked = true;
                    }
                    EasySetFixture.Pump(300);
                    // Their ticked boxes are told from the unticked ones on the screen.
                    Assert.True(trees.Sum(ScreenInk) > treesInk);
                    // The translated names of all ticked nodes, each of which must appear in the
                    // PDF text.
                    chosenContent = curveNodes.Concat(statisticNodes).Select(node => TranslationMapping.GetTranslation((DataName)node.Value)).ToList();

                    Assert.True(Ink(page) > inkWithoutContent);
                    // Read after ticking, since the page count depends on the chosen content; it
                    // must also equal the PDF's page count.
                    pages = Printer.Instance.MaxPageNumber;
                    Assert.True(pages >= 2);
                    // The statistics follow the curves: the preview turned to the last page shows another page.
                    var previewArea = Field<Control>(overview, "_overViewScrollPanel");
                    int firstPageOnScreen = ScreenInk(previewArea);
                    // pages minus one clicks on the right arrow: with 3 pages, 2 clicks lead from
                    // page 1 to page 3.
                    for (int i = 1; i < pages; i++)
                    {
                        Invoke(overview, "On_btnArrowRight_MouseClick", overview, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    }
                    EasySetFixture.Pump(300);
                    Assert.NotEqual(firstPageOnScreen, ScreenInk(previewArea));
                    // The choice is kept in the user settings file.
                    Assert.Contains(DataName.Pressure.ToString(), new Settings().SelectedPrintContent.Cast<string>());

                    // Taken just before the click, so WaitForOutput ignores PDFs from earlier
                    // prints.
                    printed = DateTime.Now;
                    view.GetType().GetMethod("On_btnPrint_MouseClick", Private)
                        .Invoke(view, new object[] { view, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                }
                // Run again after the using block has disposed the form and the views, so their
                // handlers leave the publishers.
                ClosedWindows.Detach();
            });

            string pdf = CupsPdfQueue.WaitForOutput(outputFolder, printed);
            // pdfinfo prints a line such as "Pages: 3"; the captured number must equal the
            // preview's page count.
            Assert.Equal(pages.ToString(), Regex.Match(Tool("pdfinfo", "\"" + pdf + "\""), @"Pages:\s+(\d+)").Groups[1].Value);
            // The "-" argument makes pdftotext write the text to standard output, which Tool
            // returns.
            string text = Tool("pdftotext", "\"" + pdf + "\" -");
            // The header and the footer of the page as well as the chosen curves and statistics.
            Assert.Contains(SerialNumber, text);
            Assert.Contains(TranslationProvider.GetTranslation(TranslationEntryId.page_text), text);
            foreach (string content in chosenContent)
            {
                Assert.Contains(content, text);
            }
        }

        [Fact]
        public void PrintoutOfAnOpenedFileHoldsTheFilesOwnValues()
        {
            string outputFolder = CupsPdfQueue.Start();
            Settings.Default.Printer = CupsPdfQueue.Name;
            Settings.Default.SelectedPrintContent = new StringCollection();
            Settings.Default.Save();

            DateTime printed = DateTime.MinValue;
            string shown = null;
            EasySetFixture.RunOnUiThread(() =>
            {
                ClosedWindows.Detach();
                // The session of the opened file as MainView builds it: the file's parameters go
                // into the model of its device.
                var processor = new TlvDirectoryProcessor(_folder, ConnectionType.UsbStorage);
                // Only parameters the device model already has are passed on; other keys from the
                // file are filtered out first.
                IDomainModel model = DomainFactory.CreateDeviceModel(processor.GetFileIdentity(), true);
                var modelParameters = model.GetAllParameters();
                model.SetParameters(processor.GetFileParameters().Where(p => modelParameters.ContainsKey(p.Key)).ToDictionary(p => p.Key, p => p.Value), 2u);
                // What the parameter view shows.
                shown = ParameterValueTransformation.GetCustomStringOf(DataName.Set1InspirationPressure, model.GetParameterData(DataName.Set1InspirationPressure), true);
                // The displayed value for the file's 1400 starts with "14", whatever unit text
                // follows.
                Assert.StartsWith("14", shown);

                using (var form = new Form { ClientSize = new Size(1200, 900), StartPosition = FormStartPosition.Manual, Location = Point.Empty })
                {
                    var view = new PrintingMainView { Dock = DockStyle.Fill };
                    form.Controls.Add(view);
                    form.Show();
                    Printer.Instance.DeviceModel = model;
                    Printer.Instance.PatientModell = BaseSingleton<PatientDataProvider>.Instance.GetDeviceSpecificPatientModel(model.DeviceIdentity);
                    view.DeviceModel = model;
                    EasySetFixture.Pump(300);

                    // The user ticks the settings in the content selection.
                    foreach (HTreeNode node in Field<List<HTreeNode>>(Field<PrintContentSelection>(view, "_printContentSelection"), "_parameterTreeNodes"))
                    {
                        node.Checked = true;
                    }
                    EasySetFixture.Pump(300);
                    // The printer's private text for the same parameter must be exactly the string
                    // the parameter view shows.
                    Assert.Equal(shown, Invoke(Printer.Instance, "GetParaValuePrintText", DataName.Set1InspirationPressure, ParameterStyle.Default));

                    printed = DateTime.Now;
                    view.GetType().GetMethod("On_btnPrint_MouseClick", Private)
                        .Invoke(view, new object[] { view, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                }
                ClosedWindows.Detach();
            });

            // The PDF must hold the parameter's translated name and the same value text as the
            // screen.
            string text = Tool("pdftotext", "\"" + CupsPdfQueue.WaitForOutput(outputFolder, printed) + "\" -");
            Assert.Contains(TranslationMapping.GetTranslation(DataName.Set1InspirationPressure), text);
            Assert.Contains(shown, text);
        }

        [Fact]
        public void PrintoutOfTheEventPeriodHoldsItsEventsUnderTheSymbolLegend()
        {
            string outputFolder = CupsPdfQueue.Start();
            Settings.Default.Printer = CupsPdfQueue.Name;
            Settings.Default.SelectedPrintContent = new StringCollection();
            Settings.Default.Save();

            DateTime printed = DateTime.MinValue;
            string[] events = null;
            EasySetFixture.RunOnUiThread(() =>
            {
                ClosedWindows.Detach();
                var processor = new TlvDirectoryProcessor(_folder, ConnectionType.UsbStorage);
                IDomainModel model = DomainFactory.CreateDeviceModel(processor.GetFileIdentity(), true);
                BaseDeviceLog logs = LogFactory.CreateInterpreter(model);
                processor.ReadDeviceLogs(logs);

                using (var form = new Form { ClientSize = new Size(1200, 900), StartPosition = FormStartPosition.Manual, Location = Point.Empty })
                using (var eventView = new DiscontinuousDataView { Discontinuous = logs.Discontinuous })
                {
                    // The event page lists the entries of the device's groups.
                    eventView.FiltersChanged(logs.Discontinuous.ActiveEventGroups);
                    // One entry for each of the three events written into the folder's event log.
                    events = eventView.LogEntries.Select(entry => TranslationMapping.GetTranslation(entry.Name)).ToArray();
                    Assert.Equal(3, events.Length);

                    var view = new PrintingMainView { Dock = DockStyle.Fill };
                    form.Controls.Add(view);
                    form.Show();
                    Printer.Instance.DeviceModel = model;
                    Printer.Instance.PatientModell = BaseSingleton<PatientDataProvider>.Instance.GetDeviceSpecificPatientModel(model.DeviceIdentity);
                    view.DeviceModel = model;
                    EasySetFixture.Pump(300);

                    // The user ticks the events of the chosen period in the content selection.
                    Field<HTreeNode>(Field<PrintContentSelection>(view, "_printContentSelection"), "_nodeTimeRange").Checked = true;
                    EasySetFixture.Pump(300);

                    printed = DateTime.Now;
                    view.GetType().GetMethod("On_btnPrint_MouseClick", Private)
                        .Invoke(view, new object[] { view, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                }
                ClosedWindows.Detach();
            });

            string text = Tool("pdftotext", "\"" + CupsPdfQueue.WaitForOutput(outputFolder, printed) + "\" -");
            // The symbol legend's heading must appear together with the name of every listed
            // event.
            Assert.Contains(TranslationProvider.GetTranslation(TranslationEntryId.Symbole), text);
            Assert.All(events, name => Assert.Contains(name, text));
        }

        [Fact]
        public void PrintoutOfTheEventsAroundTheSelectedOneHoldsJustThoseOnBothSheets()
        {
            // 120 events a minute apart from 08:01; the one of 09:40 is selected, 80 around it are
            // chosen: 08:40 to 10:00, which take two sheets.
            DateTime first = TherapyStart.Date.AddHours(8);
            // Cycled by minute % 3: minute 1 gives LowBattery, minute 2 Failure, minute 3
            // SuperVac.
            var names = new[] { ValuesEvent.SuperVac, ValuesEvent.LowBattery, ValuesEvent.Failure };
            // Replaces the three-event log that the constructor wrote with 120 entries.
            Write(Path.Combine(_folder, "EVENT", "EVENT001.LOG"),
                new ITlvObject[] { C(TlvTag.FileHeaderEventLog, P(TlvTag.UnixTimeStamp, Time(TherapyStart.Date)), P(TlvTag.SerialNumber, Str(SerialNumber)), P(TlvTag.DeviceID, Str("TREND3"))) }
                    .Concat(Enumerable.Range(1, 120).Select(minute =>
                        C(TlvTag.EventLogEntry, P(TlvTag.Event, Int((int)names[minute % 3])), P(TlvTag.UnixTimeStamp, Time(first.AddMinutes(minute)))))).ToArray());

            string outputFolder = CupsPdfQueue.Start();
            Settings.Default.Printer = CupsPdfQueue.Name;
            Settings.Default.SelectedPrintContent = new StringCollection();
            // The number of events printed around the selected one; saved with the other settings
            // before the UI work.
            Settings.Default.EventCountBeforeAfter = 80;
            Settings.Default.Save();

            DateTime printed = DateTime.MinValue;
            EasySetFixture.RunOnUiThread(() =>
            {
                ClosedWindows.Detach();
                var processor = new TlvDirectoryProcessor(_folder, ConnectionType.UsbStorage);
                IDomainModel model = DomainFactory.CreateDeviceModel(processor.GetFileIdentity(), true);
                BaseDeviceLog logs = LogFactory.CreateInterpreter(model);
                processor.ReadDeviceLogs(logs);

                using (var form = new Form { ClientSize = new Size(1200, 900), StartPosition = FormStartPosition.Manual, Location = Point.Empty })
                using (var eventView = new DiscontinuousDataView { Discontinuous = logs.Discontinuous })
                {
                    eventView.FiltersChanged(logs.Discontinuous.ActiveEventGroups);
                    // All 120 entries are listed, so the selection below can find minute 100.
                    Assert.Equal(120, eventView.LogEntries.Count());
                    // Selecting through the view's private handler, with the entry at first + 100
                    // minutes, i.e. 09:40.
                    EasySetFixture.Invoke(eventView, "On_logEntry_Selected", eventView,
                        new SelectedLogEntryEventArgs(eventView.LogEntries.Single(entry => entry.TimeStamp == first.AddMinutes(100))));
                    EasySetFixture.Pump(300);

                    var view = new PrintingMainView { Dock = DockStyle.Fill };
                    form.Controls.Add(view);
                    form.Show();
                    Printer.Instance.DeviceModel = model;
                    Printer.Instance.PatientModell = BaseSingleton<PatientDataProvider>.Instance.GetDeviceSpecificPatientModel(model.DeviceIdentity);
                    view.DeviceModel = model;
                    EasySetFixture.Pump(300);

                    // The user ticks the events around the selected one in the content selection.
                    Field<HTreeNode>(Field<PrintContentSelection>(view, "_printContentSelection"), "_nodeSelectedEvent").Checked = true;
                    EasySetFixture.Pump(300);

                    printed = DateTime.Now;
                    view.GetType().GetMethod("On_btnPrint_MouseClick", Private)
                        .Invoke(view, new object[] { view, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                }
                ClosedWindows.Detach();
            });

            string pdf = CupsPdfQueue.WaitForOutput(outputFolder, printed);
            // The trailing \s keeps, for example, "Pages: 20" from matching.
            Assert.Matches(@"Pages:\s+2\s", Tool("pdfinfo", "\"" + pdf + "\""));
            // Every time printed after " - " in the text, in the order pdftotext emits them.
            string[] times = Regex.Matches(Tool("pdftotext", "\"" + pdf + "\" -"), @" - (\d\d:\d\d:\d\d)").Cast<Match>().Select(match => match.Groups[1].Value).ToArray();
            // Minutes 40 to 120, 81 times: the selected event plus 80 others, 60 before it and the
            // 20 that follow it up to the last entry at 10:00.
            Assert.Equal(Enumerable.Range(40, 81).Select(minute => first.AddMinutes(minute).ToString("HH:mm:ss")), times);
        }

        /// <summary>
        /// The number of dark pixels of the preview page as it paints itself.
        /// </summary>
        private static int Ink(Control page)
        {
            // Forces a paint so the bitmap shows the page's current content.
            page.Refresh();
            // DrawToBitmap renders the control itself, so windows lying over it do not change the
            // count.
            using (var bitmap = new Bitmap(page.Width, page.Height))
            {
                page.DrawToBitmap(bitmap, new Rectangle(0, 0, page.Width, page.Height));
                return Ink(bitmap);
            }
        }

        /// <summary>
        /// The number of dark pixels that the screen shows of the control.
        /// </summary>
        private static int ScreenInk(Control control)
        {
            Rectangle area = control.RectangleToScreen(control.ClientRectangle);
            using (var bitmap = new Bitmap(area.Width, area.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Copies real screen pixels, so the control must be on top and visible;
                    // anything covering it is counted instead.
                    graphics.CopyFromScreen(area.Location, Point.Empty, area.Size);
                }
                return Ink(bitmap);
            }
        }

        private static int Ink(Bitmap bitmap)
        {
            int ink = 0;
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    // GetBrightness runs from 0 (black) to 1 (white); pixels below the midpoint
                    // count as ink.
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                    {
                        ink++;
                    }
                }
            }
            return ink;
        }

        private static string Tool(string fileName, string arguments)
        {
            // Redirecting standard output requires UseShellExecute to be false.
            var start = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                // Reading all output before WaitForExit keeps the child from blocking on a full
                // pipe.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// A CUPS-PDF printer queue on this machine's CUPS (Debian packages cups, cups-bsd,
        /// printer-driver-cups-pdf). The scheduler is started as root when it does not run.
        /// </summary>
        private static class CupsPdfQueue
        {
            /// <summary>
            /// Used as the queue's name in lpadmin and lpstat and as the program's printer setting.
            /// </summary>
            public const string Name = "easySET-PDF";

            public static string Start()
            {
                // "lpstat -r" reports whether the scheduler is running.
                if (!Tool("lpstat", "-r").Contains("is running"))
                {
                    // cupsd goes into the background at once.
                    using (Process cupsd = Process.Start(new ProcessStartInfo("/usr/sbin/cupsd") { UseShellExecute = false }))
                    {
                        // cupsd detaches from the terminal, so this wait ends when the foreground
                        // process quits, not when the scheduler stops.
                        cupsd.WaitForExit();
                    }
                    // Up to 50 checks 200 ms apart, about 10 seconds, for the scheduler to answer.
                    for (int i = 0; i < 50 && !Tool("lpstat", "-r").Contains("is running"); i++)
                    {
                        Thread.Sleep(200);
                    }
                }
                if (!Tool("lpstat", "-v " + Name).Contains(Name))
                {
                    // -E enables the queue and lets it accept jobs, -v sets the cups-pdf device
                    // and -P the CUPS-PDF PPD file.
                    Tool("lpadmin", "-p " + Name + " -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd");
                }
                // Fails the test at once if the queue still does not exist.
                Assert.Contains(Name, Tool("lpstat", "-v " + Name));

                // CUPS-PDF's output folder for the user who prints (cups-pdf.conf, "Out").
                string folder = "/var/spool/cups-pdf/${USER}";
                // Multiline mode lets ^ and $ match each line, so the "Out" line is found anywhere
                // in the file; without it the default folder stays.
                Match setting = Regex.Match(File.ReadAllText("/etc/cups/cups-pdf.conf"), @"^Out\s+(.+)$", RegexOptions.Multiline);
                if (setting.Success)
                {
                    folder = setting.Groups[1].Value.Trim();
                }
                // Expands the two placeholders CUPS-PDF allows in that path for the user running
                // the tests.
                return folder.Replace("${HOME}", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile))
                             .Replace("${USER}", Environment.UserName);
            }

            public static string WaitForOutput(string folder, DateTime since)
            {
                // 150 tries 200 ms apart, about 30 seconds, before giving up.
                for (int i = 0; i < 150; i++)
                {
                    if (Directory.Exists(folder))
                    {
                        // Newest PDF first; a file written from one second before the click
                        // onwards still counts.
                        string pdf = new DirectoryInfo(folder).GetFiles("*.pdf")
                            .Where(file => file.LastWriteTime >= since.AddSeconds(-1))
                            .OrderByDescending(file => file.LastWriteTime)
                            .Select(file => file.FullName).FirstOrDefault();
                        // CUPS-PDF writes the file, then closes it: its size stays once done.
                        if (pdf != null && Tool("pdfinfo", "\"" + pdf + "\"").Contains("Pages:"))
                        {
                            return pdf;
                        }
                    }
                    Thread.Sleep(200);
                }
                // Names the queue and folder so a failed run shows where the PDF was looked for.
                throw new TimeoutException("No PDF from the printer queue " + Name + " in " + folder);
            }
        }

        #region card folder

        /// <summary>
        /// Creates the subfolder if needed and writes the objects' byte streams one after another,
        /// replacing any existing file.
        /// </summary>
        private static void Write(string path, params ITlvObject[] tlvObjects)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, tlvObjects.SelectMany(o => o.ToByteStream()).ToArray());
        }

        /// <summary>
        /// The tag enum is cast to the ushort that the TLV classes take.
        /// </summary>
        private static TlvPrimitive P(TlvTag tag, byte[] value) => new TlvPrimitive((ushort)tag, value);
        private static TlvComplex C(TlvTag tag, params ITlvObject[] children) => new TlvComplex((ushort)tag, children);
        /// <summary>
        /// Value encodings come from the program's own TLV serializer, so the files match what it
        /// reads.
        /// </summary>
        private static byte[] Int(int value) => TlvDataSerializer.SerializeIntValue(value);
        private static byte[] Str(string value) => TlvDataSerializer.SerializeStringValue(value);
        private static byte[] Time(DateTime value) => TlvDataSerializer.SerializeDateTimeValue(value);

        /// <summary>CARAT container: i16 pressure, i16 flow, u8 breath, i16 volume, u8 FiO2.</summary>
        private static ITlvObject Sample(short pressure)
        {
            // On a little-endian machine Sample(50) gives the 8 bytes 50, 0 (pressure), 0, 0
            // (flow), 1 (breath), 244, 1 (volume 500), 21 (FiO2).
            var value = BitConverter.GetBytes(pressure).Concat(BitConverter.GetBytes((short)0)).Concat(new byte[] { 1 })
                .Concat(BitConverter.GetBytes((short)500)).Concat(new byte[] { 21 }).ToArray();
            return P(TlvTag.ContinuesDataContainerCaratFu, value);
        }

        #endregion
    }
}
