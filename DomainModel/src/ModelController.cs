/*
 * Keeps one device's parameters in two checked contexts, a user side and a device side, with three
 * per-name snapshots of their values: the device value, the user value and the last synchronized
 * value. Listeners learn about changes through events. Values come in from the device through the
 * communication events (read results, send confirmations, change notices and identity checks) and
 * from callers through SetParameters. Each value is applied to its context, checked there, and
 * recorded in change lists until a synchronization makes all three snapshots equal again. The
 * first read whose values pass the checks counts as initialisation: it restarts the time base,
 * copies the device values to the user side and raises InitialisationSuccessful, and later reads
 * are reported as device changes. Model state is guarded by _modMutex and communication by
 * _comMutex; events are queued under the model lock and raised afterwards by SignalEvents, one
 * draining caller at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;

using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;

using log4net;

using DomainModel.Events;
using DomainModel.ParameterModel;
using DomainModel.ParameterModel.Definitions;

using TaldaLix;

namespace DomainModel
{
    /// <summary>
    /// The constructor, SetFactorySettings and the two Synchronize methods give every name in
    /// NamesOfAllParameters an entry in _deviceData, _userData and _syncData, and BuildParameter
    /// relies on the three entries for a name being the same Data subtype.
    /// </summary>
    public class ModelController
         : IDisposable, IDomainModel
    {
        #region Felder
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Device-side value per parameter as last taken from _deviceContext; OnParameterRead
        /// compares each new read against it to tell a fresh device change from a repeated one.
        /// </summary>
        private readonly Dictionary<DataName, Data> _deviceData = new Dictionary<DataName, Data>();
        /// <summary>
        /// User-side value per parameter as last taken from _userContext; SetParameters and
        /// OnParameterSent refresh it after a change is accepted.
        /// </summary>
        private readonly Dictionary<DataName, Data> _userData = new Dictionary<DataName, Data>();
        /// <summary>
        /// Value on which the device and user sides last agreed; a side whose entry differs from it
        /// counts as changed, and BuildParameter uses it as the base value.
        /// </summary>
        private readonly Dictionary<DataName, Data> _syncData = new Dictionary<DataName, Data>();

        /// <summary>
        /// Context fed by values read from the device; its checks run through SetDeviceValues.
        /// </summary>
        private readonly ContextModel _deviceContext;
        /// <summary>
        /// Context fed by caller changes through SetParameters and by device-side changes reported
        /// in a send confirmation.
        /// </summary>
        private readonly ContextModel _userContext;

        /// <summary>
        /// Guards access to the identity's Communication and the read-retry state (_readParameters,
        /// _predecessorMissingParameters, _repeatParaReading); the methods here release it before
        /// taking _modMutex, so the two are not held together.
        /// </summary>
        private readonly object _comMutex = new object();
        /// <summary>
        /// Guards both contexts, the three value dictionaries and the four change lists; Monitor
        /// locks are reentrant, so GetParameters and GetParameterData can be called while it is
        /// held, as OnParameterRead does.
        /// </summary>
        private readonly object _modMutex = new object();
        /// <summary>
        /// Events waiting to be raised, and also the lock object for itself; entries are added
        /// while _modMutex is held but raised by SignalEvents after that lock is released, so
        /// handlers can call back into this class.
        /// </summary>
        private readonly Queue<EventQueueElement> _eventQueue = new Queue<EventQueueElement>();

        /// <summary>
        /// False until the first read whose values pass the device context check; until then a
        /// rejected read raises InitialisationFailed, and afterwards reads are sorted into device
        /// changes and undone changes instead.
        /// </summary>
        private bool _initDone;
        /// <summary>
        /// True while some call of SignalEvents is draining the queue; read and written only under
        /// the _eventQueue lock, it keeps a second caller, including a handler calling back on the
        /// same thread, from raising events in parallel or out of order.
        /// </summary>
        private bool _processEventQueue;

        /// <summary>
        /// Restarted when initialisation succeeds; DeviceTime values are stored minus its elapsed
        /// time (SetParameters, OnParameterRead), and BuildParameter adds the elapsed time back for
        /// tick-based values, so the shown clock keeps running between reads.
        /// </summary>
        private readonly Stopwatch _timeSinceInit = new Stopwatch();

        /// <summary>
        /// Values gathered over one read and its retries, null between read cycles; the first
        /// result's own dictionary is kept and later results are merged into it by key.
        /// </summary>
        private Dictionary<DataName, Data> _readParameters;
        /// <summary>
        /// Missing-key set of the previous retry, used to tell a repeat of the same gap from a new
        /// one.
        /// </summary>
        private Dictionary<DataName, Exception> _predecessorMissingParameters;
        /// <summary>
        /// How many times in a row the same missing set has been requested; a read cycle ends once
        /// this reaches 2 or nothing is missing.
        /// </summary>
        private int _repeatParaReading;

        /// <summary>
        /// The four change lists hold no duplicates: the Parameters lists collect every name a
        /// context accepted since the last synchronization, the Values lists only those whose
        /// accepted value then differed from _syncData. Names are only added by SetDeviceValues and
        /// SetUserValues and only removed in bulk by SetFactorySettings and the Synchronize
        /// methods, so a value set back to its synced value stays listed.
        /// </summary>
        private readonly List<DataName> _changedDeviceValues = new List<DataName>();
        private readonly List<DataName> _changedDeviceParameters = new List<DataName>();
        private readonly List<DataName> _changedUserValues = new List<DataName>();
        private readonly List<DataName> _changedUserParameters = new List<DataName>();
        /// <summary>
        /// When true no communication handlers are registered, and GetDataInDeviceFormat only works
        /// in this mode.
        /// </summary>
        private readonly bool _alwaysOffline;
        #endregion

        #region Privattyp
        /// <summary>
        /// Each member selects the public event of the same name in SignalEvents.
        /// </summary>
        private enum EventType
        {
            ParameterChangedByDevice,
            ParameterChangedByDeviceUndone,
            InitialisationSuccessful,
            InitialisationFailed,

            ParameterValuesReset,
            ParameterChangedByUserUndone,
            ParameterOfDeviceTakenToDomainModel,
            ParameterWrittenToDevice,
            ParameterChangedByUser,
            ParameterChangedInDomainDueToDependency
        }

        /// <summary>
        /// A queued event: the arguments built under _modMutex and the event that receives them;
        /// for InitialisationFailed the Argument holds an InitialisationFailedEventArgs.
        /// </summary>
        private struct EventQueueElement
        {
            public readonly ParameterChangedEventArgs Argument;
            public readonly EventType Type;

            public EventQueueElement(ParameterChangedEventArgs args, EventType type)
            {
                Argument = args;
                Type = type;
            }
        }
        #endregion

        #region Ereigniss
        /// <summary>
        /// Every event except DeviceIdentityChanged is queued and raised by SignalEvents after the
        /// model lock is released; DeviceIdentityChanged is raised directly by
        /// OnDeviceIdentityRead.
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterChangedByDevice;
        public event EventHandler<ParameterChangedEventArgs> ParameterChangedByDeviceUndone;
        public event EventHandler<ParameterChangedEventArgs> InitialisationSuccessful;
        public event EventHandler<InitialisationFailedEventArgs> InitialisationFailed;
        public event EventHandler<EventArgs> DeviceIdentityChanged;

        public event EventHandler<ParameterChangedEventArgs> ParameterWrittenToDevice;
        public event EventHandler<ParameterChangedEventArgs> ParameterOfDeviceTakenToDomainModel;
        public event EventHandler<ParameterChangedEventArgs> ParameterChangedByUser;
        public event EventHandler<ParameterChangedEventArgs> ParameterChangedByUserUndone;
        public event EventHandler<ParameterChangedEventArgs> ParameterValuesReset;
        public event EventHandler<ParameterChangedEventArgs> ParameterChangedInDomainDueToDependency;
        #endregion Ereigniss

        #region Eigenschaften

        /// <summary>
        /// Set after the dictionaries are filled and before the handlers are registered, because
        /// RegisterEventhandler and every handler reach the communication through it.
        /// </summary>
        public IDeviceIdentity DeviceIdentity { get; }
        /// <summary>
        /// Names known to the device context; GetParameters, SetParameterToDefaultValue and the
        /// synchronizations only work on names in this list, and GetParameters skips any other name
        /// with a debug log.
        /// </summary>
        public List<DataName> NamesOfAllParameters { get; }

        #endregion Eigenschaften

        #region Konstruktoren

        /// <summary>
        /// connects the domain model to the device
        /// </summary>
        /// <param name="identity">the previously created device identification, providing access to the device</param>
        public ModelController(IDeviceIdentity identity, bool alwaysOffline)
        {
            // A null identity ends construction here with a NullReferenceException, before any
            // context is built.
            if (identity == null)
            {
                Log.Error("Programmabbruch. Es wurde keine Geräteidentität übergeben.");
                throw new NullReferenceException();
            }

            _alwaysOffline = alwaysOffline;
            // Both contexts start from the same identity, so they describe the same parameter set
            // and begin with the same values.
            _deviceContext = new ContextModel(identity, alwaysOffline);
            _userContext = new ContextModel(identity, alwaysOffline);

            NamesOfAllParameters = _deviceContext.GetAllParameterNames();

            foreach (var dataName in NamesOfAllParameters)
            {
                // All three dictionaries start with the very same Data object per name, taken from
                // the device context, so the model begins synchronized with empty change lists.
                _deviceData[dataName] = _syncData[dataName] = _deviceContext.GetParameter(dataName);
                _userData[dataName] = _syncData[dataName];
            }

            DeviceIdentity = identity;

            // Eventhandler registrieren und daten synchronisieren
            if (!alwaysOffline)
            {
                // Deregistering before registering leaves at most one subscription per handler of
                // this instance, and removing a handler that is not attached has no effect on a C#
                // event.
                DeregisterEventhandler(); // falls ein Communicationobject (durch neustart des Controllers?) exitiert, auf das bereits EventHandler registriert wurden...
                RegisterEventhandler();
            }
        }
        #endregion Konstruktoren

        #region Ereignishandler

        /// <summary>
        /// Under _comMutex it drops results from another sender, merges the values into
        /// _readParameters and re-requests missing keys; only a read with nothing missing is
        /// applied. Under _modMutex it moves the language list into both contexts, corrects the
        /// device time, and runs the values through the device context. The first accepted read
        /// initialises the model, and later reads are sorted into changed-by-device and
        /// changed-back lists. Events are raised last, outside both locks.
        /// </summary>
        private void OnParameterRead(object sender, ReadParameterEventArgs e)
        {
            if (DeviceIdentity is IDeviceIdentityOnline identity)
            {
                Dictionary<DataName, Exception> missingParameter;
                Dictionary<DataName, Data> data;

                lock (_comMutex)
                {
                    // Besides after shutdown, Communication is null once OnDeviceIdentityRead
                    // found a different device; a result arriving after that is dropped unapplied.
                    if (identity.Communication == null)
                    {
                        return; //kann nach beenden der Com auftreten
                    }

                    // Only the event source of the current communication counts, so results from a
                    // replaced communication object cannot reach this model.
                    if (identity.Communication.CommunicationEvents != sender)
                    {
                        Log.Error("Parameter vom falschen Absender erhalten: " + sender);
                        return;
                    }

                    missingParameter = e.NotReadParameter;

                    // aktuell nicht gelesene Parameter holen und bunde aktualisieren
                    data = e.Datas;

                    // A new cycle adopts the first result's dictionary; later retries overwrite or
                    // add keys, so a value delivered twice keeps the newer one.
                    if (_readParameters == null)
                    {
                        _readParameters = e.Datas;
                    }
                    else
                    {
                        foreach (var pair in e.Datas)
                        {
                            _readParameters[pair.Key] = pair.Value;
                        }
                    }

                    // Retry rule, traced: a first gap {A} sets the counter to 1 and re-requests A;
                    // the same gap again raises it to 2 and re-requests; a third identical gap
                    // fails the counter check and ends the cycle. A different gap restarts the
                    // count at 1, so gaps that keep changing are requested again each time.
                    if (missingParameter.Count > 0 && _repeatParaReading < 2)
                    {
                        if (_predecessorMissingParameters != null && missingParameter.Keys.ScrambledEquals(_predecessorMissingParameters.Keys))
                        {
                            _repeatParaReading++;
                        }
                        else
                        {
                            _predecessorMissingParameters = missingParameter;
                            _repeatParaReading = 1;
                        }

                        // Only the missing keys are asked for again; the values gathered so far
                        // wait in _readParameters for the next result.
                        identity.Communication.ReadParameters(missingParameter.Keys.ToList());
                    }
                    else
                    {
                        // The cycle ends here, either complete or at the retry limit: the gathered
                        // values replace the single result and the retry state is reset for the
                        // next read.
                        data = _readParameters;
                        _readParameters = null;
                        _repeatParaReading = 0;
                        _predecessorMissingParameters = null;
                    }
                }

                // Any remaining gap stops processing here, both while a retry is pending and when
                // the retry limit was reached, so an incomplete read never reaches the contexts;
                // each missing key is logged with its exception.
                if (missingParameter.Count > 0)
                {
                    Log.Error("Lese Parameter erneut, da nicht alle Parameter übertragen wurden.");
                    foreach (var key in missingParameter.Keys)
                    {
                        Log.Error($"Der folgende Parameter wurde nicht vom Gerät übertragen: {key}", missingParameter[key]);
                    }
                    return;
                }

                lock (_modMutex)
                {
                    // Spracheinstellungen im Gerät extrahieren und im DomainModel verfügbar machen
                    if (data.ContainsKey(DataName.TLV_AllowedLanguages))
                    {
                        // The device reports allowed languages as ValuesLanguageId member names;
                        // each is parsed to its number and given to both contexts, and Enum.Parse
                        // throws on a name that is not a member.
                        var allowedLanguages = ((StringArrayData)data[DataName.TLV_AllowedLanguages]).Value.Select(language => (int)Enum.Parse(typeof(ValuesLanguageId), language)).ToArray();
                        _userContext.SetAllowedLanguages(allowedLanguages);
                        _deviceContext.SetAllowedLanguages(allowedLanguages);

                        //Sprachparameter hat im DomainModel nichts verloren
                        data.Remove(DataName.TLV_AllowedLanguages);
                    }

                    // welche TimeStamps liegen vor
                    if (data.ContainsKey(DataName.DeviceTime))
                    {
                        // The model's current device time, with the elapsed time already added
                        // back by BuildParameter, is compared against the time just read.
                        var deviceTimeStamp = ((DateTimeDataParameter)GetParameterData(DataName.DeviceTime)).DeviceValue;
                        var deviceTimeStampTick = ((DateTimeData)data[DataName.DeviceTime]).Value;

                        if (deviceTimeStamp.HasValue && deviceTimeStampTick.HasValue)
                        {
                            var timeStamp = new TimeSpan(deviceTimeStamp.Value.Ticks);
                            var timeStampTick = new TimeSpan(deviceTimeStampTick.Value.Ticks);

                            // TimeStamp anpassen, da Gerätezeit durch Zeit währed ihres Auslesens immer hinterherhinkt
                            data.Remove(DataName.DeviceTime);

                            // Only a drift of more than one second in either direction is taken
                            // over: a model time of 100 s and a read of 100.6 s leaves DeviceTime
                            // out of the update, while a read of 102 s is stored as 102 s minus
                            // the time elapsed since init.
                            if (((timeStamp.TotalSeconds + 1) < timeStampTick.TotalSeconds) || ((timeStamp.TotalSeconds - 1) > timeStampTick.TotalSeconds))
                            {
                                data[DataName.DeviceTime] = new DateTimeData((deviceTimeStampTick.Value - _timeSinceInit.Elapsed));
                            }
                        }
                    }

                    // Applies the values to the device context; a failed check returns the name
                    // reported by the check and leaves changes empty, otherwise changes holds the
                    // names the context accepted as changed.
                    var rejected = SetDeviceValues(data, out var changes);

                    if (rejected != null)
                    {
                        // After initialisation a rejected read is only logged, by
                        // SetContextValues; no event is queued.
                        if (!_initDone)
                        {
                            AddToEventQueue(new EventQueueElement(new InitialisationFailedEventArgs(data, new List<DataName> { rejected.Value } ), EventType.InitialisationFailed));
                        }
                    }
                    // es konnten aber Daten gelesen werden.
                    else
                    {
                        if (!_initDone)
                        {
                            // The time base starts at the first accepted read, so stored device
                            // times are relative to this moment.
                            _timeSinceInit.Restart();

                            // Only names the context reported as changed are copied; the others
                            // keep the constructor's values, which came from the same context.
                            foreach (var key in changes)
                            {
                                _deviceData[key] = _deviceContext.GetParameter(key);
                            }

                            // Pushes the device values into the user context and makes all three
                            // dictionaries equal, clearing the change lists.
                            if (!SynchronizeFromDeviceContext())
                            {
                                Log.Error("Modellsynchronisation gescheitert.");
                            }
                            else
                            {
                                Log.Info("DomainModel erfolgreich initialisiert.");
                            }

                            // Set even when the synchronization failed, so the next read is
                            // handled as an update and InitialisationSuccessful is still raised
                            // with the current values.
                            _initDone = true;

                            // Init sendet alle Parameter
                            AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(GetParameters(NamesOfAllParameters)), EventType.InitialisationSuccessful));
                        }
                        else
                        {
                            // Parameter aktualisieren und Änderungen versenden
                            var changedByDevice = new List<DataName>();
                            var changedByDeviceUndone = new List<DataName>();

                            foreach (var name in changes)
                            {
                                var tlvParameterGroup = TlvDataNameMapping.GetTlvParameterGroupFromDataName(name);
                                // Rückmeldungen des Gerätes werden nicht als Änderungen gewertet
                                if (tlvParameterGroup == TlvParameterGroup.DeviceConfigurations)
                                {
                                    // Names in the DeviceConfigurations group are skipped before
                                    // _deviceData is updated, so their entry keeps its previous
                                    // value and they raise no event.
                                    continue;
                                }

                                var value = _deviceContext.GetParameter(name);

                                // A changed device value is judged against _syncData: with sync 5,
                                // last device value 5 and a read of 7 it is changed by the device;
                                // with sync 5, last device value 7 and a read of 5 the device is
                                // back on the agreed value and it is reported as undone.
                                if (!value.HasSameValue(_deviceData[name]))
                                {
                                    if (!value.HasSameValue(_syncData[name]))
                                    {
                                        // Änderung im Gerät stammt hier von aussen
                                        changedByDevice.Add(name);
                                    }
                                    else // aktueller Wert im Gerät stimmt mit dem des Users überein
                                    {
                                        // Änderung im Gerät ist rückgängig gemacht - Wert im Device entspricht versendetem Parameter
                                        changedByDeviceUndone.Add(name);
                                    }
                                }
                                // Stored even when unchanged, so the next read compares against
                                // this one.
                                _deviceData[name] = value;
                            }

                            // Each non-empty list becomes one event carrying the full combined
                            // parameters from GetParameters, not just the raw values.
                            if (changedByDevice.Count > 0)
                            {
                                AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(GetParameters(changedByDevice)), EventType.ParameterChangedByDevice));
                            }
                            if (changedByDeviceUndone.Count > 0)
                            {
                                AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(GetParameters(changedByDeviceUndone)), EventType.ParameterChangedByDeviceUndone));
                            }
                        }
                    }
                }
            }
            // Raises the queued events after both locks are released, so handlers can call back
            // into the model.
            SignalEvents();
        }

        /// <summary>
        /// A change notice from the device triggers a full re-read whose result arrives through
        /// OnParameterRead; the language list is not requested on this path.
        /// </summary>
        private void OnDeviceParameterChanged(object sender, DeviceParameterChangedEventArgs e)
        {
            if (DeviceIdentity is IDeviceIdentityOnline identity)
            {
                lock (_comMutex)
                {
                    if (identity.Communication?.CommunicationEvents != sender)
                    {
                        Log.Error("Parameteränderungsinfo vom falschen Absender erhalten: " + sender);
                        return;
                    }

                    identity.Communication?.ReadParameters(NamesOfAllParameters);
                }
            }
        }
        /// <summary>
        /// Checks that the answering device is the one this model was built for; on a mismatch it
        /// cuts the model off from the communication and raises DeviceIdentityChanged at once, not
        /// through the queue.
        /// </summary>
        private void OnDeviceIdentityRead(object sender, DeviceIdentityEventArgs e)
        {
            if (DeviceIdentity is IDeviceIdentityOnline identity)
            {
                lock (_comMutex)
                {
                    if (identity.Communication?.CommunicationEvents != sender)
                    {
                        Log.Error("Geräteidentität vom falschen Absender erhalten: " + sender);
                        return;
                    }

                    // The model stays bound only to a device with the same serial number and
                    // firmware version; any other answer counts as a different device.
                    if (e.DeviceIdentity.SerialNumber == DeviceIdentity.SerialNumber &&
                        e.DeviceIdentity.FirmwareVersion == DeviceIdentity.FirmwareVersion)
                    {
                        // Identität stimmt überein
                        return;
                    }
                }

                // Onlineverbindung nun gekappt
                Log.Warn("Es wurde eine Geräteidentität gefunden, die nicht zu diesem DomainModel passt.");
                // With Communication null, the handlers reject further messages as coming from the
                // wrong sender and SendParameters only logs a warning; the assignment is made
                // outside _comMutex.
                identity.Communication = null;

                DeviceIdentityChanged.Raise(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Values the device changed on its own are copied out under _comMutex. On success they are
        /// applied to the user context, then the user side is pushed to the device side so both
        /// agree, and ParameterWrittenToDevice reports every name that had been changed on either
        /// side.
        /// </summary>
        private void OnParameterSent(object sender, SentParameterEventArgs e)
        {
            if (DeviceIdentity is IDeviceIdentityOnline identity)
            {
                var unexpected = new Dictionary<DataName, Data>();

                lock (_comMutex)
                {
                    if (identity.Communication?.CommunicationEvents != sender)
                    {
                        Log.Error("Versandtbestätigung vom falschen Absender erhalten: " + sender);
                        return;
                    }

                    // Copied before the success check; a failed send returns right after it
                    // without touching the model or raising an event.
                    e.ParameterChangedByDevice?.ToList().ForEach(x => unexpected.Add(x.Key, x.Value));

                    if (e.Success == false)
                    {
                        Log.Error("Es konnten nicht alle Parameter an das Gerät übertragen werden.");
                        return;
                    }
                }

                lock (_modMutex)
                {
                    // Zeit wird mit der letzten Nachricht des Geräts direkt zurückgespielt
                    unexpected.Remove(DataName.DeviceTime);

                    // With DeviceTime already dropped, a confirmation that carried only the time
                    // skips the user update.
                    if (unexpected.Count != 0)
                    {
                        // Parameteränderungen vom Gerät ins Domainmodel übernehmen
                        var rejected = SetUserValues(unexpected, out var languageChanges);
                        // A rejected device-side value ends the handler with an exception, before
                        // any synchronization or event.
                        if (rejected != null)
                        {
                            throw new InvalidOperationException();
                        }

                        var changedInDomain = new List<DataName>();
                        // languageChanges holds every name the user context accepted; _userData is
                        // refreshed for each, and only those whose value really differed are
                        // logged.
                        foreach (var name in languageChanges)
                        {
                            var value = _userContext.GetParameter(name);

                            if (!value.HasSameValue(_userData[name]))
                            {
                                changedInDomain.Add(name);
                            }

                            _userData[name] = value;
                        }
                        foreach (var name in changedInDomain)
                        {
                            Log.Debug("Parameter wurde unerwartet vom Gerät geändert: " + name + " = " + GetParameterData(name));
                        }
                    }

                    // Snapshots taken before SynchronizeFromUserContext clears the change lists;
                    // without them the event below would name nothing.
                    var keysOfParametersChangedInDomain = _changedUserValues.ToList();
                    var keysOfParametersChangedByDevice = _changedDeviceValues.ToList();

                    // Pushes _userData into the device context and sets all three dictionaries to
                    // the user values.
                    if (!SynchronizeFromUserContext())
                    {
                        Log.Error("Modellsynchronisation gescheitert.");
                        return;
                    }

                    var written = GetParameters(keysOfParametersChangedInDomain);
                    // User-changed names come first; device-changed names are added only when not
                    // already present, each built after the synchronization.
                    foreach (var change in keysOfParametersChangedByDevice.Where(change => !written.ContainsKey(change)))
                    {
                        written[change] = GetParameterData(change);
                    }

                    AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(written), EventType.ParameterWrittenToDevice));
                }
            }
            SignalEvents();
        }
        #endregion Ereignishandler

        #region Methoden

        /// <summary>
        /// Static check that needs no controller instance: true exactly when LookupFactory returns
        /// a lookup for the identity.
        /// </summary>
        public static bool IsParaModellVersionKnown(IDeviceIdentity identity)
        {
            return LookupFactory.GetLookup(identity) != null;
        }

        /// <summary>
        /// Disposes the identity only while an online communication exists and is not closed;
        /// offline identities and closed communications are left alone.
        /// </summary>
        public void Dispose()
        {
            // Identität schliesen, die registrierten Handler werden dabei entfernt
            if (DeviceIdentity is IDeviceIdentityOnline identity && identity.Communication?.Closed == false)
            {
                identity.Dispose();
            }
        }

        /// <summary>
        /// Starts initialisation by requesting every model parameter plus the allowed-language
        /// list; without an online communication nothing is requested, and the answer arrives in
        /// OnParameterRead.
        /// </summary>
        public void ReadParameterForInit()
        {
            if (DeviceIdentity is IDeviceIdentityOnline identity && identity.Communication?.CommunicationEvents != null)
            {
                var deviceParameterWithLanguages = new List<DataName>();
                deviceParameterWithLanguages.AddRange(NamesOfAllParameters);
                // TLV_AllowedLanguages is not a model name; OnParameterRead removes it after
                // passing it to both contexts.
                deviceParameterWithLanguages.Add(DataName.TLV_AllowedLanguages);

                identity.Communication.ReadParameters(deviceParameterWithLanguages);
            }
        }

        /// <summary>
        /// Resets both contexts and makes all three dictionaries hold the device default per name,
        /// with empty change lists, then reports every parameter through ParameterValuesReset;
        /// _initDone and the time base are left as they are.
        /// </summary>
        public void SetFactorySettings()
        {
            lock (_modMutex)
            {
                _deviceContext.RestoreDefault();
                _userContext.RestoreDefault();

                foreach (var dataName in NamesOfAllParameters)
                    _deviceData[dataName] = _syncData[dataName] = _userData[dataName] = _deviceContext.GetParameter(dataName);

                _changedDeviceValues.Clear();
                _changedDeviceParameters.Clear();
                _changedUserValues.Clear();
                _changedUserParameters.Clear();

                AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(GetParameters(NamesOfAllParameters)), EventType.ParameterValuesReset));
            }
            SignalEvents();
        }

        /// <summary>
        /// After the reset a full read is requested if the communication is open; when
        /// initialisation is already done, that read arrives in OnParameterRead as an update, and
        /// values differing from the defaults come back as ParameterChangedByDevice.
        /// </summary>
        public void ResetAndSynchronize()
        {
            SetFactorySettings();

            if (DeviceIdentity is IDeviceIdentityOnline identity)
            {
                lock (_comMutex)
                {
                    if (identity.Communication?.Closed == false)
                    {
                        identity.Communication.ReadParameters(NamesOfAllParameters);
                    }
                }
            }
        }

        /// <summary>
        /// Inkonsequenz: Über diese Methode können auch Gerätewerte versendet werden.
        /// Sollen die versendeten Werte nicht zum Tragen kommen, sind sie vor dem Senden mittels SetParameters-Methode auf 
        /// zulässige Werte einzustellen
        /// </summary>
        /// <returns></returns>
        public bool SendParameters()
        {
            // Sends every changed value, user changes first, as simple data built from the current
            // user value. Returns false when nothing changed or no online identity exists, and
            // true once the send is handed on, also when Communication was null and only a warning
            // was logged.
            if (DeviceIdentity is IDeviceIdentityOnline identity)
            {
                var parameters = new Dictionary<DataName, Data>();

                lock (_modMutex)
                {
                    if (_changedUserValues.Count == 0 && _changedDeviceValues.Count == 0)
                    {
                        Log.Debug("Keine Parameteränderungen vorhanden, die an das Gerät gesendet werden könnten.");
                        return false;
                    }

                    // Each value comes from BuildSimpleData, the user-side value of the combined
                    // parameter, even for names taken from the device-change list.
                    foreach (var changedValue in _changedUserValues)
                    {
                        parameters[changedValue] = BuildSimpleData(changedValue);
                    }

                    foreach (var changedValue in _changedDeviceValues)
                    {
                        if (parameters.ContainsKey(changedValue))
                        {
                            continue;
                        }
                        // These names are never sent from the device-change list, though a user
                        // change of the same name was already added above.
                        if (changedValue != DataName.DeviceTimeStamp &&
                            changedValue != DataName.DeviceTimeZone &&
                            changedValue != DataName.TherapyId &&
                            changedValue != DataName.TherapyModeOperator &&
                            changedValue != DataName.TherapyModeSource &&
                            changedValue != DataName.TherapyModeSessionStartType)
                        {
                            parameters[changedValue] = BuildSimpleData(changedValue);
                        }
                    }
                }

                // The dictionary is built under _modMutex and sent under _comMutex, so a change
                // made between the two locks is not included.
                lock (_comMutex)
                {
                    if (identity.Communication != null)
                        identity.Communication.SendParameters(parameters);
                    else
                    {
                        Log.Warn("Keine Kommunikation zum Übersenden der Daten vorhanden...");
                    }
                }

                Log.Debug("Parameter an das Gerät versandt.");
                return true;
            }
            Log.Warn("Parameter wurden nicht an das Gerät versandt. Kein Onlinegerät angeschlossen.");
            return false;
        }

        /// <summary>
        /// Drops pending user changes in favour of the device values by copying the device side
        /// into the user context and all three dictionaries; returns false, without events, when
        /// the user context rejects the device values.
        /// </summary>
        public bool TakeDeviceChangesToDomainModel()
        {
            lock (_modMutex)
            {
                // Snapshots before the synchronization clears the lists; user names come from the
                // changed-values list, device names from the wider changed-parameters list, so
                // device names whose value matched the synced one are reported too.
                var changesByUserKeys = _changedUserValues.ToList();
                var changesByDeviceKeys = _changedDeviceParameters.ToList();

                // Parameter extrahieren
                // ersetzen des aktuellen Kontext durch neuen Kontext, der die Parameter aus dem Gerät enthält.
                if (!SynchronizeFromDeviceContext())
                {
                    Log.Error("Modellsynchronisation gescheitert.");
                    return false;
                }

                // The user's changed names are reported as undone, now carrying the device values.
                var parametersChangedByUser = GetParameters(changesByUserKeys);
                if (parametersChangedByUser.Count != 0)
                {
                    AddToEventQueue(new EventQueueElement(
                        new ParameterChangedEventArgs(parametersChangedByUser),
                        EventType.ParameterChangedByUserUndone));
                }

                var parametersChangedByDevice = GetParameters(changesByDeviceKeys);
                if (parametersChangedByDevice.Count != 0)
                {
                    AddToEventQueue(new EventQueueElement(
                        new ParameterChangedEventArgs(parametersChangedByDevice),
                        EventType.ParameterOfDeviceTakenToDomainModel));
                }
            }

            SignalEvents();
            return true;
        }

        /// <summary>
        /// Applies caller changes to the user context. A rejected set returns without an event; an
        /// accepted one refreshes _userData and, when the identity is not online, also becomes the
        /// device and synced value. senderId goes into the event so a listener can recognise its
        /// own change.
        /// </summary>
        public void SetParameters(Dictionary<DataName, Data> parameters, uint senderId = 1)
        {
            if (parameters == null)
                return;

            lock (_modMutex)
            {
                // Zeitwert intern gleich und im Verlauf (OnParameterRead) rückzurechnen
                if (parameters.ContainsKey(DataName.DeviceTime))
                {
                    // The caller's dictionary is changed in place: its DeviceTime becomes the
                    // given time minus the elapsed time since init, so 12:00:30 with 30 s elapsed
                    // is stored as 12:00:00, and BuildParameter adds the 30 s back.
                    parameters[DataName.DeviceTime] =
                        new DateTimeData(((DateTimeData)parameters[DataName.DeviceTime]).Value?.Add(_timeSinceInit.Elapsed.Negate()));
                }

                DataName? rejected;
                if ((rejected = SetUserValues(parameters, out var changes)) != null)
                {
                    // The check has already logged the rejected name; no _userData entry is
                    // refreshed and no event is queued.
                    return;
                }

                // bearbeitete Parameter an Ereigniswarteschlange übergeben
                var changedParameters = GetParameters(changes);

                // die Vorwerte müssen aktualisiert werden
                foreach (var change in changes)
                    _userData[change] = _userContext.GetParameter(change);

                // A session without a device (a file, a memory card) has nothing to send its
                // values to: they are its device's values as well.
                if (!(DeviceIdentity is IDeviceIdentityOnline) && !SynchronizeFromUserContext())
                {
                    // A failed synchronization is only logged; the event below is still queued.
                    Log.Error("Modellsynchronisation gescheitert.");
                }

                if (changes.Count != 0)
                {
                    // The first argument is the state after the change, the second the state built
                    // before _userData was refreshed, so listeners get new and old views of the
                    // same names.
                    AddToEventQueue(new EventQueueElement(new ParameterChangedFullInfoEventArgs(GetParameters(changes), changedParameters, senderId), EventType.ParameterChangedByUser));
                }
            }
            SignalEvents();
        }

        /// <summary>
        /// Wraps the value in a fresh dictionary, so the DeviceTime rewrite in SetParameters never
        /// reaches a collection the caller keeps.
        /// </summary>
        public void SetParameter(DataName name, Data value, uint senderId = 1)
        {
            Dictionary<DataName, Data> parameters = new Dictionary<DataName, Data> { { name, value } };
            SetParameters(parameters, senderId);
        }

        public void SetParameterToDefaultValue(DataName parameter, uint senderId = 1)
        {
            // The default comes from the device context and is applied as an ordinary user change,
            // with the check and the ParameterChangedByUser event.
            if (NamesOfAllParameters.Contains(parameter))
                SetParameter(parameter, _deviceContext.GetParameterDefault(parameter), senderId);
            else
                Log.Debug("Der zu ändernde Parameter wird nicht unterstützt:" + parameter);
        }

        /// <summary>
        /// Builds the combined parameter for each requested supported name; a null list gives an
        /// empty result, and names whose type BuildParameter does not handle map to null.
        /// </summary>
        public Dictionary<DataName, Data> GetParameters(List<DataName> parameters)
        {
            var result = new Dictionary<DataName, Data>();
            if (parameters == null) return result;

            lock (_modMutex)
            {
                foreach (var parameter in parameters)
                {
                    if (!NamesOfAllParameters.Contains(parameter))
                    {
                        Log.Debug("Die Liste der abgefragten Parameter enthält einen nicht unterstützen Parameter: " + parameter);
                        continue;
                    }

                    result[parameter] = BuildParameter(parameter);
                }
            }

            return result;
        }

        /// <summary>
        /// Null both for an unsupported name and for a name whose type BuildParameter does not
        /// handle.
        /// </summary>
        public Data GetParameterData(DataName parameter)
        {
            var result = GetParameters(new List<DataName> { parameter });
            return result.ContainsKey(parameter) ? result[parameter] : null;
        }


        public Dictionary<DataName, Data> GetAllParameters()
        {
            return GetParameters(NamesOfAllParameters);
        }

        /// <summary>
        /// Same result as GetAllParameters.
        /// </summary>
        public Dictionary<DataName, Data> GetAllTransmissionParameters()
        {
            return GetAllParameters();
        }

        public List<DataName> GetTherapyModeDataNames(DataName therapyModeParameter)
        {
            return GetTherapyModeDataNames(therapyModeParameter, Domain.Device);
        }

        /// <summary>
        /// Current-mode parameter names from the chosen context: Device asks the device context,
        /// Application the user context, and any other domain yields null.
        /// </summary>
        public List<DataName> GetTherapyModeDataNames(DataName therapyModeParameter, Domain domain)
        {
            switch (domain)
            {
                case Domain.Application:
                    return _userContext.GetParametersForCurrentMode(therapyModeParameter);
                case Domain.Device:
                    return _deviceContext.GetParametersForCurrentMode(therapyModeParameter);
                default:
                    return null;
            }
        }
        
        public DataName? GetAutoFlagParameter(DataName parameter)
        {
            return null;
        }

        public DataName? GetOnFlagParameter(DataName parameter)
        {
            return null;
        }

        public List<DataName> GetCorrespondigParameter(DataName boolParameter)
        {
            return new List<DataName>();
        }

        /// <summary>
        /// Data vom Onlinegerät ins gerätespezifische Format umwandeln (zB Uint32 zu Float)
        /// </summary>
        /// <returns></returns>
        public Data GetDataInDeviceFormat(DataName parameterName, Data dataToFormat)
        {
            // Only an always-offline controller formats values; otherwise null is returned.
            if (!_alwaysOffline)
                return null;

            // The value is written into the model as a user change, so it stays set, is checked
            // and raises ParameterChangedByUser; if the check rejects it, the parameter read back
            // shows the previous values.
            SetParameter(parameterName, dataToFormat, 1);

            return GetParameterData(parameterName);
        }

        public EnumParaAccessRights? GetAccessRights(
                ParameterUserGroup userGroup,
                DataName parameter)
        {
            // Rights come from the user context only.
            return _userContext.GetAccessRights(parameter, userGroup);
        }

        public Dictionary<DataName, EnumParaAccessRights> GetAccessRights(
                ParameterUserGroup userGroup,
                List<DataName> parameters)
        {
            var result = new Dictionary<DataName, EnumParaAccessRights>();
            foreach (var parameter in parameters)
            {
                var accessRights = GetAccessRights(userGroup, parameter);
                // A name the context gives no rights for (null) is listed as NoAccess instead of
                // being left out.
                result[parameter] = accessRights ?? EnumParaAccessRights.NoAccess;
            }
            return result;
        }
        #endregion Methoden

        #region Hilfsmethoden
        /// <summary>
        /// Subscribes the four handlers only when an online identity with an event source exists;
        /// offline identities get none.
        /// </summary>
        private void RegisterEventhandler()
        {
            if (DeviceIdentity is IDeviceIdentityOnline identity && identity.Communication?.CommunicationEvents != null)
            {
                identity.Communication.CommunicationEvents.ParameterRead += OnParameterRead;
                identity.Communication.CommunicationEvents.ParameterSent += OnParameterSent;
                identity.Communication.CommunicationEvents.DeviceIdentityRead += OnDeviceIdentityRead;
                identity.Communication.CommunicationEvents.DeviceParameterChanged += OnDeviceParameterChanged;
            }
        }

        private void DeregisterEventhandler()
        {
            if (DeviceIdentity is IDeviceIdentityOnline identity && identity.Communication?.CommunicationEvents != null)
            {
                identity.Communication.CommunicationEvents.ParameterRead -= OnParameterRead;
                identity.Communication.CommunicationEvents.ParameterSent -= OnParameterSent;
                identity.Communication.CommunicationEvents.DeviceIdentityRead -= OnDeviceIdentityRead;
                identity.Communication.CommunicationEvents.DeviceParameterChanged -= OnDeviceParameterChanged;
            }
        }

        /// <summary>
        /// Enqueuing only takes the queue's own lock, so it can run while _modMutex is held.
        /// </summary>
        private void AddToEventQueue(EventQueueElement element)
        {
            lock (_eventQueue)
            {
                _eventQueue.Enqueue(element);
            }
        }

        /// <summary>
        /// Drains the queue on the calling thread. The first caller that finds events and no active
        /// drain sets _processEventQueue and raises every queued event, including those enqueued by
        /// other threads or by handlers while it runs; any other caller returns at once. The flag
        /// is cleared under the same lock as the empty check, so an event enqueued after that check
        /// starts a new drain.
        /// </summary>
        private void SignalEvents()
        {
            var startListening = false;
            bool gateValue;

            // einen auslöseprozess für die Events starten, wenn er noch nicht läuft
            lock (_eventQueue)
            {
                if (_processEventQueue == false && _eventQueue.Count > 0)
                {
                    _processEventQueue = true;
                    startListening = true;
                }
            }

            if (startListening == false)
                return; //es läuft sowieso bereits ...

            lock (_eventQueue)
            {
                gateValue = _eventQueue.Count > 0;
                if (gateValue == false)
                {
                    _processEventQueue = false; // aktuell sollte dieser Pfad allerdings nicht vorliegen
                    Log.Warn("Bei der Synchronisierung der EventQueue ist ein Programmierfehler aufgetreten, der nicht zu einem Fehlverhalten führt, jedoch nicht vorgesehen ist.");
                }
            }

            // Each element is taken out under the lock but raised outside it, so handlers can
            // enqueue further events without blocking.
            while (gateValue == true)
            {
                EventQueueElement element;
                lock (_eventQueue)
                {
                    element = _eventQueue.Dequeue();
                }
                
                // An exception thrown by a handler clears _processEventQueue before it is passed
                // on, so a later SignalEvents call delivers the remaining events.
                try
                {
                switch (element.Type)
                {
                    case EventType.ParameterChangedByDevice:
                        ParameterChangedByDevice.Raise(this, element.Argument);
                        break;
                    case EventType.ParameterChangedByDeviceUndone:
                        ParameterChangedByDeviceUndone.Raise(this, element.Argument);
                        break;
                    case EventType.ParameterChangedByUser:
                        ParameterChangedByUser.Raise(this, element.Argument);
                        break;
                    case EventType.ParameterChangedByUserUndone:
                        ParameterChangedByUserUndone.Raise(this, element.Argument);
                        break;
                    case EventType.ParameterOfDeviceTakenToDomainModel:
                        ParameterOfDeviceTakenToDomainModel.Raise(this, element.Argument);
                        break;
                    case EventType.ParameterWrittenToDevice:
                        ParameterWrittenToDevice.Raise(this, element.Argument);
                        break;
                    case EventType.ParameterValuesReset:
                        ParameterValuesReset.Raise(this, element.Argument);
                        break;
                    case EventType.ParameterChangedInDomainDueToDependency:
                        ParameterChangedInDomainDueToDependency.Raise(this, element.Argument);
                        break;
                    case EventType.InitialisationSuccessful:
                        InitialisationSuccessful.Raise(this, element.Argument);
                        break;
                    case EventType.InitialisationFailed:
                        // InitialisationFailed has its own argument type; the stored argument is
                        // cast back with as.
                        InitialisationFailed.Raise(this, element.Argument as InitialisationFailedEventArgs);
                        break;
                    default:
                        Log.Error("Unbekannten Eventtyp erhalten: " + element.Type);
                        break;
                }
                }
                catch
                {
                    lock (_eventQueue)
                    {
                        _processEventQueue = false;
                    }
                    throw;
                }

                lock (_eventQueue)
                {
                    gateValue = _eventQueue.Count > 0;
                    if (gateValue == false)
                        _processEventQueue = false;
                }
            }
        }

        /// <summary>
        /// Setz die Userwerte
        /// </summary>
        /// <param name="parameters">zu synchronisierenden Parameter als Schlüssel-Daten-Dictionary (DataName, Data)</param>
        /// <param name="changes">zu setzender DataNames des setzliste</param>
        /// <returns>Name des Parameters, dessen Einstellung gescheitert ist. Rückgabe 'null', wenn alles plasibel scheint.</returns>
        private DataName? SetUserValues(Dictionary<DataName, Data> parameters, out List<DataName> changes)
        {
            // Applies values to the user context and updates the user change lists; on rejection
            // the lists stay unchanged and the name from the check is returned.
            changes = new List<DataName>();

            DataName? rejected;
            if ((rejected = SetContextValues(_userContext, parameters, changes)) != null)
                return rejected;

            // Änderungslisten 
            foreach (var key in changes)
            {
                if (!_changedUserParameters.Contains(key))
                {
                    _changedUserParameters.Add(key);
                }

                // A name reaches _changedUserValues only if its accepted value differs from
                // _syncData; a name accepted while equal to _syncData goes only to
                // _changedUserParameters.
                if (!_changedUserValues.Contains(key) && !_userContext.GetParameter(key).HasSameValue(_syncData[key]))
                {
                    _changedUserValues.Add(key);
                }
            }

            return null;
        }

        /// <summary>
        /// Setzt die Gerätewerte
        /// </summary>
        /// <param name="parameters">zu synchronisierenden Parameter als Schlüssel-Daten-Dictionary (DataName, Data)</param>
        /// <param name="changes">zu setzender DataNames des setzliste</param>
        /// <returns>Name des Parameters, dessen Einstellung gescheitert ist. Rückgabe 'null', wenn alles plasibel scheint.</returns>
        private DataName? SetDeviceValues(Dictionary<DataName, Data> parameters, out List<DataName> changes)
        {
            // Device-side counterpart of SetUserValues, feeding _changedDeviceParameters and
            // _changedDeviceValues.
            changes = new List<DataName>();

            DataName? rejected;
            if ((rejected = SetContextValues(_deviceContext, parameters, changes)) != null)
                return rejected;

            // Änderungslisten 
            foreach (var key in changes)
            {
                if (!_changedDeviceParameters.Contains(key))
                {
                    _changedDeviceParameters.Add(key);
                }

                // Same rule as on the user side: listed as a changed value only while it differs
                // from _syncData.
                if (!_changedDeviceValues.Contains(key) && !_deviceContext.GetParameter(key).HasSameValue(_syncData[key]))
                {
                    _changedDeviceValues.Add(key);
                }
            }

            return null;
        }

        /// <summary>
        /// Setzt die Parameter in den Kontext und reichert Abhängigkeiten an.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="parameters"></param>
        /// <returns>Name des Parameters, dessen Einstellung gescheitert ist. Rückgabe 'null', wenn alles plasibel scheint.</returns>
        private static DataName? SetContextValues(ContextModel model, Dictionary<DataName, Data> parameters, List<DataName> changes)
        {
            // A null dictionary counts as accepted with no changes.
            if (parameters == null)
                return null;

            DataName? paraInsufficient;

            // All values are set first and checked together afterwards, so the check sees the
            // whole batch at once.
            foreach (var p in parameters)
                model.SetValue(p.Key, p.Value);

            // On a failed check AcceptChanges is not called and changes stays as the caller passed
            // it.
            if ((paraInsufficient = model.CheckChanges()) != null)
            {
                Log.Error("Parameterprüfung gescheitert. Verantwortlicher Parameter: " + paraInsufficient);
                return paraInsufficient;
            }

            // Every caller here passes a list; the keys returned by AcceptChanges(true) are the
            // names reported as changed.
            if (changes != null)
                changes.AddRange(model.AcceptChanges(true).Keys);
            else
                model.AcceptChanges(false);

            return null;
        }

        /// <summary>
        /// Makes the device side the agreed state: _deviceData is applied to the user context, and
        /// on success all three dictionaries take the device entries and the change lists are
        /// emptied; on rejection false is returned and the dictionaries and lists stay as they
        /// were.
        /// </summary>
        private bool SynchronizeFromDeviceContext()
        {
            DataName? rejected;

            // Lese Änderungen aus Gerätekontext
            if ((rejected = SetUserValues(_deviceData, out _)) != null)
                return false;

            foreach (var dataName in NamesOfAllParameters)
                _userData[dataName] = _syncData[dataName] = _deviceData[dataName];

            // Clearing comes after SetUserValues, which has just listed the applied names.
            _changedDeviceValues.Clear();
            _changedDeviceParameters.Clear();
            _changedUserValues.Clear();
            _changedUserParameters.Clear();

            return true;
        }

        /// <summary>
        /// Mirror of SynchronizeFromDeviceContext: _userData is applied to the device context and
        /// then becomes the device and synced value for every name.
        /// </summary>
        private bool SynchronizeFromUserContext()
        {
            // _userContext übertragen in den _deviceContext
            DataName? rejected;
            if ((rejected = SetDeviceValues(_userData, out _)) != null)
                return false;

            foreach (var dataName in NamesOfAllParameters)
                _deviceData[dataName] = _syncData[dataName] = _userData[dataName];

            _changedDeviceValues.Clear();
            _changedDeviceParameters.Clear();
            _changedUserValues.Clear();
            _changedUserParameters.Clear();

            return true;
        }

        // erstellt eine Instanz der Data-Parameter-Klasse im Aufrufer-Kontext, die sowohl Sync- als auch Device- und UserWert enthält.
        private Data BuildParameter(DataName name)
        {
            // The synced value is the base, and the user and device values appear as extra values
            // only where they differ from it, null otherwise. Here deviceData holds the user entry
            // and onlineData the device entry. The casts throw InvalidCastException if the three
            // entries for a name are of different types.
            var eq = _syncData[name];
            var userValue = _userData[name];
            var deviceValue = _deviceData[name];

            if (eq is BoolDataParameter eqBool)
            {
                var deviceData = (BoolDataParameter)userValue;
                var onlineData = (BoolDataParameter)deviceValue;

                var eqValue = eqBool.Value;

                // Example: synced true, user false, device true gives BoolDataParameter(true,
                // false, null).
                bool? device = deviceData.Value == eqBool.Value ? null : (bool?)deviceData.Value;
                bool? online = onlineData.Value == eqBool.Value ? null : (bool?)onlineData.Value;

                return new BoolDataParameter(eqValue, device, online);
            }
            if (eq is EnumerationData eqString)
            {
                var deviceData = (EnumerationData)userValue;
                var onlineData = (EnumerationData)deviceValue;

                return new EnumerationData(eqString.Value, eqString.AllowedValues,
                                                deviceData.Value != eqString.Value ? deviceData.Value : null,
                                                onlineData.Value != eqString.Value ? onlineData.Value : null);
            }
            if (eq is ExtendedIntDataParameter eqInt)
            {
                var deviceData = (ExtendedIntDataParameter)userValue;
                var onlineData = (ExtendedIntDataParameter)deviceValue;

                var eqValue = eqInt.Value;
                var eqMin = eqInt.Min;
                var eqMax = eqInt.Max;
                var eqCurMin = eqInt.CurrentMin;
                var eqCurMax = eqInt.CurrentMax;
                // Decimals, divisor and unit come out as the user entry's values in both branches
                // of each condition; the remaining range, step and alarm fields come from the
                // synced entry.
                var eqDecimals = deviceData.Decimals != eqInt.Decimals ? deviceData.Decimals : eqInt.Decimals;
                var eqDivisor = deviceData.Divisor != eqInt.Divisor ? deviceData.Divisor : eqInt.Divisor;
                var eqPStep = eqInt.PrimaryStep;
                var eqUnit = deviceData.Unit != eqInt.Unit ? deviceData.Unit : eqInt.Unit;
                var eqAlarm = eqInt.AlarmParameter;
                var eqHasOff = eqInt.HasOffSwitch;
                var eqHasAuto = eqInt.HasAutoSwitch;
                var eqSwitchA = eqInt.SwitchActive;
                var eqSecStep = eqInt.SecondaryStep;
                var eqSecE = eqInt.SecStepThreshold;
                var eqSecDiv = eqInt.SecDivisor;
                var eqSecUn = eqInt.SecUnit;

                // The user side also carries its current min and max when they differ; the device
                // side carries only the value and the switch flags.
                int? deviceValueNullable = deviceData.Value == eqInt.Value ? (int?)null : deviceData.Value;
                int? deviceCurMinNullable = deviceData.CurrentMin == eqInt.CurrentMin ? (int?)null : deviceData.CurrentMin;
                int? deviceCurMaxNullable = deviceData.CurrentMax == eqInt.CurrentMax ? (int?)null : deviceData.CurrentMax;
                bool? deviceHasOffNullable = deviceData.HasOffSwitch == eqInt.HasOffSwitch ? (bool?)null : deviceData.HasOffSwitch;
                bool? deviceHasAutoNullable = deviceData.HasAutoSwitch == eqInt.HasAutoSwitch ? (bool?)null : deviceData.HasAutoSwitch;
                bool? deviceSwitchActiveNullable = deviceData.SwitchActive == eqInt.SwitchActive ? (bool?)null : deviceData.SwitchActive;

                int? onlineValueNullable = onlineData.Value == eqInt.Value ? (int?)null : onlineData.Value;
                bool? onlineHasOffNullable = onlineData.HasOffSwitch == eqInt.HasOffSwitch ? (bool?)null : onlineData.HasOffSwitch;
                bool? onlineHasAutoNullable = onlineData.HasAutoSwitch == eqInt.HasAutoSwitch ? (bool?)null : onlineData.HasAutoSwitch;
                bool? onlineSwitchActiveNullable = onlineData.SwitchActive == eqInt.SwitchActive ? (bool?)null : onlineData.SwitchActive;

                return
                    new ExtendedIntDataParameter(eqValue, eqMin, eqMax, eqCurMin, eqCurMax,
                        eqDecimals, eqDivisor, eqPStep, eqUnit, eqAlarm, eqHasOff, eqHasAuto,
                        eqSwitchA, eqSecStep, eqSecE, eqSecDiv, eqSecUn,
                        deviceValueNullable, deviceCurMinNullable, deviceCurMaxNullable,
                        deviceHasOffNullable, deviceHasAutoNullable, deviceSwitchActiveNullable,
                        onlineValueNullable, onlineHasOffNullable, onlineHasAutoNullable, onlineSwitchActiveNullable);
            }
            if (eq is StringDataParameter eqStringPara)
            {
                var deviceData = (StringDataParameter)userValue;
                var onlineData = (StringDataParameter)deviceValue;

                return new StringDataParameter(eqStringPara.Value,
                                                deviceData.Value != eqStringPara.Value ? deviceData.Value : null,
                                                onlineData.Value != eqStringPara.Value ? onlineData.Value : null);
            }
            if (eq is DateTimeDataParameter eqDt)
            {
                var deviceData = (DateTimeDataParameter)userValue;
                var onlineData = (DateTimeDataParameter)deviceValue;
                // Time values are not compared: all three are passed through, and tick-based ones
                // get the elapsed time since init added back, undoing the subtraction made when
                // they were stored.
                var timeStamp = _timeSinceInit.Elapsed;
                var eqDtV = eqDt.Ticks ? eqDt.Value?.Add(timeStamp) : eqDt.Value;
                var deviceV = deviceData.Ticks ? deviceData.Value?.Add(timeStamp) : deviceData.Value;
                var onlineV = onlineData.Ticks ? onlineData.Value?.Add(timeStamp) : onlineData.Value;

                return new DateTimeDataParameter(eqDtV, deviceV, onlineV, eqDt.Min, eqDt.Max, eqDt.Ticks);
            }
            // return null for all other types (ARRAY)
            return null;
        }

        // erstellt ein neues, Basistyping-Parameter, wenn von extern ein bisher nicht übermittelter Wert angefordert wird
        private Data BuildSimpleData(DataName name)
        {
            // Reduces the combined parameter to plain data holding its user-side value, the form
            // SendParameters transmits; enumerations become string data, and a name
            // GetParameterData cannot build yields null.
            var data = GetParameterData(name);

            if (data is BoolDataParameter eqBool)
            {
                return new BoolData(eqBool.CurrentUserValue);
            }
            if (data is EnumerationData eqString)
            {
                return new StringData(eqString.CurrentUserValue);
            }
            if (data is ExtendedIntDataParameter eqInt)
            {
                return new IntData(eqInt.CurrentUserValue);
            }
            if (data is StringDataParameter eqStringPara)
            {
                return new StringData(eqStringPara.CurrentUserValue);
            }
            if (data is DateTimeDataParameter eqDt)
            {
                return new DateTimeData(eqDt.UserValue);
            }
            // return null for all other types (NUMARRAY, STRINGARRAY)
            return null;
        }
        #endregion Hilfsmethoden
    }
}
