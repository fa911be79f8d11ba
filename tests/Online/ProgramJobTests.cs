/*
 * UI tests that drive the real main window against a device served by RunningStandIn: loading it
 * through the search view, saving and loading presets under two user levels, undo and redo,
 * closing sessions with and without sending, the compare window's clock, saving a session as a
 * file, and storing patient data. LoadInProgram is the common entry point: it waits for the device
 * to be listed, selects it, waits for the Load button and returns the session's models, so each
 * test calls it inside RunProgram. Controls are reached by name through Field, All and Invoke on
 * private fields and handlers, and Pump lets the message loop run between steps so that timers and
 * device answers arrive. RunWithCaratPro wraps a job with a CARATpro identity and fails it when an
 * unexpected modal form opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommunicationLayer.DeviceIdentity;
using DomainModel;
using DorneMex.LayoutControls.QuatenoDateTimePicker;
using DorneMex.LayoutControls.QuatenoRibbon;
using DorneMex.LayoutControls.RenbelioCombo;
using easySET.LookupTablesXml;
using easySET.UserManagement;
using easySET.Properties;
using easySET.Views;
using easySET.Views.StartMenuViews;
using easySET.Views.StartMenuViews.DevSearchView;
using ExchangeData.DeviceIdentity;
using easySET.Views.ParameterViews;
using easySET.Views.ParameterChangedView;
using easySET.Views.ParameterViews.ParameterControls;
using easySET.Views.RibbonControls;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;
using Storage;
using Storage.FileData.TlvFileDescriptions;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using Tests.DorneMex;
using Tests.easySET;
using Xunit;
using static Tests.easySET.EasySetFixture;

namespace Tests.Online
{
    /// <summary>
    /// J11, J12 and J25 with the program's classes on a device loaded from the stand-in, in the main
    /// window's session.
    /// </summary>
    public class ProgramJobTests
    {
        /// <summary>
        /// The parameter page's ribbon button with the given text, clicked as a user clicks it; the
        /// program's message that follows is closed and its text handed back.
        /// </summary>
        private static string ClickPresetButton(MainView mainView, TranslationEntryId text, string preset)
        {
            // Matched by translated text, so the lookup follows the current language; Single
            // throws if no ribbon button or more than one has that text.
            var button = All(Field<HRibbonPage>(mainView, "_settingsRibbonPage")).OfType<RibbonButton>()
                .Single(candidate => candidate.ButtonText == TranslationProvider.GetTranslation(text));
            // Stays null if no MessageView opens during the click.
            string message = null;
            // Armed before the click, because the click opens a modal file dialog; the answer's
            // WinForms timer ticks on this thread inside that dialog's message loop.
            FileDialogAnswer.Next(preset);
            // The MessageView that opens while the click runs has its text kept and is closed, so
            // the click's handler can return.
            WhileOpen<MessageView>(view =>
            {
                message = Field<Control>(view, "lblMessageContent").Text;
                view.Close();
            }, () =>
            {
                // Both mouse events are raised in order, as a user's press and release would be.
                Invoke(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Invoke(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            });
            // Gives the messages left after the dialog time to be handled before the caller's next
            // step.
            Pump(300);
            return message;
        }

        [Fact]
        public void PresetIsSavedEncryptedAndLoadedWithTheChecksOfTheUser()
        {
            using (var standIn = new RunningStandIn())
            {
                var preset = Path.Combine(standIn.Folder, "TREND3-DDA1234567.xpsh");
                var users = UserManagement.Instance;
                // The login table is reached through its private field so that a service account
                // can be added for this test and removed again in finally.
                var customerIds = Field<Dictionary<string, string>>(users, "_customerIdHashs");
                // Starts logged out: the first preset load runs with the rights of a user who is
                // not logged in.
                users.Logout();
                RunProgram(mainView =>
                {
                    var model = LoadInProgram(mainView, standIn.Device.SerialNumber).Item1;
                    model.SetParameter(DataName.Set1InspirationPressure, new IntData(1200, null), 1);
                    // Save goes through the ribbon and the file dialog; the preset holds the
                    // pending 1200 as the user value.
                    Assert.Contains(TranslationProvider.GetTranslation(TranslationEntryId.PresetSaved), ClickPresetButton(mainView, TranslationEntryId.MmSave, preset));

                    Assert.True(FileOpening.IsTlvPresetData(new FileInfo(preset)));
                    // The serial number does not appear as UTF-8 text in the file, so the content
                    // is not stored as plain text.
                    Assert.DoesNotContain(standIn.Device.SerialNumber, System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(preset)));
                    // FileOpening decodes the preset back into TLV; exactly one parameter block is
                    // expected, and mapping it yields the saved 1200.
                    var presetParameters = FileOpening.OpenTlvFileData(preset).OfType<TlvParameterFileData>().Single();
                    var values = TlvDataMapper.ConvertComplexesTlvToData(presetParameters.ParameterGroups, new Dictionary<DataName, Exception>());
                    Assert.Equal(1200, ((IntData)values[DataName.Set1InspirationPressure]).Value);

                    // A user who is not logged in loads only the values the preset rules allow him:
                    // the therapy pressure stays as the device has it.
                    model.SetParameter(DataName.Set1InspirationPressure, new IntData(1500, null), 1);
                    // The value was set to 1500 first, so a value taken from the preset would show
                    // as 1200; for this user it stays 1500.
                    Assert.Contains(TranslationProvider.GetTranslation(TranslationEntryId.PresetLoaded), ClickPresetButton(mainView, TranslationEntryId.CommonLoad, preset));
                    Assert.Equal(1500, RunningStandIn.UserValue(model, DataName.Set1InspirationPressure));

                    // A service user, put in place as the login tests do, gets the preset's value back.
                    customerIds["T-4711"] = PasswordHash.CreateHash("Start-123");
                    try
                    {
                        // CheckLogin against the hash just added logs the service user in for the
                        // second load, which does take the preset's 1200.
                        Assert.True(users.CheckLogin("T-4711", "Start-123"));
                        Assert.Contains(TranslationProvider.GetTranslation(TranslationEntryId.PresetLoaded), ClickPresetButton(mainView, TranslationEntryId.CommonLoad, preset));
                        Assert.Equal(1200, RunningStandIn.UserValue(model, DataName.Set1InspirationPressure));
                    }
                    finally
                    {
                        // Removing the account and logging out restore the singleton's state for
                        // later tests, even when an assert above fails.
                        customerIds.Remove("T-4711");
                        users.Logout();
                    }
                });
            }
        }

        [Fact]
        public void CaratProFoundOverUsbIsShownInTheMainWindowWithTheModesOfItsTable()
        {
            // Parameter version 2003 is passed to the device identity; the loaded model's second
            // set reflects the table chosen for it.
            RunWithCaratPro(2003, (mainView, model) =>
            {
                // The second set of a CARATpro with parameter version 2003 starts in pressure support.
                Assert.Equal("TherapyMode_PSV", ((EnumerationData)model.GetParameterData(DataName.Set2TherapyMode)).Value);
            });
        }

        [Fact]
        public void CaratProWithThePlugInShowsTheDeviceValuesAndSendsAChangeWithinItsRules()
        {
            // Loaded after it was listed for a while: past the initialisation time of the models made for it.
            RunWithCaratPro(1001, (mainView, model) =>
            {
                // With parameter version 1001 the loaded model is a DravaRenModel.
                Assert.IsType<DravaRenModel>(model);
                // the identity as the device gives it, not the plug-in's default
                Assert.Equal(3005, ((IntData)model.GetParameterData(DataName.FirmwareVersion)).Value);
                // The therapy mode combo is found by its private data name; its selected item
                // shows the mode the device sent.
                var mode = All(Field<BaseParameterView>(mainView, "_parameterView")).OfType<ParameterCombo>()
                    .Single(combo => Field<DataName>(combo, "_dataName") == DataName.Set1TherapyMode);
                Assert.Equal("TherapyMode_CPAP", Field<global::DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo>(mode, "quatenoCombo1").SelectedItem.Value);

                // Filled by the write event once the device echoes the sent values; stays null
                // until then.
                Dictionary<DataName, Data> echoed = null;
                ((BaseDeviceModel)model).ParameterWrittenToDevice += (sender, e) => echoed = e.NewParameterValues;
                // A mode change within the rules is taken as a pending value.
                model.SetParameter(DataName.Set1TherapyMode, new StringData("TherapyMode_PSV"), 1);
                // The plug-in keeps the shortest inspiration time 0.1 s below the longest (at most 5 s): refused.
                Assert.Throws<global::DomainModel.Exceptions.ParameterChangeException>(() => model.SetParameter(DataName.Set1InspirationTimeMin, new IntData(50, null), 1));
                // True because a change is pending; the echo arrives later, so the loop pumps up
                // to 50 times 200 ms, ten seconds in all.
                Assert.True(model.SendParameters());
                for (int i = 0; i < 50 && echoed == null; i++)
                {
                    Pump(200);
                }
                Assert.Equal("TherapyMode_PSV", ((StringData)echoed[DataName.Set1TherapyMode]).Value);
                // The refused change never became pending, so it is not among the values sent.
                Assert.DoesNotContain(DataName.Set1InspirationTimeMin, echoed.Keys);
                // After the echo the model holds the new mode as its value.
                Assert.Equal("TherapyMode_PSV", ((StringData)model.GetParameterData(DataName.Set1TherapyMode)).Value);
            }, 15000);
        }

        /// <summary>
        /// The stand-in as a CARATpro over USB with the parameter version, loaded in the main window after
        /// the milliseconds given; the job runs on its session, and no error message (the program's own
        /// or a message box) comes up meanwhile (with jobAnswersDialogs, only while it loads: the job
        /// answers its own). As the program's start may do, the search is paused while
        /// it first lists the device: the entry is dropped with its connection and listed anew.
        /// </summary>
        private static void RunWithCaratPro(int parameterVersion, Action<MainView, IDomainModel> job, int loadAfter = 0, bool jobAnswersDialogs = false)
        {
            // usb: true makes the device findable over USB as well; the identity callback turns it
            // into a CARATpro with the given parameter version.
            using (var standIn = new RunningStandIn(usb: true, identity: device =>
            {
                device.Model = "CARATpro";
                device.SerialNumber = "CP00000001";
                device.FirmwareVersion = 3005;
                device.ParameterVersion = parameterVersion;
            }))
            {
                // The searcher is a process-wide instance, so the handler added below is removed
                // in finally to keep it out of later tests.
                var searcher = global::CommunicationLayer.DeviceSearch.DeviceSearcher.GetInstance();
                var paused = false;
                // The search is paused on the first non-empty list; after that, every empty list
                // reported calls Start, so the device is dropped and listed anew. paused is never
                // reset, so the pause happens once per run.
                EventHandler<DeviceIdentitiesArgs> relist = (sender, e) =>
                {
                    if (!paused && e.DeviceIdentities.Any())
                    {
                        paused = true;
                        searcher.Pause();
                    }
                    else if (paused && !e.DeviceIdentities.Any())
                    {
                        searcher.Start();
                    }
                };
                searcher.DevicesChanged += relist;
                try
                {
                    RunProgram(mainView =>
                    {
                        string error = null;
                        bool loaded = false;
                        // Each matching form that opens while the job runs is recorded, a
                        // MessageView by its text and any other form by its type name, and closed
                        // so the UI thread can go on.
                        WhileOpen<Form>(message =>
                        {
                            error = message is MessageView ? Field<Control>(message, "lblMessageContent").Text : message.GetType().Name;
                            message.Close();
                        }, () =>
                        {
                            // The device stays listed for loadAfter milliseconds before the load
                            // starts.
                            Pump(loadAfter);
                            var model = LoadInProgram(mainView, standIn.Device.SerialNumber).Item1;
                            loaded = true;
                            job(mainView, model);
                        }, form => form.Modal && !(jobAnswersDialogs && loaded));
                        // error holds the last unexpected form seen; null means none opened.
                        Assert.Null(error);
                    });
                }
                finally
                {
                    searcher.DevicesChanged -= relist;
                }
            }
        }

        /// <summary>
        /// The stand-in as the main window's device search lists it, loaded with the search view's
        /// Load button; the session's device and patient model.
        /// </summary>
        private static Tuple<IDomainModel, PatientDataModel> LoadInProgram(MainView mainView, string serialNumber)
        {
            var searchView = Field<DeviceSearchingView>(Field<StartMenu>(mainView, "_startMenuView"), "_curDevSearchView");
            ForgetClosedWindows(global::CommunicationLayer.DeviceSearch.DeviceSearcher.GetInstance());
            // Polls up to 150 times 200 ms, thirty seconds, for a panel with this serial number. A
            // panel whose connection is closed is skipped; one with no connection yet passes,
            // since a null Closed is not equal to true.
            FoundDevicePanel listed = null;
            for (int i = 0; i < 150 && listed == null; i++)
            {
                Pump(200);
                // a device whose session was closed is listed anew, with a new connection
                listed = All(searchView).OfType<FoundDevicePanel>().FirstOrDefault(panel => panel.DeviceIdentity.SerialNumber == serialNumber
                    && ((IDeviceIdentityOnline)panel.DeviceIdentity).Communication?.Closed != true);
            }
            Assert.NotNull(listed);
            // The panel is selected through the search view's click handler, with a left-button
            // event as the UI passes it.
            Invoke(searchView, "On_FoundDevPanel_Clicked", listed, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            // The Load button is enabled once the device can be loaded (a model read from the device).
            for (int i = 0; i < 100 && !Field<Control>(searchView, "_btnLoadDevice").Enabled; i++)
            {
                Pump(200);
            }
            Invoke(searchView, "On_btnLoadDevice_MouseClick", searchView, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            // The parameter view field turns non-null once the session is open, which marks the
            // end of loading.
            for (int i = 0; i < 100 && Field<BaseParameterView>(mainView, "_parameterView") == null; i++)
            {
                Pump(200);
            }
            Assert.NotNull(Field<BaseParameterView>(mainView, "_parameterView"));
            // Item2 is null when the patient model is not a PatientDataModel, through the as cast.
            return Tuple.Create(Field<IDomainModel>(mainView, "_curDeviceModel"), Field<IDomainModel>(mainView, "_curPatientModel") as PatientDataModel);
        }

        private static HDateTimePicker BirthdayPicker(MainView mainView)
        {
            // Single finds the one date control bound to Birthday; its picker is the private
            // hTimePicker1 inside it.
            var birthday = All(Field<BaseParameterView>(mainView, "_parameterView")).OfType<ParameterDateTime>()
                .Single(control => Field<DataName>(control, "_dateTimeDataName") == DataName.Birthday);
            return Field<HDateTimePicker>(birthday, "hTimePicker1");
        }

        private static void PressKeys(MainView mainView, Keys keys)
        {
            var message = new Message();
            // ProcessCmdKey is protected, so it is reached by reflection; true means the main
            // window handled the shortcut.
            Assert.True((bool)typeof(MainView).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(mainView, new object[] { message, keys }));
            Pump(300);
        }

        [Fact]
        public void ParameterChangeInTheSessionIsUndoneAndRedone()
        {
            using (var standIn = new RunningStandIn())
            {
                RunProgram(mainView =>
                {
                    var model = LoadInProgram(mainView, standIn.Device.SerialNumber).Item1;
                    model.SetParameter(DataName.Set1InspirationPressure, new IntData(1200, null), 1);
                    Pump(300);
                    // One change gives one undo step.
                    Assert.Equal(1, BaseSingleton<ParameterChangeHistory>.Instance.MaxUndo);

                    PressKeys(mainView, Keys.Control | Keys.Z);
                    // Ctrl+Z removes the pending user value, and the device's 1000 shows again.
                    Assert.Null(RunningStandIn.UserValue(model, DataName.Set1InspirationPressure));
                    Assert.Equal(1000, ((IntData)model.GetParameterData(DataName.Set1InspirationPressure)).Value);

                    PressKeys(mainView, Keys.Control | Keys.Y);
                    // Ctrl+Y brings 1200 back as the pending user value.
                    Assert.Equal(1200, RunningStandIn.UserValue(model, DataName.Set1InspirationPressure));
                    // Undo and redo are no new changes of their own.
                    Assert.Equal(1, BaseSingleton<ParameterChangeHistory>.Instance.MaxUndo);
                });
            }
        }

        [Fact]
        public void ValuePickedFromItsListOnTheScreenIsUndoneByCtrlZ()
        {
            using (var standIn = new RunningStandIn())
            {
                RunProgram(mainView =>
                {
                    var model = LoadInProgram(mainView, standIn.Device.SerialNumber).Item1;
                    var pinCode = PinCodeCombo(mainView);
                    // The user opens the list, clicks its fourth row (rows are 26 px high) and presses Ctrl+Z.
                    DorneMexControlTests.ClickOnScreen(pinCode, pinCode.Width / 2, pinCode.Height / 2);
                    // Middle of the fourth row: index 3 times the 26 px row height plus half a
                    // row, 13 px, gives 91 px from the popup's top, 20 px from its left edge.
                    var row = Field<Control>(pinCode, "_popup").PointToScreen(new Point(20, 3 * 26 + 13));
                    DorneMexControlTests.Xdotool(pinCode, $"mousemove {row.X} {row.Y} click 1");
                    // The fourth row stands for PIN code value 3, taken as a pending user value.
                    Assert.Equal(3, RunningStandIn.UserValue(model, DataName.PinCode));

                    // The key goes to the focused window through xdotool, as real input, rather
                    // than through ProcessCmdKey.
                    DorneMexControlTests.Xdotool(pinCode, "key ctrl+z");
                    Assert.Null(RunningStandIn.UserValue(model, DataName.PinCode));
                });
            }
        }

        private static QuatenoCombo PinCodeCombo(MainView mainView)
        {
            var parameter = All(Field<BaseParameterView>(mainView, "_parameterView")).OfType<ParameterCombo>()
                .Single(combo => Field<DataName>(combo, "_dataName") == DataName.PinCode);
            return Field<QuatenoCombo>(parameter, "quatenoCombo1");
        }

        [Fact]
        public void ListPopupsOfASessionClosedOrEndedByExitWithoutSendingAreDisposedWithIt()
        {
            using (var standIn = new RunningStandIn())
            {
                RunProgram(mainView =>
                {
                    var startMenu = Field<StartMenu>(mainView, "_startMenuView");
                    var click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                    // Under Mono a popup left undisposed is finalized after the X connection is gone: the program ends with an exception.
                    foreach (Action end in new Action[]
                    {
                        () => Invoke(startMenu, "OnCloseButtonClicked", Field<object>(startMenu, "_buttonClose"), click),
                        () => Invoke(startMenu, "OnExitButtonClicked", startMenu, click)
                    })
                    {
                        // Each pass loads the device again and makes a PIN code change pending, so
                        // ending the session asks whether to send it; No ends it without sending.
                        LoadInProgram(mainView, standIn.Device.SerialNumber).Item1.SetParameter(DataName.PinCode, new IntData(1, null), 1);
                        // Taken while the combo can still be reached, so its state can be checked
                        // after the session is gone.
                        var popup = Field<Control>(PinCodeCombo(mainView), "_animatedPopup");
                        WhileOpen<MessageView>(message => Invoke(message, "hButtonNo_Click", message, EventArgs.Empty), end);
                        Assert.True(popup.IsDisposed);
                    }
                    // The second pass ends with Exit, which disposes the main window.
                    Assert.True(mainView.IsDisposed);
                });
            }
        }

        [Fact]
        public void CloseCancelledInTheCompareWindowKeepsTheSessionThatClosesLaterAndLoadsAgain()
        {
            using (var standIn = new RunningStandIn())
            {
                RunProgram(mainView =>
                {
                    UserManagement.Instance.Logout();
                    var model = LoadInProgram(mainView, standIn.Device.SerialNumber).Item1;
                    // Kept so the test can check after the close whether the device connection was
                    // shut.
                    var communication = ((IDeviceIdentityOnline)model.DeviceIdentity).Communication;
                    model.SetParameter(DataName.PinCode, new IntData(1, null), 1);
                    Pump(300);
                    var startMenu = Field<StartMenu>(mainView, "_startMenuView");
                    var click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

                    // Close, Yes to send the change, then Cancel in the compare window: the session stays as it was.
                    WhileOpen<CompareBeforeSendView>(compare => Invoke(compare, "_btnCancel_MouseClick", compare, click),
                        () => WhileOpen<MessageView>(message => Invoke(message, "hButtonOkYes_Click", message, EventArgs.Empty),
                            () => Invoke(startMenu, "OnCloseButtonClicked", Field<object>(startMenu, "_buttonClose"), click)));
                    Assert.Same(model, Field<IDomainModel>(mainView, "_curDeviceModel"));
                    Assert.NotNull(Field<BaseParameterView>(mainView, "_parameterView"));
                    Assert.False(communication.Closed);
                    Assert.Equal(1, RunningStandIn.UserValue(model, DataName.PinCode));

                    // Close with No ends it; the device is loaded again.
                    WhileOpen<MessageView>(message => Invoke(message, "hButtonNo_Click", message, EventArgs.Empty),
                        () => Invoke(startMenu, "OnCloseButtonClicked", Field<object>(startMenu, "_buttonClose"), click));
                    // Answering No closes the session: the model field is cleared and the
                    // connection closed, and a new load yields a new model object.
                    Assert.Null(Field<IDomainModel>(mainView, "_curDeviceModel"));
                    Assert.True(communication.Closed);
                    Assert.NotSame(model, LoadInProgram(mainView, standIn.Device.SerialNumber).Item1);
                });
            }
        }

        [Fact]
        public void ClockRowOfTheCompareWindowStopsWhenTheWindowIsClosed()
        {
            // jobAnswersDialogs is set because the job answers the close and compare windows
            // itself; those would otherwise be recorded as errors.
            RunWithCaratPro(1001, (mainView, model) =>
            {
                // The device clock set an hour ahead: the compare window shows it as a running clock.
                model.SetParameter(DataName.DeviceClock, new DateTimeDataParameter(DateTime.Now.AddHours(1), null, null, null, null, true), 1);
                Pump(300);
                var startMenu = Field<StartMenu>(mainView, "_startMenuView");
                var click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

                // The clock rows are the ChangedParaClockInfo entries of the compare content; each
                // ValueChanged raised counts one tick.
                List<ChangedParaInfo> clocks = null;
                int ticks = 0, ticksWhileOpen = 0;
                WhileOpen<CompareBeforeSendView>(compare =>
                {
                    clocks = Field<CompareBeforeSendContent>(compare, "compareBeforeSendContent").DataContent
                        .SelectMany(category => category.ParaInfo).Where(info => info is ChangedParaClockInfo).ToList();
                    clocks.ForEach(clock => clock.ValueChanged += (sender, e) => System.Threading.Interlocked.Increment(ref ticks));
                    // 1.5 s with the window open must give at least one tick.
                    Pump(1500);
                    ticksWhileOpen = ticks;
                    Invoke(compare, "_btnCancel_MouseClick", compare, click);
                }, () => WhileOpen<MessageView>(message => Invoke(message, "hButtonOkYes_Click", message, EventArgs.Empty),
                    () => Invoke(startMenu, "OnCloseButtonClicked", Field<object>(startMenu, "_buttonClose"), click)));
                Assert.NotEmpty(clocks);
                Assert.NotEqual(0, ticksWhileOpen);

                // Closed, the window's clock no longer runs.
                Pump(300);
                int ticksAtClose = ticks;
                // After the close and 300 ms more, a further 1.5 s must add no tick.
                Pump(1500);
                Assert.Equal(ticksAtClose, ticks);

                // Ends the session without sending, so the job returns with no window left open.
                WhileOpen<MessageView>(message => Invoke(message, "hButtonNo_Click", message, EventArgs.Empty),
                    () => Invoke(startMenu, "OnCloseButtonClicked", Field<object>(startMenu, "_buttonClose"), click));
            }, jobAnswersDialogs: true);
        }

        [Fact]
        public void OnlineSessionSavedAsAFileOpensAgainWithItsValues()
        {
            using (var standIn = new RunningStandIn())
            {
                var file = Path.Combine(standIn.Folder, "TREND3-DDA1234567.xesh");
                RunProgram(mainView =>
                {
                    var model = LoadInProgram(mainView, standIn.Device.SerialNumber).Item1;
                    model.SetParameter(DataName.Set1InspirationPressure, new IntData(1200, null), 1);
                    var startMenu = Field<StartMenu>(mainView, "_startMenuView");
                    // Armed before each click, because Save As and Open each show a modal file
                    // dialog.
                    FileDialogAnswer.Next(file);
                    Invoke(startMenu, "OnSaveAsButtonClicked", Field<object>(startMenu, "_buttonSaveAs"), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Assert.True(File.Exists(file));

                    FileDialogAnswer.Next(file);
                    Invoke(startMenu, "OnOpenButtonClicked", Field<object>(startMenu, "_buttonOpen"), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Pump(500);
                    var opened = Field<IDomainModel>(mainView, "_curDeviceModel");
                    // The reopened session comes from the file, not from the device.
                    Assert.Equal(ConnectionType.File, opened.DeviceIdentity.ConnectionType);
                    Assert.Equal(standIn.Device.SerialNumber, opened.DeviceIdentity.SerialNumber);
                    // The file's value is the session's; no change is pending to be sent.
                    var pressure = (ExtendedIntDataParameter)opened.GetParameterData(DataName.Set1InspirationPressure);
                    // The pending 1200 that was saved becomes the current user value, with nothing
                    // pending.
                    Assert.Equal(1200, pressure.CurrentUserValue);
                    Assert.Null(pressure.UserValue);
                });
            }
        }

        [Fact]
        public void PatientDataEditedInTheSessionAreSavedWhenItEndsAndLoadedAgain()
        {
            using (var standIn = new RunningStandIn())
            {
                // The saving path setting points to the RunningStandIn folder so the patient file
                // is written there; finally restores it.
                var oldSavingPath = Settings.Default.StandardSavingPath;
                Settings.Default.StandardSavingPath = standIn.Folder;
                try
                {
                    IDeviceIdentity identity = null;
                    RunProgram(mainView =>
                    {
                        var patient = LoadInProgram(mainView, standIn.Device.SerialNumber).Item2;
                        identity = patient.DeviceIdentity;
                        // A patient who was never stored has no GUID yet.
                        Assert.Null(patient.PatientGuid);
                        // The user types the first name into its text box in the patient panel.
                        var firstName = All(Field<BaseParameterView>(mainView, "_parameterView")).OfType<ParameterTextBox>()
                            .Single(box => Field<DataName>(box, "_dataName") == DataName.FirstName);
                        Field<Control>(firstName, "_hTextBox").Text = "Erika";
                        BirthdayPicker(mainView).Value = new DateTime(1980, 12, 13);
                        Pump(300);
                        // The start menu's Close ends the session.
                        var startMenu = Field<StartMenu>(mainView, "_startMenuView");
                        // No parameter change is pending here, so Close ends the session without a
                        // send question.
                        Invoke(startMenu, "OnCloseButtonClicked", Field<object>(startMenu, "_buttonClose"), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                        // Loaded again, the patient panel shows the stored birthday.
                        LoadInProgram(mainView, standIn.Device.SerialNumber);
                        Assert.Equal(new DateTime(1980, 12, 13), BirthdayPicker(mainView).Value?.Date);
                    });
                    Assert.True(File.Exists(Path.Combine(standIn.Folder, "PatientData.xxml")));

                    // The provider reloads from the file; the stored patient now has a GUID and
                    // the typed first name.
                    var provider = BaseSingleton<PatientDataProvider>.Instance;
                    provider.LoadData();
                    var reloaded = provider.GetDeviceSpecificPatientModel(identity);
                    Assert.NotNull(reloaded.PatientGuid);
                    Assert.Equal("Erika", ((StringData)reloaded.GetParameterData(DataName.FirstName)).Value);
                    // The device search's patient box shows the birthday too.
                    Assert.Equal(new DateTime(1980, 12, 13).ToShortDateString(), ParameterValueTransformation.GetCustomPatientStringOf(reloaded, DataName.Birthday));
                }
                finally
                {
                    Settings.Default.StandardSavingPath = oldSavingPath;
                }
            }
        }
    }
}
