/*
 * End-to-end tests that write a memory-card folder under a fresh temp directory and then drive the
 * running program's MainView the way a user would. The card folder is either walked by the device
 * searcher and loaded, or packed into an archive or parameter file whose path is typed into the
 * start menu's Open dialog. Private fields and event handlers of the views are reached by their
 * names as strings, so renaming one of them breaks these tests only at run time. After each open,
 * WaitForLogs lets the background log interpretation settle before the views' contents are
 * checked. Dispose undoes each test's changes to the user settings and to the working directory.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DomainModel;
using DorneMex.LayoutControls.QuatenoTab;
using DorneMex.LayoutControls.QuatenoTreeView;
using easySET.Properties;
using easySET.Views;
using easySET.Views.Calendar;
using easySET.Views.ContinuousDataViews;
using easySET.Views.DiscontinuousDataViews;
using easySET.Views.ParameterViews;
using easySET.Views.StartMenuViews;
using easySET.Views.StartMenuViews.DevSearchView;
using easySET.Views.StartMenuViews.PrintingView;
using easySET.Views.StatisticsViews;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using Storage;
using Storage.FileData.TlvFileDescriptions;
using TaldaLix.Translation;
using Tests.Storage;
using Xunit;
using static Tests.easySET.EasySetFixture;

namespace Tests.Files
{
    /// <summary>
    /// J7, J8, J13, J14, J15, J17: a memory-card folder and files written by the test, opened the way a
    /// user opens them (a card folder found by the device search and loaded, a file chosen in the start
    /// menu's Open dialog), and what MainView's views are given to show.
    /// The program reads its data files from its working directory: the tests run in the program's folder.
    /// </summary>
    public sealed class FileJobsTests : IDisposable
    {
        /// <summary>
        /// Serial number the tests expect the written card to carry; OpenCardFolder picks the
        /// listed panel by it, and AssertSessionShowsTheCard checks the loaded model against it.
        /// </summary>
        private const string SerialNumber = "DDA1234567";

        /// <summary>
        /// Working directory from before the test, put back in Dispose so other test classes are
        /// not affected.
        /// </summary>
        private readonly string _oldDirectory;
        /// <summary>
        /// Unique temp folder that holds the card and every file a test writes; Dispose deletes it
        /// with all its content.
        /// </summary>
        private readonly string _root;
        /// <summary>
        /// Card folder inside _root; TwoArchives writes a second card beside it with an -other
        /// suffix, and archives are saved next to these folders as .ash files.
        /// </summary>
        private readonly string _card;

        public FileJobsTests()
        {
            _oldDirectory = Environment.CurrentDirectory;
            // Set before the card is written and before any test starts the program, because the
            // program resolves its data files against this directory.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(FileJobsTests).Assembly.Location);
            // The GUID in N format (32 hex digits, no hyphens) keeps concurrent or leftover runs
            // from sharing a folder.
            _root = Path.Combine(Path.GetTempPath(), "easySET-files-" + Guid.NewGuid().ToString("N"));
            _card = Path.Combine(_root, "CARD");
            CardFolderTests.WriteCardFolder(_card);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldDirectory;
            // Open and print tests store recently used files and a print selection in the user
            // settings; both are cleared and saved so the next test starts with an empty list and
            // no stored selection.
            Settings.Default.RecentlyUsedFiles = null;
            Settings.Default.SelectedPrintContent = null;
            Settings.Default.Save();
            // The recursive delete also removes the -other card and every saved archive, since
            // each of them was written under _root.
            Directory.Delete(_root, true);
        }

        [Fact]
        public void CardFolderOnAChangeableDriveIsListedAndLoadsItsParametersCurvesEventsAndStatistics()
        {
            RunProgram(mainView =>
            {
                OpenCardFolder(mainView);

                // The card was walked as a USB storage folder, but the loaded session reports the
                // memory-card connection type.
                Assert.Equal(ConnectionType.TlvSdCard, SessionModel(mainView).DeviceIdentity.ConnectionType);
                AssertSessionShowsTheCard(mainView);
            });
        }

        [Fact]
        public void ArchiveFileChosenInTheOpenDialogShowsParametersCurvesEventsAndStatistics()
        {
            var archive = Path.Combine(_root, "card.ash");
            // The card folder is packed into one archive before the program starts, so the test
            // reaches the data only through the Open dialog.
            new TlvDirectoryProcessor(_card, ConnectionType.UsbStorage).SaveSdCardDeviceData(archive, false);

            RunProgram(mainView =>
            {
                // The path is typed into the dialog that the Open handler shows; once the dialog
                // is accepted, WaitForLogs lets the logs be read in the background.
                ChooseInDialog(archive, () => ClickStartMenu(mainView, "OnOpenButtonClicked"));
                WaitForLogs(mainView);

                var identity = SessionModel(mainView).DeviceIdentity;
                Assert.Equal(ConnectionType.File, identity.ConnectionType);
                // A file session has the File connection type, and its directory processor marks
                // it as an archive rather than a single saved file.
                Assert.Equal(EnumFileSourceType.TlvArchive, identity.DirectoryProcessor.FileType);
                AssertSessionShowsTheCard(mainView);
                // Opening a file adds its path to the recently used files in the user settings,
                // which Dispose clears again.
                Assert.Contains(archive, Settings.Default.RecentlyUsedFiles.Cast<string>());
            });
        }

        [Fact]
        public void PrintViewOfAStoredSelectionShowsEveryEntryOfItsOpenFolders()
        {
            var archive = Path.Combine(_root, "card.ash");
            new TlvDirectoryProcessor(_card, ConnectionType.UsbStorage).SaveSdCardDeviceData(archive, false);
            // Kept from an earlier run: the curve and percentile folders open, their entries and the compliance ticked.
            Settings.Default.SelectedPrintContent = new StringCollection();
            Settings.Default.SelectedPrintContent.AddRange(new[] { "DetailCurves", "Pressure", "PatientFlow", "PatientVolume", "OxygenPercentageInPercent", "Percentile", "MinuteVolume", "Compliance" });
            // Saved to the settings store before RunProgram, so the stored selection already
            // exists when the print view is opened.
            Settings.Default.Save();

            RunProgram(mainView =>
            {
                ChooseInDialog(archive, () => ClickStartMenu(mainView, "OnOpenButtonClicked"));
                WaitForLogs(mainView);
                ClickStartMenu(mainView, "OnPrintButtonClicked");
                var view = Field<PrintingMainView>(Field<StartMenu>(mainView, "_startMenuView"), "_curPrintingView");
                // The content selection tab is picked by the name of its translation key; Pump
                // lets the tab lay out before any positions are measured.
                Field<QuatenoTab>(view, "_printingTab").SelectTab(TranslationEntryId.tabContentSelection.ToString());
                Pump(300);

                // Each entry of the curve and statistic trees lies wholly in what the panels around it show.
                var selection = Field<PrintContentSelection>(view, "_printContentSelection");
                // Curve and statistic nodes are checked together as one list.
                var entries = Field<List<HTreeNode>>(selection, "_therapyTreeNodes").Concat(Field<List<HTreeNode>>(selection, "_statisticTreeNodes")).ToList();
                Assert.Equal(8, entries.Count(node => node.Checked));
                foreach (var node in entries)
                {
                    // Starts as the node's full rectangle in screen coordinates; Rectangle is a
                    // value type, so Intersect below changes only this local copy.
                    var shown = node.RectangleToScreen(node.ClientRectangle);
                    // Walks up through every ancestor; after the loop, shown is the part of the
                    // node that no ancestor's client area clips.
                    for (var parent = node.Parent; parent != null; parent = parent.Parent)
                    {
                        shown.Intersect(parent.RectangleToScreen(parent.ClientRectangle));
                    }
                    // Example: a node spanning screen y 400 to 420 inside a panel that shows y 0
                    // to 410 is cut to 400 to 410; that differs from the node's own rectangle and
                    // fails the test.
                    Assert.Equal(node.RectangleToScreen(node.ClientRectangle), shown);
                }
            });
        }

        [Fact]
        public void FileOpenedTwiceIsListedOnceInTheRecentlyUsedFiles()
        {
            var archive = Path.Combine(_root, "card.ash");
            new TlvDirectoryProcessor(_card, ConnectionType.UsbStorage).SaveSdCardDeviceData(archive, false);

            RunProgram(mainView =>
            {
                // The device searcher is one shared instance, so ForgetClosedWindows is called on
                // it before the start menu is used again in this program run.
                ForgetClosedWindows(DirectoryDeviceSearcher.GetInstance());
                // The same archive path is opened twice, and after each open the start menu is
                // brought back for the next open and for the final check.
                for (int i = 0; i < 2; i++)
                {
                    ChooseInDialog(archive, () => ClickStartMenu(mainView, "OnOpenButtonClicked"));
                    WaitForLogs(mainView);
                    // The ribbon's start button shows the start menu again, and its device search goes on.
                    Invoke(Field<object>(mainView, "_ribbon"), "OnStartButtonCklicked", null, null);
                    Pump(500);
                }

                var searchView = Field<DeviceSearchingView>(Field<StartMenu>(mainView, "_startMenuView"), "_curDevSearchView");
                // Single with a predicate requires exactly one recently used panel whose source is
                // the archive path; a second entry for the same path fails it.
                Assert.Single(Field<Panel>(searchView, "_recentlyUsedDevices").Controls.OfType<FoundDevicePanel>(),
                    panel => panel.DeviceIdentity.Source == archive);
            });
        }

        [Fact]
        public void ParameterFileShowsParametersAndStatisticsOnly()
        {
            var file = Path.Combine(_root, "parameters.esh");
            // A saved file holding only the device identity and the parameter set, copied from the
            // card's DEVICE._ID and PARAM.CFG, so the session has parameters but no logs.
            FileSaving.SaveTlvFileData(file, new List<BaseTlvFileData>
            {
                new TlvDeviceIdFileData(File.ReadAllBytes(Path.Combine(_card, "DEVICE._ID"))),
                new TlvParameterFileData(File.ReadAllBytes(Path.Combine(_card, "PARAM.CFG")))
            }, 0, false);

            RunProgram(mainView =>
            {
                ChooseInDialog(file, () => ClickStartMenu(mainView, "OnOpenButtonClicked"));
                WaitForLogs(mainView);

                // A single saved file, unlike the archive, is reported as TlvFile.
                Assert.Equal(EnumFileSourceType.TlvFile, SessionModel(mainView).DeviceIdentity.DirectoryProcessor.FileType);
                Assert.Equal(1200, ((ExtendedIntDataParameter)SessionModel(mainView).GetParameterData(DataName.Set1InspirationPressure)).CurrentUserValue);
                Assert.NotNull(Field<BaseParameterView>(mainView, "_parameterView"));
                // With no curve logs the continuous page's button is hidden, while the statistic
                // page's button stays visible.
                Assert.False(Page(mainView, "_continuousRibbonPage").Button.Visible);
                Assert.True(Page(mainView, "_statisticRibbonPage").Button.Visible);
            });
        }

        [Fact]
        public void FileThatIsNoDeviceFileIsRefusedWithTheProgramsMessage()
        {
            var letter = Path.Combine(_root, "letter.esh");
            // Plain text saved under a device-file extension.
            File.WriteAllText(letter, "Dear Sir or Madam");
            // A saved file of a device the program does not know: the card's identity with another device name.
            var unknown = Path.Combine(_root, "toaster.esh");
            var identity = File.ReadAllBytes(Path.Combine(_card, "DEVICE._ID"));
            var name = System.Text.Encoding.ASCII.GetBytes("TREND3");
            // Searches the identity bytes for the ASCII device name; First throws if the name is
            // absent, so the test fails here instead of saving an unchanged identity.
            int at = Enumerable.Range(0, identity.Length - name.Length).First(i => identity.Skip(i).Take(name.Length).SequenceEqual(name));
            // The replacement has the same length as the name, so no other byte of the identity
            // moves.
            System.Text.Encoding.ASCII.GetBytes("TOASTR").CopyTo(identity, at);
            FileSaving.SaveTlvFileData(unknown, new List<BaseTlvFileData> { new TlvDeviceIdFileData(identity) }, 0, false);

            RunProgram(mainView =>
            {
                // Not a saved device file: nothing is opened.
                ChooseInDialog(letter, () => ClickStartMenu(mainView, "OnOpenButtonClicked"));
                // The letter is refused without an exception reaching the test, and no session
                // model is set.
                Assert.Null(SessionModel(mainView));

                // The handler is called by reflection, so the program's exception arrives wrapped
                // in TargetInvocationException, and its inner exception carries the program's
                // message.
                var error = Assert.Throws<TargetInvocationException>(() =>
                    ChooseInDialog(unknown, () => ClickStartMenu(mainView, "OnOpenButtonClicked")));
                Assert.IsType<ApplicationException>(error.InnerException);
                // The check compares against the translated cancel text, so it holds in any
                // program language.
                Assert.StartsWith(TranslationProvider.GetTranslation(TranslationEntryId.EasySetMessageCancel), error.InnerException.Message);
                Assert.Null(SessionModel(mainView));
            });
        }

        [Fact]
        public void ContinuousViewDrawsTheCurvesOfTheChosenDayWithRegionOfInterestAndAutoFit()
        {
            RunProgram(mainView =>
            {
                OpenCardFolder(mainView);
                var view = Field<ContinuousDataView>(mainView, "_continuousDataView");
                var calendar = Field<Calendar>(view, "CalendarDayView");

                // The calendar's first day is the day on which the card's logs begin.
                Assert.Equal(CardFolderTests.Day, calendar.FirstCalendarDay.Date);
                // Selecting the day and pumping messages lets the view load that day's curves
                // before they are read.
                calendar.SetSelectedDay(CardFolderTests.Day);
                Pump(200);
                Assert.Equal(CardFolderTests.Day, calendar.SelectedCalendarDay.Date);

                var upper = view.UpperCurveViewList[DataName.Pressure];
                var roi = view.RoiCurveViewList[DataName.Pressure];
                // The pressure samples stored from the therapy start appear in both the upper
                // panel and the region-of-interest panel.
                Assert.Equal(new short[] { 50, 60, 70 }, upper.CurveData[CardFolderTests.TherapyStart]);
                Assert.Equal(1000, upper.Interval);
                Assert.Equal("100", Field<CurveViewYaxis>(upper, "_yAxis").ScaleValues.First().XyAxisText);
                Assert.Equal(new short[] { 50, 60, 70 }, roi.CurveData[CardFolderTests.TherapyStart]);

                // Auto-fit, on the shown page, gives the visible curves of the upper panel one height again.
                ShowPage(mainView, "_continuousRibbonPage");
                Assert.True(view.Visible);
                Assert.True(upper.Visible);
                // One curve is made 100 pixels taller, so auto-fit has uneven heights to correct.
                upper.Height += 100;
                Invoke(view, "On_RibbonButton_AutoAdjustLeftClicked", view, EventArgs.Empty);
                var heights = view.UpperCurveViewList.Values.Where(curve => curve.Visible).Select(curve => curve.Height).ToList();
                // Allowing a spread below the number of visible curves covers rounding when the
                // panel height is divided; for example, 4 curves of heights 100, 101, 101 and 102
                // have a spread of 2, which is less than 4 and passes.
                Assert.True(heights.Max() - heights.Min() < heights.Count);
            });
        }

        [Fact]
        public void ContinuousViewOfASecondFileFillsItsPanelsWithTheCurves()
        {
            RunProgram(mainView =>
            {
                // Read once before the loop, so the checks after the second open are made on this
                // same view object.
                var view = Field<ContinuousDataView>(mainView, "_continuousDataView");
                foreach (var archive in TwoArchives())
                {
                    OpenFromStartMenu(mainView, archive);
                    ShowPage(mainView, "_continuousRibbonPage");
                    Pump(300);

                    // In each session the curves fill both panels, as in the first.
                    Assert.Equal(Field<Control>(view, "hCurveScrollPanelTop").Height, Field<Control>(view, "pnlAllTopCurves").Height);
                    Assert.Equal(Field<Control>(view, "hCurveScrollPanelBottom").Height, Field<Control>(view, "pnlAllBottomCurves").Height);
                }
                // The second card was written with values 100 higher, so 50, 60, 70 become 150,
                // 160, 170; this shows the view holds the second file and not the first.
                Assert.Equal(new short[] { 150, 160, 170 }, view.UpperCurveViewList[DataName.Pressure].CurveData[CardFolderTests.TherapyStart]);
            });
        }

        [Fact]
        public void EventViewListsTheEntriesOfTheCheckedGroupsOnly()
        {
            RunProgram(mainView =>
            {
                OpenCardFolder(mainView);
                var view = Field<DiscontinuousDataView>(mainView, "_discontinuousDataView");

                // The card holds one event, a SuperVac.
                Assert.Equal(new[] { DataName.SuperVac }, view.LogEntries.Select(entry => entry.Name).ToArray());
                var boxes = Field<List<global::DorneMex.LayoutControls.HCheckBox>>(mainView, "_ribbonEventsCheckBoxes");
                // Every event group box that is checked gets unchecked by setting its property
                // directly.
                foreach (var box in boxes.Where(box => box.Checked))
                {
                    box.Checked = false;
                }
                // The handler is then called once, with a null sender, to apply the new set of
                // groups; afterwards no entry remains.
                Invoke(mainView, "On_RibbonCheckBoxChecked", null, EventArgs.Empty);
                Assert.Empty(view.LogEntries);
            });
        }

        [Fact]
        public void StatisticsViewShowsTheBoxPlotsAndHistogramOfTheLoggedDays()
        {
            RunProgram(mainView =>
            {
                OpenCardFolder(mainView);
                var view = Field<StatisticsView>(mainView, "_statisticView");

                Assert.True(Page(mainView, "_statisticRibbonPage").Button.Visible);
                var boxPlot = view.GetBoxPlot(DataName.MinuteVolume);
                Assert.NotNull(boxPlot);
                // The axis has to span the card's minute volumes: it must start at or below 50 and
                // end at or above 250.
                Assert.True(boxPlot.NiceAxisLabeling.Start <= 50 && boxPlot.NiceAxisLabeling.End >= 250);
            });
        }

        [Fact]
        public void BoxPlotsOfASecondFileShowItsStatistics()
        {
            RunProgram(mainView =>
            {
                var statistics = Field<StatisticsView>(mainView, "_statisticView");
                // The rows panel is read before the loop, so the check after it sees what the
                // second session left in that panel.
                var rows = Field<Panel>(Field<BoxPlotsBorderView>(statistics, "boxPlotsBorderView"), "_rowsPanel");
                foreach (var archive in TwoArchives())
                {
                    OpenFromStartMenu(mainView, archive);
                    ShowPage(mainView, "_statisticRibbonPage");
                }

                // The second file's minute volumes lie between 150 and 350.
                var boxPlot = rows.Controls.OfType<BoxPlotView>().Single();
                // With values 100 higher, the axis has to start at 100 or above and reach at least
                // 350.
                Assert.True(boxPlot.NiceAxisLabeling.Start >= 100 && boxPlot.NiceAxisLabeling.End >= 350);
            });
        }

        [Fact]
        public void CardFolderSavedAsArchiveOpensAgainWithTheSameData()
        {
            var archive = Path.Combine(_root, "saved.ash");
            RunProgram(mainView =>
            {
                OpenCardFolder(mainView);
                // Save As on a card session writes a new archive at the typed path.
                ChooseInDialog(archive, () => ClickStartMenu(mainView, "OnSaveAsButtonClicked"));
                Assert.True(File.Exists(archive));

                // The file's values count as changes not sent to a device: the question is answered with No.
                WhileOpen<MessageView>(message => Invoke(message, "hButtonNo_Click", message, EventArgs.Empty),
                    () => ClickStartMenu(mainView, "OnCloseButtonClicked"));
                // Answering No closes the session without sending, and the model field is then
                // null.
                Assert.Null(SessionModel(mainView));

                ChooseInDialog(archive, () => ClickStartMenu(mainView, "OnOpenButtonClicked"));
                WaitForLogs(mainView);
                AssertSessionShowsTheCard(mainView);

                // A session from a file is saved as a copy of its file.
                var copy = Path.Combine(_root, "copy.ash");
                ChooseInDialog(copy, () => ClickStartMenu(mainView, "OnSaveAsButtonClicked"));
                // Equal on two byte arrays compares them element by element.
                Assert.Equal(File.ReadAllBytes(archive), File.ReadAllBytes(copy));
            });
        }

        #region program

        /// <summary>
        /// The card folder as the device search finds it on a changeable drive, listed and loaded.
        /// </summary>
        private void OpenCardFolder(MainView mainView)
        {
            // The device search view belongs to the start menu that is shown while no session is
            // open.
            var searchView = Field<DeviceSearchingView>(Field<StartMenu>(mainView, "_startMenuView"), "_curDevSearchView");
            var searcher = DirectoryDeviceSearcher.GetInstance();
            ForgetClosedWindows(searcher);
            // The folder stands for a memory card in a changeable drive: the search walks it as it walks a
            // drive's folders, and pauses so that it does not take it for a card pulled out.
            searcher.Pause();
            // The private traversal is called directly on the card folder with the UsbStorage
            // connection type, as if a drive had been plugged in; Pump gives the found device time
            // to be listed.
            Invoke(searcher, "TraverseWorkspace", _card, ConnectionType.UsbStorage);
            Pump(300);

            // Single fails if the serial is listed on no panel or on several.
            var listed = Field<Panel>(searchView, "_changeableDevices").Controls.OfType<FoundDevicePanel>()
                .Single(panel => panel.DeviceIdentity.SerialNumber == SerialNumber);
            // The newly found device is already selected, so the load button's handler loads it
            // without a separate selection click.
            Assert.True(listed.IsSelected);

            Invoke(searchView, "On_btnLoadDevice_MouseClick", searchView, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            // Loading starts the log read, so the caller's checks wait until the interpretations
            // are done.
            WaitForLogs(mainView);
        }

        /// <summary>
        /// The card saved as a file, and a second card of other values (pressures and minute volumes 100 higher) saved as another.
        /// </summary>
        private string[] TwoArchives()
        {
            // The second card's values are raised by 100, and it is written beside the first as
            // CARD-other.
            CardFolderTests.WriteCardFolder(_card + "-other", 100);
            // Each card is saved at its folder path plus .ash; ToArray runs both saves right away,
            // the first card before the second.
            return new[] { _card, _card + "-other" }.Select(card =>
            {
                new TlvDirectoryProcessor(card, ConnectionType.UsbStorage).SaveSdCardDeviceData(card + ".ash", false);
                return card + ".ash";
            }).ToArray();
        }

        /// <summary>
        /// The ribbon's start button shows the start menu, whose Open opens the file.
        /// </summary>
        private static void OpenFromStartMenu(MainView mainView, string file)
        {
            ForgetClosedWindows(DirectoryDeviceSearcher.GetInstance());
            // The start button brings the start menu back over the open session, so its Open
            // button can be used again.
            Invoke(Field<object>(mainView, "_ribbon"), "OnStartButtonCklicked", null, null);
            ChooseInDialog(file, () => ClickStartMenu(mainView, "OnOpenButtonClicked"));
            WaitForLogs(mainView);
        }

        private static void AssertSessionShowsTheCard(MainView mainView)
        {
            var model = SessionModel(mainView);
            // The serial number and the stored inspiration pressure of 1200 show that the card's
            // identity and parameters reached the model.
            Assert.Equal(SerialNumber, model.DeviceIdentity.SerialNumber);
            Assert.Equal(1200, ((ExtendedIntDataParameter)model.GetParameterData(DataName.Set1InspirationPressure)).CurrentUserValue);
            Assert.NotNull(Field<BaseParameterView>(mainView, "_parameterView"));

            var continuous = Field<ContinuousDataView>(mainView, "_continuousDataView");
            Assert.Contains(DataName.Pressure, continuous.UpperCurveViewList.Keys);
            // Each page is shown before its view's Visible is checked, because a control reports
            // Visible as false while its parent is hidden.
            ShowPage(mainView, "_continuousRibbonPage");
            Assert.True(continuous.Visible);
            var events = Field<DiscontinuousDataView>(mainView, "_discontinuousDataView");
            Assert.Equal(new[] { DataName.SuperVac }, events.LogEntries.Select(entry => entry.Name).ToArray());
            ShowPage(mainView, "_discontinuousRibbonPage");
            Assert.True(events.Visible);
            var statistics = Field<StatisticsView>(mainView, "_statisticView");
            Assert.NotNull(statistics.GetBoxPlot(DataName.MinuteVolume));
            ShowPage(mainView, "_statisticRibbonPage");
            Assert.True(statistics.Visible);
            // the box plots are chosen by the page's check boxes
            var minuteVolume = Field<List<global::DorneMex.LayoutControls.HCheckBox>>(statistics, "_ribbonCheckBoxes").Single();
            // The real click on the single minute-volume box unchecks it, which leaves that box
            // unchecked for the rest of the calling test.
            Click(minuteVolume);
            Assert.False(minuteVolume.Checked);
        }

        private static void ShowPage(MainView mainView, string name)
        {
            Click(Page(mainView, name).Button);
            // Page is read again for the check; Same requires the ribbon to hold that very page
            // object as its selected page.
            Assert.Same(Page(mainView, name), Field<global::DorneMex.LayoutControls.QuatenoRibbon.HRibbon>(mainView, "_ribbon").SelectedPage);
        }

        /// <summary>
        /// Clicks the control where it shows on the screen, as a user does.
        /// </summary>
        private static void Click(Control control)
        {
            // The control's centre in screen coordinates, so the control must be on screen for the
            // click to hit it.
            var point = control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2));
            // xdotool moves the real pointer there and clicks button 1; the test waits for the
            // process to end, then pumps messages so the click is handled.
            System.Diagnostics.Process.Start("xdotool", $"mousemove {point.X} {point.Y} click 1").WaitForExit();
            Pump(300);
        }

        private static IDomainModel SessionModel(MainView mainView)
        {
            // Null while no session is open, as the close and refusal tests check.
            return Field<IDomainModel>(mainView, "_curDeviceModel");
        }

        private static global::DorneMex.LayoutControls.QuatenoRibbon.HRibbonPage Page(MainView mainView, string name)
        {
            return Field<global::DorneMex.LayoutControls.QuatenoRibbon.HRibbonPage>(mainView, name);
        }

        /// <summary>
        /// The logs of a file are read in a task; the loading bar counts them until all are interpreted.
        /// </summary>
        private static void WaitForLogs(MainView mainView)
        {
            Pump(500);
            // At most 100 rounds of 100 ms, about 10 s, while the count of running interpretations
            // stays above zero; on timeout the method returns without failing, and the caller's
            // asserts catch any missing data.
            for (int i = 0; i < 100 && Field<int>(mainView, "_countOfActualRawDataInterpretations") > 0; i++)
            {
                Pump(100);
            }
            // A last pause lets the views take up the results after the count reaches zero.
            Pump(300);
        }

        private static void ClickStartMenu(MainView mainView, string handler)
        {
            var startMenu = Field<StartMenu>(mainView, "_startMenuView");
            // Maps each handler to its button, which is passed as the sender; Open, Save As, Save
            // and Print each have their own, and any other name, such as OnCloseButtonClicked,
            // gets _buttonClose.
            var button = Field<Control>(startMenu, handler == "OnOpenButtonClicked" ? "_buttonOpen"
                : handler == "OnSaveAsButtonClicked" ? "_buttonSaveAs"
                : handler == "OnSaveButtonClicked" ? "_buttonSave"
                : handler == "OnPrintButtonClicked" ? "_buttonPrint" : "_buttonClose");
            // A left single click at coordinates zero is passed as the mouse arguments.
            Invoke(startMenu, handler, button, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>
        /// Types the path into the file dialog that the action opens and accepts it.
        /// </summary>
        private static void ChooseInDialog(string path, Action action)
        {
            // A WinForms timer ticks on the UI thread, which keeps pumping messages while the
            // action's modal dialog is shown; every 300 ms it looks for that dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                // The dialog is found among the open forms by a type name containing DialogForm;
                // until it appears the tick returns and tries again.
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().FullName.Contains("DialogForm"));
                if (dialog == null)
                {
                    return;
                }
                // Stopped before typing so that the path is entered only once.
                timer.Stop();
                // The path goes into the first plain, editable ComboBox, and the button labelled
                // Open or Save accepts it; these are the English labels.
                All(dialog).OfType<ComboBox>().First(combo => combo.GetType() == typeof(ComboBox) && combo.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All(dialog).OfType<Button>().First(button => button.Text == "Open" || button.Text == "Save").PerformClick();
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopped and disposed even when the action throws, as with the refused
                // unknown-device file, or when no dialog ever appeared, so no tick reaches a later
                // test.
                timer.Stop();
                timer.Dispose();
            }
        }

        #endregion
    }
}
