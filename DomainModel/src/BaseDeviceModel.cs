using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using CommunicationLayer;
using CommunicationLayer.CommunicationInterface;
using DomainModel.Events;
using DomainModel.Exceptions;
using DomainModel.Parameter;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;
using TaldaLix;
using Timer = System.Timers.Timer;
using DomainModel.Properties;
using CommunicationLayer.DeviceIdentity;
using log4net;
using System.Reflection;

namespace DomainModel
{
    /// <summary>
    /// Holds each setting's user, device and stored (domain) values, resolves dependencies between
    /// settings on shadow copies before anything is applied, and reports every change through a
    /// queued event mechanism. Derived models supply the dependency rules and unit conversions by
    /// overriding the internal virtual hooks.
    /// </summary>
    public abstract class BaseDeviceModel : IDisposable, IDomainModel
    {
        #region Datenmember

        /// <summary>
        /// One logger per concrete runtime type is not used here; all derived models log under this
        /// base class.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Zeigt Änderungen eines Parameters in dieser Klasse an 
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterWrittenToDevice;

        /// <summary>
        /// Zeigt Änderungen eines Parameters in dieser Klasse an 
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterOfDeviceTakenToDomainModel;

        /// <summary>
        /// Zeigt Änderungen eines Parameters in dieser Klasse an 
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterChangedByUser;

        /// <summary>
        /// Zeigt Änderungen eines Parameters in dieser Klasse an 
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterChangedByUserUndone;

        /// <summary>
        /// Zeigt Änderungen eines Parameters in dieser Klasse an 
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterChangedByDevice;

        /// <summary>
        /// Zeigt Änderungen eines Parameters in dieser Klasse an 
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterChangedByDeviceUndone;

        /// <summary>
        /// Zeigt Änderungen eines Parameters in dieser Klasse an 
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterValuesReset;

        /// <summary>
        /// Zeigt an, dass ein Parameter im Domainmodell geändert wurde, weil eine Änderung in einem
        /// anderen Paramerter eine Veränderung in den abhängigen Parameters hervorgerufen hat.
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterChangedInDomainDueToDependency;

        /// <summary>
        /// Zeigt an, dass sich die device ID geändert hat
        /// </summary>
        public event EventHandler<EventArgs> DeviceIdentityChanged;

        /// <summary>
        /// Zeigt an, dass die Initialisierung erfolgreich war
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> InitialisationSuccessful;

        /// <summary>
        /// Zeigt an, dass die Initialisierung nicht erfolgreich war
        /// </summary>
        public event EventHandler<InitialisationFailedEventArgs> InitialisationFailed;

        /// <summary>
        /// Die Klasse, die das Gerät repräsentiert
        /// (z.B. Beatmungsmodus, Hersteller, Version, Seriennummer, usw)
        /// </summary>
        public IDeviceIdentity DeviceIdentity { get; private set; }

        /// <summary>
        /// Alle Parameter (DataNames) eines Geräts.
        /// </summary>
        public List<DataName> NamesOfAllParameters { get; protected set; }

        /// <summary>
        /// Das Interface, über das die Kommunikation mit dem Gerät läuft.
        /// </summary>
        public Communication CommunicationInterface
        {
            get { return _communicationInterface; }
            set
            {
                // The same lock guards the event handlers, so no device event can be handled while
                // the interface is being swapped.
                lock (_syncCommunicationInterface)
                {
                    // The old interface is unsubscribed before the new one is attached. Without
                    // this, its events would still reach this model and be rejected as coming from
                    // the wrong sender.
                    if (_communicationInterface != null)
                    {
                        _communicationInterface.CommunicationEvents.ParameterRead -= OnParameterRead;
                        _communicationInterface.CommunicationEvents.ParameterSent -= OnParameterSent;
                        _communicationInterface.CommunicationEvents.DeviceIdentityRead -= OnDeviceIdentityRead;
                        _communicationInterface.CommunicationEvents.DeviceParameterChanged -= OnDeviceParameterChanged;
                        Logger.Debug("Das vorhandene CommunicationInterface wurde gelöscht");
                    }
                    // Initialisation state belongs to the previous interface. Clearing it here
                    // keeps values read from an old device from completing the initialisation of
                    // the new one.
                    _parameterToBeInitialised.Clear();
                    _parameterInitialisationValues.Clear();

                    _communicationInterface = value;
                    // Setting null only detaches. Dispose and a device identity mismatch both use
                    // this path.
                    if (_communicationInterface == null)
                    {
                        return;
                    }
                    _communicationInterface.CommunicationEvents.ParameterRead += OnParameterRead;
                    _communicationInterface.CommunicationEvents.ParameterSent += OnParameterSent;
                    _communicationInterface.CommunicationEvents.DeviceIdentityRead += OnDeviceIdentityRead;
                    _communicationInterface.CommunicationEvents.DeviceParameterChanged += OnDeviceParameterChanged;
                    Logger.Debug("Das CommunicationInterface wurde neu gesetzt.");

                    // A copy is passed so a derived conversion can change the list without
                    // touching NamesOfAllParameters.
                    _parameterToBeInitialised = ConvertModelParaNamesForCommunication(new List<DataName>(NamesOfAllParameters));
                    // With nothing to read, no timer is started, so neither
                    // InitialisationSuccessful nor InitialisationFailed is raised for this
                    // interface.
                    if (_parameterToBeInitialised.Count == 0)
                    {
                        return;
                    }
                    // The read is requested before the timer starts, and both happen inside the
                    // lock. A reply that arrives on another thread therefore waits for the lock
                    // and cannot be handled before the initialisation list exists.
                    _communicationInterface.ReadParameters(_parameterToBeInitialised);
                    // If not every listed parameter has arrived after 10 seconds,
                    // OnInitialisationTimerElapsed processes what has arrived and reports the rest
                    // as missing.
                    _initialisationTimer.Start();
                    Logger.Debug("Lese alle Parameter");
                }
            }
        }

        /// <summary>
        /// Das Interface, über das die Kommunikation mit dem Gerät läuft.
        /// </summary>
        private Communication _communicationInterface;

        /// <summary>
        /// Dictionary, das die Modell-Parameter enthält
        /// </summary>
        protected Dictionary<DataName, BaseParameter> Parameter;

        /// <summary>
        /// Dictionary, in dem Initialisierungswerten empfangene Parameterwerte gespeichert werden
        /// </summary>
        private readonly Dictionary<DataName, Data> _parameterInitialisationValues = new Dictionary<DataName, Data>();

        /// <summary>
        /// Objekt zur Synchronisierung des Zugriffs auf das CommunicationInterface
        /// </summary>
        private readonly object _syncCommunicationInterface = new object();

        /// <summary>
        /// Queue, die von der Bearbeitung der Events genutzt wird
        /// </summary>
        private readonly Queue<EventQueueElement> _eventQueue = new Queue<EventQueueElement>();

        /// <summary>
        /// Timer für die Initialisierung
        /// </summary>
        private readonly Timer _initialisationTimer = new Timer(10000);

        /// <summary>
        /// Namen der Parameter, die bei der Initialisierung empfangen werden müssen
        /// </summary>
        private List<DataName> _parameterToBeInitialised = new List<DataName>();

        /// <summary>
        /// Kennzeichnet, dass die Eventqueue bearbeitet wird
        /// </summary>
        private bool _processEventQueue;

        /// <summary>
        /// Gibt an, ob beim setzen von Parametern die Prüfung von Abhängigkeiten deaktiviert ist.
        /// </summary>
        private readonly bool _dependencyChecksDisabled;

        #endregion

        # region Initialisierung

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="BaseDeviceModel"/>.
        /// </summary>
        /// <param name="allDeviceData">Das Gerätemodell</param>
        /// <param name="deviceIdentity">Information über das Gerät</param>
        /// <exception cref="ArgumentException">Wird geworfen, wenn das Modell nicht konsistent ist.</exception>
        /// <exception cref="ArgumentNullException">Wird geworfen, wenn ein Parameter null ist.</exception>
        internal BaseDeviceModel(Dictionary<DataName, BaseParameter> allDeviceData, IDeviceIdentity deviceIdentity)
        {
            // The identity is checked first because an online identity also supplies the
            // communication interface.
            if (deviceIdentity == null)
            {
                throw new ArgumentNullException("deviceIdentity", "");
            }
            DeviceIdentity = deviceIdentity;
            IDeviceIdentityOnline identityOnline = deviceIdentity as IDeviceIdentityOnline;
            if (identityOnline != null)
            {
                // The backing field is assigned directly, so no events are subscribed and no
                // initial read is started here. Only the CommunicationInterface setter does that.
                _communicationInterface = identityOnline.Communication;
            }
            if (allDeviceData == null)
            {
                throw new ArgumentNullException("allDeviceData", "");
            }
            Parameter = allDeviceData;
            // The key order captured here is the order used by every loop over
            // NamesOfAllParameters, and so the order in which dependency checks run.
            NamesOfAllParameters = Parameter.Keys.ToList();
            List<DataName> listOfChangedParameters;
            // The default values are checked on a shadow copy. The live parameters stay unchanged
            // until the whole set has been shown to resolve.
            Dictionary<DataName, BaseParameter> shadowCopy = GenerateShadowCopyOfParameters(null);
            DataName? parameterWhichDependencyFailed;
            // If the defaults cannot satisfy the dependency rules, the model cannot be built at
            // all.
            if (!CheckDependenciesOnShadowCopy(shadowCopy, out listOfChangedParameters, out parameterWhichDependencyFailed))
            {
                throw new ArgumentException(Resources.InvalidParameter);
            }
            foreach (DataName curName in listOfChangedParameters)
            {
                // A user value change left on the copy means a dependency rule had to move a
                // default value. The model still starts, but the warning marks a default that does
                // not fit the rules.
                if (shadowCopy[curName].HasUserValueChange())
                {
                    Logger.Warn("Der Parameter " + curName + " muss in den Defaultwerten angepasst werden, damit alle Abhängigkeiten aufgelöst werden können.");
                }
                // The adjusted copy replaces the live parameter. Taking its user change into the
                // domain makes the adjusted default the stored value, with no pending user change.
                Parameter[curName] = shadowCopy[curName];
                Parameter[curName].TakeUserChangeToDomain();
            }
            // The handler is attached after all validation, so a constructor that throws leaves no
            // timer subscription behind.
            _initialisationTimer.Elapsed += OnInitialisationTimerElapsed;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="BaseDeviceModel"/> und disabled die Dependency-Checks.
        /// </summary>
        /// <param name="deviceIdentity">Information über das Gerät</param>
        /// <param name="disableDependencyChecks">True, wenn die Dependency-Checks deaktiviert werden sollen.</param>
        protected BaseDeviceModel(IDeviceIdentity deviceIdentity, bool disableDependencyChecks)
        {
            // With the checks disabled, SetParameters skips validation and treats every incoming
            // set as initialisation data. Parameter and NamesOfAllParameters are left for the
            // derived class to set.
            _dependencyChecksDisabled = disableDependencyChecks;
            DeviceIdentity = deviceIdentity ?? throw new ArgumentNullException("deviceIdentity", "");
            _initialisationTimer.Elapsed += OnInitialisationTimerElapsed;
        }

        #endregion

        # region Aufräumen

        public virtual void Dispose()
        {
            // Going through the setter unsubscribes from the communication events and clears
            // initialisation state before the timer is released.
            CommunicationInterface = null;
            // Detaching before disposing stops an elapsed callback already queued on the thread
            // pool from reaching this instance.
            _initialisationTimer.Elapsed -= OnInitialisationTimerElapsed;
            _initialisationTimer.Dispose();
        }

        #endregion

        # region öffentliche Funktionen

        /// <summary>
        /// Setzt alle Werte auf ihren Werkseinstellungen (Default-Wert)
        /// </summary>
        public void SetFactorySettings()
        {
            Dictionary<DataName, Data> changedValues = new Dictionary<DataName, Data>();
            // Events are only queued while the lock is held. RaiseEvents runs after the lock is
            // released, so handlers can read the model without deadlocking.
            lock (Parameter)
            {
                foreach (DataName namesOfAllParameter in NamesOfAllParameters)
                {
                    // Only parameters that differ in some way are reset and reported. A model
                    // already at its defaults raises no event.
                    if (
                        Parameter[namesOfAllParameter].HasUserChange() ||
                        Parameter[namesOfAllParameter].HasDeviceValueChange() ||
                        Parameter[namesOfAllParameter].HasDomainDiffersDefault())
                    {
                        // The order is user change, then device change, then domain value. After
                        // all three the parameter holds its default with nothing pending.
                        Parameter[namesOfAllParameter].UndoUserChange();
                        Parameter[namesOfAllParameter].UndoDeviceChange();
                        Parameter[namesOfAllParameter].ResetDomainValueToDefault();

                        // Add cannot collide here because NamesOfAllParameters holds each key
                        // once.
                        changedValues.Add(namesOfAllParameter, Parameter[namesOfAllParameter].GetParameterAsExchangeData());
                    }
                }

                if (changedValues.Count > 0)
                {
                    AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(changedValues), EventType.ParameterValuesReset));
                }
            }
            RaiseEvents();
        }

        /// <summary>
        /// Setzt alle Werte auf ihre Werkseinstellungen (Default-Wert) und versucht sie mit dem Gerät zu synchronisieren
        /// </summary>
        public void ResetAndSynchronize()
        {
            // Resetting first means values read back from the device arrive as device changes
            // against the defaults.
            SetFactorySettings();

            lock (_syncCommunicationInterface)
            {
                if (_communicationInterface != null)
                {
                    // This read does not refill the initialisation list, so the answers go through
                    // the normal device-change path in OnParameterRead, not through
                    // initialisation.
                    _communicationInterface.ReadParameters(ConvertModelParaNamesForCommunication(new List<DataName>(NamesOfAllParameters)));

                    Logger.Debug("Lese alle Parameter");
                }
                else
                {
                    Logger.Debug("Eine Synchronisation mit dem Gerät ist nicht möglich, da keine CommunicationInterface vorhanden ist.");
                }
            }
        }

        /// <summary>
        /// Sendet die lokal geänderten Parameter an das Gerät.
        /// </summary>
        /// <returns><c>true</c> wenn der Versandt erfolgreich ausgelöst wurde, andernfalls <c>false</c></returns>
        public bool SendParameters()
        {
            // This check runs without the lock for a quick exit. The interface is checked again
            // under the lock before the send.
            if (_communicationInterface == null)
            {
                Logger.Debug("Ein Senden der Parameter ist nicht möglich, da kein CommunicationInterface vorhanden ist.");
                return false;
            }
            Dictionary<DataName, Data> changedForSend = new Dictionary<DataName, Data>();

            lock (Parameter)
            {
                // Only pending user value changes are sent. Values already stored in the domain
                // are not sent again.
                foreach (DataName paraName in NamesOfAllParameters.Where(paraName => Parameter[paraName].HasUserValueChange()))
                {
                    NumberScaled temp = Parameter[paraName] as NumberScaled;
                    if (temp != null)
                    {
                        // The flag is set before the exchange data is built, so NumberScaled
                        // parameters supply their internal values for sending.
                        temp.FetchInternalValues = true;
                    }
                    changedForSend.Add(paraName, Parameter[paraName].GetCurrentValueAsExchangeData());
                }
                // An empty batch returns false and sends nothing, just like a missing interface.
                if (changedForSend.Count == 0)
                {
                    Logger.Debug("Keine Parameteränderungen vorhanden, die an das Gerät gesendet werden könnten.");
                    return false;
                }

                // Conversion changes the dictionary in place, inside the Parameter lock, because
                // the converters read the model parameters. A ParameterChangeException from it
                // aborts the send.
                ConvertAllOutgoingData(changedForSend);
            }
            lock (_syncCommunicationInterface)
            {
                if (_communicationInterface != null)
                {
                    // The pending user changes stay pending here. They are only taken into the
                    // domain when OnParameterSent reports success.
                    _communicationInterface.SendParameters(changedForSend);
                }
            }
            Logger.Debug("Parameter an das Gerät gesendet.");
            return true;
        }

        /// <summary>
        /// Übernimmt alle Änderungen, die vom Gerät empfangen wurden, in das Domainmodell und setzt
        /// Events der Parameter, die von den Änderungen betroffen sind ab.
        /// </summary>
        /// <returns></returns>
        public bool TakeDeviceChangesToDomainModel()
        {
            bool anyDeviceChangeExists = false;

            List<DataName> parameterChangeTakenToDomainModel = new List<DataName>();
            List<DataName> parameterDeviceTakenAsUserChangeUndone = new List<DataName>();
            List<DataName> parameterChangedDueToConsistencyReason = new List<DataName>();
            List<DataName> parameterChangedDueToDependency = new List<DataName>();


            lock (Parameter)
            {
                foreach (DataName paraName in NamesOfAllParameters)
                {
                    if (Parameter[paraName].HasDeviceValueChange())
                    {
                        // The device value wins. A user change on the same parameter is dropped
                        // first and is reported as ParameterChangedByUserUndone.
                        if (Parameter[paraName].HasUserValueChange())
                        {
                            Parameter[paraName].UndoUserChange();
                            parameterDeviceTakenAsUserChangeUndone.Add(paraName);
                        }
                        Parameter[paraName].TakeDeviceChangeToDomain();
                        anyDeviceChangeExists = true;
                        parameterChangeTakenToDomainModel.Add(paraName);
                    }
                }

                // The consistency work only runs when a device value was actually taken over.
                // Otherwise the domain values did not change.
                if (anyDeviceChangeExists)
                {
                    List<DataName> parameterModifiedDirectlyForConsistency = new List<DataName>();

                    // This throws InconsistentDomainParameterException if the stored values cannot
                    // be resolved by themselves. In that case no events are queued, since the
                    // throw happens before RaiseEvents.
                    Dictionary<DataName, BaseParameter> modelParameterWhichChangedForConsistency = CheckDomainModelParameterForConsistency();
                    foreach (DataName name in modelParameterWhichChangedForConsistency.Keys)
                    {
                        // The name is added first and taken out again if applying the copy turns
                        // out to change nothing.
                        parameterChangedDueToDependency.Add(name);
                        //im Domainmodel einfach den veränderten Wert auf die bestehenden Para setzen
                        switch (Parameter[name].SetDomainValuesFromOtherDomainValues(modelParameterWhichChangedForConsistency[name]))
                        {
                            case SetDomainResult.ValueChangedUserUndone:
                            case SetDomainResult.ValueChangedUserChanged:
                                parameterModifiedDirectlyForConsistency.Add(name);
                                break;
                            case SetDomainResult.NoChange:
                                parameterChangedDueToDependency.Remove(name);
                                break;
                            case SetDomainResult.ValueChanged: break;
                            default: throw new InvalidProgramException(Resources.InvalidCase);
                        }
                    }

                    // Pending user changes that now conflict with the new domain values are undone
                    // or adjusted here.
                    parameterModifiedDirectlyForConsistency.AddRange(ModifyCurrentParametersToBeConsistent());

                    foreach (DataName name in parameterModifiedDirectlyForConsistency)
                    {
                        // A parameter that still has a user change was adjusted, not undone, so it
                        // is reported as a user change, not as undone.
                        if (Parameter[name].HasUserChange())
                        {
                            if (parameterDeviceTakenAsUserChangeUndone.Contains(name))
                            {
                                parameterDeviceTakenAsUserChangeUndone.Remove(name);
                            }
                            parameterChangedDueToConsistencyReason.Add(name);
                        }
                        else
                        {
                            if (!parameterDeviceTakenAsUserChangeUndone.Contains(name))
                            {
                                parameterDeviceTakenAsUserChangeUndone.Add(name);
                            }
                        }

                    }

                    // The four event kinds are queued in a fixed order, and subscribers receive
                    // them in that order.
                    if (parameterDeviceTakenAsUserChangeUndone.Count > 0)
                    {
                        Dictionary<DataName, Data> changedValues = parameterDeviceTakenAsUserChangeUndone.ToDictionary(i => i, i => Parameter[i].GetParameterAsExchangeData());
                        AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(changedValues), EventType.ParameterChangedByUserUndone));
                    }
                    if (parameterChangedDueToConsistencyReason.Count > 0)
                    {
                        Dictionary<DataName, Data> changedValues = parameterChangedDueToConsistencyReason.ToDictionary(i => i, i => Parameter[i].GetParameterAsExchangeData());
                        AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(changedValues), EventType.ParameterChangedByUser));
                    }
                    if (parameterChangeTakenToDomainModel.Count > 0)
                    {
                        Dictionary<DataName, Data> changedValues = parameterChangeTakenToDomainModel.ToDictionary(i => i, i => Parameter[i].GetParameterAsExchangeData());
                        AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(changedValues), EventType.ParameterOfDeviceTakenToDomainModel));
                    }
                    if (parameterChangedDueToDependency.Count > 0)
                    {
                        Dictionary<DataName, Data> changedValues = parameterChangedDueToDependency.ToDictionary(i => i, i => Parameter[i].GetParameterAsExchangeData());
                        AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(changedValues), EventType.ParameterChangedInDomainDueToDependency));
                    }
                }

                else
                {
                    Logger.Debug("Keine Parameteränderungen vorhanden, die vom Gerät in das Domainmodell übernommen werden mussten.");
                }
            }
            RaiseEvents();
            return anyDeviceChangeExists;
        }

        /// <summary>
        /// Setzt / verändert vom Benutzer geschriebene Parameter-Werte im Domainmodell
        /// </summary>
        /// <param name="parametersToChange">Die zu verändernden Paraneter</param>
        /// <param name="senderId">Änderer: 0 = unbekannt, 2 = UI (immer), 4 = Listener, 8 = SMX, 16 = VC, 32 = Screen2Win, 64 = Windows Sessiongerverwaltung, 128 = Serielle-Schnittstelle, 256 = USB-Schnittstelle</param>
        public void SetParameters(Dictionary<DataName, Data> parametersToChange, uint senderId)
        {
            if (parametersToChange == null)
            {
                // A null dictionary is rejected even when the dependency checks are disabled.
                throw new ArgumentNullException();
            }

            // With the checks disabled, user input bypasses the dependency checks. It is converted
            // and stored as initialisation values, and no ParameterChangedByUser event is raised.
            if (_dependencyChecksDisabled)
            {
                ConvertAllIncomingData(parametersToChange);
                IncomingParameterDuringInitialisation(parametersToChange);
                return;
            }

            // zu verändernde Parameter aus dem gesamten Objekt herausfiltern, um sie vor dem Ändern zu prüfen
            Dictionary<DataName, Data> paraToCheckForChange = new Dictionary<DataName, Data>();
            lock (Parameter)
            {
                // The whole batch is validated before anything changes. An unknown name throws
                // with the model untouched, even if other entries were valid.
                foreach (DataName dataName in parametersToChange.Keys)
                {
                    if (!NamesOfAllParameters.Contains(dataName))
                    {
                        throw new ArgumentException(Resources.UnknownParameter);
                    }

                    // Entries equal to the current value are left out. They neither trigger
                    // dependency checks nor show up in the event.
                    if (!Parameter[dataName].EqualsCurrentValue(parametersToChange[dataName].Value))
                    {
                        paraToCheckForChange.Add(dataName, parametersToChange[dataName]);
                    }
                }

                if (paraToCheckForChange.Count == 0)
                {
                    Logger.Debug("Es gab keine übergebenen Parameter, die Veränderungen hervorgerufen haben.");
                    return;
                }

                // The requested values go onto a copy as user values, so a failed check leaves the
                // live model exactly as it was.
                Dictionary<DataName, BaseParameter> shadowCopy = GenerateShadowCopyOfParameters(paraToCheckForChange);

                List<DataName> parametersChangedByDependencyCheck;
                DataName? parameterWhichDependencyFailed;

                // Either every changed parameter from the copy is applied or, if a dependency
                // fails, none are (ParameterChangeException).
                if (CheckDependenciesOnShadowCopy(shadowCopy, out parametersChangedByDependencyCheck, out parameterWhichDependencyFailed))
                {
                    Dictionary<DataName, Data> dataChangedFullInfo = new Dictionary<DataName, Data>();
                    Dictionary<DataName, Data> dataChangedPreviousInfo = new Dictionary<DataName, Data>();
                    // Requested names that the check did not move are added too, so every
                    // parameter the caller changed is swapped for its copy.
                    foreach (DataName name in
                        paraToCheckForChange.Keys.Where(name => !parametersChangedByDependencyCheck.Contains(name)))
                    {
                        parametersChangedByDependencyCheck.Add(name);
                    }

                    foreach (DataName name in parametersChangedByDependencyCheck)
                    {
                        //im Domainmodell einfach den veränderten Wert auf die bestehenden Para setzen
                        //entferne den alten Wert der Parameters und füge den vorher bei der Prüfung generierten Parameter hinzu
                        Data previousValue = Parameter[name].GetCurrentValueAsExchangeData();
                        // The live object is replaced by the checked copy instead of being
                        // updated, so values the dependency rules set on the copy come across
                        // together.
                        Parameter[name] = shadowCopy[name];

                        //übertrage die geänderten Werte in diesem Objekt in das args-Objekt
                        dataChangedPreviousInfo.Add(name, previousValue);
                        dataChangedFullInfo.Add(name, Parameter[name].GetParameterAsExchangeData());
                    }

                    //elemente zur eventliste hinzufügen
                    if (dataChangedPreviousInfo.Count > 0 && dataChangedFullInfo.Count > 0)
                    {
                        // The senderId goes into the event so subscribers can tell which source
                        // made the change.
                        AddToEventQueue(new EventQueueElement(new ParameterChangedFullInfoEventArgs(dataChangedFullInfo, dataChangedPreviousInfo, senderId), EventType.ParameterChangedByUser));
                    }
                }
                else
                {
                    throw new ParameterChangeException(Resources.InvalidParameter);
                }

            }
            RaiseEvents();
        }

        /// <summary>
        /// Weist einem Parameter einen neuen Wert zu.
        /// </summary>
        /// <param name="name">Der Name des Parameters</param>
        /// <param name="value">Der zugewiesene Wert</param>
        /// <param name="senderId">Änderer: 0 = unbekannt, 2 = UI (immer), 4 = Listener, 8 = SMX, 16 = VC, 32 = Screen2Win, 64 = Windows Sessiongerverwaltung, 128 = Serielle-Schnittstelle, 256 = USB-Schnittstelle</param>
        public void SetParameter(DataName name, Data value, uint senderId)
        {
            Dictionary<DataName, Data> dicData = new Dictionary<DataName, Data> { { name, value } };
            SetParameters(dicData, senderId);
        }

        public void SetParameterToDefaultValue(DataName dataName, uint senderId)
        {
            // Checked here because the indexer on the next line would otherwise fail with
            // KeyNotFoundException before SetParameters could report it.
            if (!NamesOfAllParameters.Contains(dataName))
            {
                throw new ArgumentException(Resources.UnknownParameter);
            }
            // The default goes through the same checked path as any user value, so dependent
            // parameters may be adjusted with it.
            SetParameter(dataName, Parameter[dataName].GetDefaultValueAsExchangeData(), senderId);
        }

        /// <summary>
        /// Gibt ex.-Data eines Parameters zurück
        /// </summary>
        /// <param name="parameter">Der Name des gewünschten Parameters</param>
        /// <returns>Gewünschter ex.-Data-Parameter</returns>
        public Data GetParameterData(DataName parameter)
        {
            Dictionary<DataName, Data> parameters = GetParameters(new List<DataName> { parameter });
            // An unknown name gives null rather than an exception, because GetParameters skips
            // names the model does not have.
            return !parameters.ContainsKey(parameter) ? null : parameters[parameter];
        }

        /// <summary>
        /// Holt die aktuellen Werte für die angegebenen Parameter aus dem Domainmodell
        /// </summary>
        /// <param name="parameterNames">Die Namen der gewünschten Parameter</param>
        /// <returns>Die Werte. Sind zu den angegebenen Namen keine ex.-Data vorhanden (d.h. in diesem Gerät gibt es diese Parameter nicht), so ist der Name nicht enthalten.</returns>
        public virtual Dictionary<DataName, Data> GetParameters(List<DataName> parameterNames)
        {
            if (parameterNames == null)
            {
                throw new ArgumentNullException();
            }
            Dictionary<DataName, Data> resultValues = new Dictionary<DataName, Data>();
            lock (Parameter)
            {
                // Names this device does not have are skipped quietly, so the result can hold
                // fewer entries than were asked for.
                foreach (DataName name in parameterNames.Where(name => Parameter.ContainsKey(name)))
                {
                    resultValues.Add(name, Parameter[name].GetParameterAsExchangeData());
                }
            }
            return resultValues;
        }

        /// <summary>
        /// Holt alle aktuellen Werte aus dem Domainmodell
        /// </summary>
        /// <returns></returns>
        public Dictionary<DataName, Data> GetAllParameters()
        {
            return GetParameters(new List<DataName>(NamesOfAllParameters));
        }

        /// <summary>
        /// Holt alle Werte, die zur Übertragung an Geräte benötigt werden (d.h. ohne TlvTags). 
        /// Die Parameternamen werden allerdings immer noch im DomainModel-Parameternamen-Format gegeben. 
        /// Beispiel @DataName.TimeManualSet nicht DataName.Time
        /// </summary>
        /// <returns></returns>
        /// <exception cref="ParameterChangeException">Wird geworfen, wenn beim Zusammensetzen der Datenzeitstempeln
        /// ein Fehler aufgetreten ist.</exception>
        public Dictionary<DataName, Data> GetAllTransmissionParameters()
        {
            // Stored values are used, not pending user changes, and only the time parameters are
            // converted here. Pressure and counter conversion is not applied.
            Dictionary<DataName, Data> paraToBeSent = GetParameters(new List<DataName>(NamesOfAllParameters));

            if (ConvertSendingTimeParameters(paraToBeSent) == ResultOfParameterCheck.DependencyFailed)
            {
                throw new ParameterChangeException("Fehler: Bei der Konvertierung der zu sendenden Geräteuhrzeitparameter ist ein Fehler aufgetreten.");
            }

            return paraToBeSent;
        }

        #endregion

        #region private Funktionen
        /// <summary>
        /// Wertet Parameter aus, die während der Initialisierung empfangen werden und bei geänderten
        /// Parametern Events im Domainmodell abgesetzt werden
        /// </summary>
        /// <param name="receivendParas">Die empfangenen Parameter</param>
        private void IncomingParameterDuringInitialisation(Dictionary<DataName, Data> receivendParas)
        {
            // A value received again for the same name replaces the earlier one, so the last value
            // received wins.
            foreach (DataName curParaName in receivendParas.Keys)
            {
                if (_parameterToBeInitialised.Contains(curParaName))
                {
                    _parameterToBeInitialised.Remove(curParaName);
                }
                if (_parameterInitialisationValues.ContainsKey(curParaName))
                {
                    _parameterInitialisationValues.Remove(curParaName);
                }
                _parameterInitialisationValues.Add(curParaName, receivendParas[curParaName]);
            }
            // Processing starts once every expected name has arrived. With no interface there is
            // nothing more to wait for, so whatever has been collected is processed at once.
            if (_parameterToBeInitialised.Count == 0 || _communicationInterface == null)
            {
                ProcessInitialisationValues();
            }
        }

        /// <summary>
        /// Wertet beim Initialisierungsprozess empfangene Parameter aus
        /// </summary>
        private void ProcessInitialisationValues()
        {
            // The timer is stopped first so that an elapsed callback cannot start a second
            // processing run.
            _initialisationTimer.Stop();
            lock (Parameter)
            {
                // Received names the model does not know are ignored, not rejected.
                foreach (DataName name in _parameterInitialisationValues.Keys.Where(curDataName => Parameter.Keys.Contains(curDataName)))
                {
                    try
                    {
                        // Device values go straight into the domain. A value outside the allowed
                        // range is rethrown with the parameter name.
                        Parameter[name].SetDomainValue(_parameterInitialisationValues[name].Value);
                    }
                    catch (ParameterValueNotAllowedException ex)
                    {
                        throw new ParameterException(name, ex);
                    }
                }
                // alles konsistent machen
                Dictionary<DataName, BaseParameter> parameterWhichChanged = CheckDomainModelParameterForConsistency();
                foreach (DataName name in parameterWhichChanged.Keys)
                {
                    Parameter[name] = parameterWhichChanged[name];
                }
                // Names still waiting at this point did not arrive in time. The failed event lists
                // them together with the values that did arrive.
                AddToEventQueue(_parameterToBeInitialised.Count > 0 ? new EventQueueElement(new InitialisationFailedEventArgs(_parameterInitialisationValues, _parameterToBeInitialised), EventType.InitialisationFailed) : new EventQueueElement(new ParameterChangedEventArgs(_parameterInitialisationValues), EventType.ParameterInitialisationSuccessful));
                // Both collections are cleared after queuing. This assumes the event arguments do
                // not depend on the live collections afterwards.
                _parameterInitialisationValues.Clear();
                _parameterToBeInitialised.Clear();
            }
            RaiseEvents();
        }

        /// <summary>
        /// Prüft die Abhängigkeit der Parameter im Domainmodell zueinander.
        /// Wird eine Abhängigkeit nicht gefunden, so werden alle fehlerhaften Parameter im DomainModel
        /// an einer Dummyinstanz
        /// vorbei neu gesetzt und die Funktion beendet.
        /// </summary>
        /// <returns>Eine Liste von Parametern deren Werte vom Domainmodell im Zuge der Prüfung auf Konsistenz verändert wurden.</returns>
        /// <exception cref="InconsistentDomainParameterException">Wird geworfen, wenn Parameter im Domainmodell nicht konsistent sind und selbst durch Änderung von
        /// Parameter nicht bereinigt werden können.</exception>
        private Dictionary<DataName, BaseParameter> CheckDomainModelParameterForConsistency()
        {
            Dictionary<DataName, BaseParameter> returnedParameters = new Dictionary<DataName, BaseParameter>();
            //DataNames der Parameter, die bei der Prüfung verändert wurden.
            List<DataName> listOfChangedParameters;
            //DataName des Parameters, bei dessen Prüfung die Dependency fehlgeschlagen ist.
            DataName? parameterWhichDependencyFailed;

            // Only stored values are checked. User changes are removed from the copy, so pending
            // edits cannot cause or hide a conflict.
            Dictionary<DataName, BaseParameter> shadowCopy = GenerateShadowCopyOfParameters(null);

            foreach (BaseParameter curPara in shadowCopy.Values)
            {
                curPara.UndoUserChange();
            }

            // If the stored values themselves break a rule, the whole set of copy values goes into
            // the exception for diagnosis.
            if (!CheckDependenciesOnShadowCopy(shadowCopy, out listOfChangedParameters, out parameterWhichDependencyFailed))
            {
                Dictionary<DataName, Data> metaData = shadowCopy.ToDictionary(i => i.Key, i => i.Value.GetParameterAsExchangeData());

                DataName[] listWithPossiblyFailedParameter;
                // The failing name is optional. The exception then gets an empty array, not null.
                if (parameterWhichDependencyFailed != null)
                {
                    listWithPossiblyFailedParameter = new[] { (DataName)parameterWhichDependencyFailed };
                }
                else
                {
                    listWithPossiblyFailedParameter = new DataName[0];
                }

                Logger.Error("Parameterabhängigkeiten in den DomainModel-Parametern konnten nicht aufgelöst werden!" + Environment.NewLine + string.Join(",", listWithPossiblyFailedParameter));

                throw new InconsistentDomainParameterException(metaData, listWithPossiblyFailedParameter);
            }

            if (listOfChangedParameters.Count == 0)
            {
                return returnedParameters;
            }

            List<DataName> parameterWhichChanged = new List<DataName>();
            foreach (DataName curPara in listOfChangedParameters)
            {
                // A copy that now has a user value change shows that a rule had to move a stored
                // value. Any such parameter makes the domain count as inconsistent.
                if (shadowCopy[curPara].HasUserValueChange())
                {
                    parameterWhichChanged.Add(curPara);
                }
                // Changes that do not alter the value are taken into the copy's domain and
                // returned for the caller to apply.
                shadowCopy[curPara].TakeUserChangeToDomain();
                returnedParameters.Add(curPara, shadowCopy[curPara]);
            }

            if (parameterWhichChanged.Count == 0)
            {
                return returnedParameters;
            }

            Dictionary<DataName, Data> metaData2 = shadowCopy.ToDictionary(i => i.Key, i => i.Value.GetParameterAsExchangeData());

            Logger.Error("Die Parameter des DomainModels müssten verändert werden um alle Abhängigkeiten aufzulösen!" + Environment.NewLine + string.Join(",", parameterWhichChanged));

            throw new InconsistentDomainParameterException(metaData2, parameterWhichChanged.ToArray());
        }

        /// <summary>
        /// Modifiziert die Werte der vorhandenen Parameter im Domain-Modell, um sich gegenseitig nicht
        /// zu widersprechen.
        /// Wurde der Wert eines Parameters verändert, so wird der vorherige Wert des Parameters undone,um
        /// die Funktion der Veränderung in der ApplicationLayer zu rechtfertigen
        /// </summary>
        /// <returns>die DataNames der geänderten Parameter</returns>
        /// <exception cref="InvalidProgramException">Wird geworfen, wenn die Prüfung der Parameterabhängkeit nach
        ///  10 Schleifendurchgäng immer noch aktiv ist.</exception>
        private IEnumerable<DataName> ModifyCurrentParametersToBeConsistent()
        {
            Dictionary<DataName, BaseParameter> shadowCopy;
            //DataName der paras, die bereits in einer vohergehenden Schleife als Übeltäter ausgemacht wurden.
            //Sie werden von der Prüfung ausgeschlossen. Falls sie weiterhin eine Dependency verletzen wird Ihr Wert in den DefaultValue resettet.
            List<DataName> parametersWhichAreSetCur = new List<DataName>();
            List<DataName> parametersThatHaveToChangedAfterCheck;
            List<DataName> allChangedParameters = new List<DataName>();
            DataName? nameOfParameterWhichDependencyFailed = null;
            int securityLoopCounter = 0;

            do
            {
                // The parameter blamed in the previous pass has its user change undone on every
                // later copy, so each pass rolls back at least one more edit.
                if (nameOfParameterWhichDependencyFailed != null)
                {
                    parametersWhichAreSetCur.Add((DataName)nameOfParameterWhichDependencyFailed);
                    allChangedParameters.Add((DataName)nameOfParameterWhichDependencyFailed);
                }
                // A fresh copy each pass, so adjustments from a failed pass do not carry over.
                shadowCopy = GenerateShadowCopyOfParameters(null);
                foreach (DataName name in parametersWhichAreSetCur)
                {
                    shadowCopy[name].UndoUserChange();
                }
                if (CheckDependenciesOnShadowCopy(shadowCopy, out parametersThatHaveToChangedAfterCheck, out nameOfParameterWhichDependencyFailed))
                {
                    break;
                }                
            }
            while (securityLoopCounter++ < 10);

            //nach 10 mal löschen der Benutzeränderung sollten die Parameter
            //eigentlich immer gültige Werte annehmen können. Tun sie das nicht, so werden alle auf ihren Defaultwert
            //gestellt
            if (securityLoopCounter >= 10)
            {
                Logger.Warn("Die Parameterschleife wurde durch den Securitycounter beendet. Die Parameter konnten nicht in der erwarteten Anzahl an Durchläufen überprüft werden");
                foreach (KeyValuePair<DataName, BaseParameter> curPara in shadowCopy.Where(i => i.Value.HasUserChange()))
                {
                    parametersWhichAreSetCur.Add(curPara.Key);
                    allChangedParameters.Add(curPara.Key);
                }
            }
            // eigentliche Wertänderung der Parameters setzen
            foreach (DataName name in parametersWhichAreSetCur)
            {
                Parameter[name].UndoUserChange();
            }
            // änderungen in diesem Domainmodell in der Listparameter aufnehmen.
            // parametersWhichAreSetCur beinhalten die Parameters, bei deren Veränderung in den Defaultwert eine Unstimmigkeit
            // aufgetreten ist. Diese Parameters dürfen an dieser Stelle ignoriert werden.
            foreach (DataName name in (parametersThatHaveToChangedAfterCheck ?? new List<DataName>()).Where(i => !Parameter[i].Equals(shadowCopy[i])))
            {
                Parameter[name] = shadowCopy[name];
                if (!allChangedParameters.Contains(name))
                {
                    allChangedParameters.Add(name);
                }
            }

            return allChangedParameters;
        }
        /// <summary>
        /// Fügt eine Änderung der EventQueue hinzu
        /// </summary>
        /// <param name="element">Das Element, welches der Queue hinzugefügt werden soll</param>
        private void AddToEventQueue(EventQueueElement element)
        {
            // The queue has its own lock, separate from Parameter, so events can be queued from
            // any handler thread.
            lock (_eventQueue)
            {
                _eventQueue.Enqueue(element);
            }
        }

        /// <summary>
        /// Führt alle Events, die durch Parameteränderungen hervorgerufen wurden aus.
        /// Die _processEventQueue Variable muss unbedingt gesetzt werden, sonst erhält man rekursiv die gleichen
        /// Events. Nach der Ausführung wird _processEventQueue wieder auf false gesetzt
        /// </summary>
        private void RaiseEvents()
        {
            // Only one caller drains the queue at a time. A handler that causes another
            // RaiseEvents call only enqueues, and the outer loop delivers those events afterwards,
            // in order.
            bool process;

            lock (_eventQueue)
            {
                if (!_processEventQueue && _eventQueue.Count > 0)
                {
                    _processEventQueue = true;
                    process = true;
                }
                else process = false;
            }

            // Another call is already draining, or there is nothing to send. The queued elements
            // are delivered by that other call.
            if (!process)
            {
                return;
            }
            bool loop;
            lock (_eventQueue)
            {
                loop = _eventQueue.Count > 0;
                if (loop == false)
                {
                    _processEventQueue = false;
                    Logger.Warn("Bei der Synchronisierung der EventQueue ist ein Programmierfehler aufgetreten, der nicht zu einem Fehlverhalten führt, jedoch nicht vorgesehen ist.");
                }
            }
            // Handlers run outside every lock, so they can call back into the model without
            // deadlocking.
            while (loop)
            {
                EventQueueElement element;
                lock (_eventQueue)
                {
                    element = _eventQueue.Dequeue();
                }
                // An exception thrown by a handler clears _processEventQueue before it is passed
                // on, so a later RaiseEvents call delivers the remaining events.
                try
                {
                switch (element.Type)
                {
                    case EventType.ParameterChangedByDevice: ParameterChangedByDevice.Raise(this, element.Argument); break;
                    case EventType.ParameterChangedByDeviceUndone: ParameterChangedByDeviceUndone.Raise(this, element.Argument); break;
                    case EventType.ParameterChangedByUser: ParameterChangedByUser.Raise(this, element.Argument); break;
                    case EventType.ParameterChangedByUserUndone: ParameterChangedByUserUndone.Raise(this, element.Argument); break;
                    case EventType.ParameterOfDeviceTakenToDomainModel: ParameterOfDeviceTakenToDomainModel.Raise(this, element.Argument); break;
                    case EventType.ParameterWrittenToDevice: ParameterWrittenToDevice.Raise(this, element.Argument); break;
                    case EventType.ParameterValuesReset: ParameterValuesReset.Raise(this, element.Argument); break;
                    case EventType.ParameterChangedInDomainDueToDependency: ParameterChangedInDomainDueToDependency.Raise(this, element.Argument); break;
                    case EventType.ParameterInitialisationSuccessful: InitialisationSuccessful.Raise(this, element.Argument); break;
                    // Only this element type carries the derived InitialisationFailedEventArgs.
                    // The cast gives null for any other argument.
                    case EventType.InitialisationFailed: InitialisationFailed.Raise(this, element.Argument as InitialisationFailedEventArgs); break;
                    default: throw new InvalidEnumArgumentException(Resources.UnknownEventTypeInQueue);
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
                    // The flag is cleared in the same lock in which the queue is found empty. An
                    // element queued just after that starts a new drain.
                    loop = _eventQueue.Count > 0;
                    if (loop == false)
                    {
                        _processEventQueue = false;
                    }
                }
            }
        }

        /// <summary>
        /// Generiert eine Schattenkopie einer Liste von Parametern (refernzweise getrennte Parameter)
        /// </summary>
        /// <param name="replaceParameter">Falls die Schattenkopie einen anderen Wert als die RealKopie enthalten soll -> das DataName Element muss vorhanden sein</param>
        /// <returns>Liste der Schattenkopien</returns>
        internal Dictionary<DataName, BaseParameter> GenerateShadowCopyOfParameters(Dictionary<DataName, Data> replaceParameter = null)
        {
            Dictionary<DataName, BaseParameter> parameterShadowCopy = new Dictionary<DataName, BaseParameter>();
            foreach (DataName name in Parameter.Keys)
            {
                try
                {
                    // Each entry is a separate copy, so changes on the shadow copy do not reach
                    // the live model until the copy is assigned back.
                    parameterShadowCopy.Add(name, Parameter[name].GetShadowCopy());
                    if (replaceParameter != null)
                    {
                        if (replaceParameter.ContainsKey(name))
                        {
                            // Replacement values are applied as user values without further
                            // checks. A value outside the allowed range is rethrown with the
                            // parameter name.
                            parameterShadowCopy[name].SetUserValue(replaceParameter[name].Value, false);
                        }
                    }
                }
                catch (ParameterValueNotAllowedException ex)
                {
                    throw new ParameterException(name, ex);
                }
            }
            return parameterShadowCopy;
        }

        /// <summary>
        /// Gibt den zum StepWidth passenden Wert zurück. Dabei soll aber von unten gerundet werden
        /// </summary>
        /// <param name="valueToBeChanged">Der ursprüngliche Wert</param>
        /// <param name="stepWidth">Die Schrittbreite</param>
        /// <param name="absolutMin">Der absolute Minimalwert</param>
        /// <returns>den nach unten gerundeten Wert</returns>
        internal int RoundDownToStepWidth(int valueToBeChanged, int stepWidth, int absolutMin)
        {
            // Rounds down onto the grid that starts at absolutMin. Example: value 23, step 5, min
            // 2: diff 21, 21 % 5 = 1, result 22. A stepWidth of 0 throws DivideByZeroException.
            int diff = (valueToBeChanged - absolutMin);
            // In C#, % takes the sign of the dividend, so for a value below absolutMin the
            // remainder is negative.
            return (valueToBeChanged - (diff % stepWidth));
        }

        /// <summary>
        /// Gibt den zum StepWidth passenden Wert zurück. Dabei soll aber von oben gerundet werden
        /// </summary>
        /// <param name="valueToBeChanged">Der ursprüngliche Wert</param>
        /// <param name="stepWidth">Die Schrittbreite</param>
        /// <param name="absolutMin">Der absolute Minimalwert</param>
        /// <returns>den nach oben gerundeten Wert</returns>
        internal int RoundUpToStepWidth(int valueToBeChanged, int stepWidth, int absolutMin)
        {
            // Rounds up onto the grid that starts at absolutMin. Example: value 23, step 5, min 2:
            // diff 21, remainder 1, add 4, result 27. A value already on the grid, like 22, is
            // returned unchanged.
            int diff = (valueToBeChanged - absolutMin);
            if (diff % stepWidth == 0)
            {
                return valueToBeChanged;
            }
            else
            {
                int modulo = (diff % stepWidth);
                int roundup = stepWidth - modulo;
                return valueToBeChanged + roundup;
            }
        }

        /// <summary>
        /// Setzt einen Parameter auf einen neuen Wert unter Berücksichtigung der gegebenen Minimum und Maximum Werte.
        /// Ändert sich der Wert wird true zurückggeben.
        /// </summary>
        /// <param name="parameter">Der zu überprüfende Parameter</param>
        /// <param name="newValue">Der neue Wert</param>
        /// <param name="currentMin">Das gegebene Minimum</param>
        /// <param name="currentMax">Das gegebene Maximum</param>
        /// <returns>True, wenn sich der Wert geändert hat, false, wenn nicht</returns>
        internal ResultOfParameterCheck CheckAndSetParameterWithLimits(NumberRegular parameter, int newValue, int currentMin, int currentMax)
        {
            // fehlerhafte Fälle
            if (currentMin > currentMax)
            {
                // An empty range, which other parameters may still be moving, is not treated as a
                // failure. The dependency loop runs another pass instead.
                return ResultOfParameterCheck.LaterCheckNecessary;
            }

            //bei überschreiten der Grenzen werden die Werte begrenzt
            if (newValue < currentMin)
            {
                // The value is clamped, not rejected. Example: min 10, max 20, requested 25 gives
                // 20.
                newValue = currentMin;
            }
            if (newValue > currentMax)
            {
                newValue = currentMax;
            }

            // Wert setzen
            if (parameter.SetUserValues(new NrUser(newValue, currentMin, currentMax)) == SetValuesResult.NoChange)
            {
                // The new limits are set together with the value. A result of NoChange means
                // neither changed.
                return ResultOfParameterCheck.NoChange;
            }
            return ResultOfParameterCheck.ParameterChanged;
        }

        /// <summary>
        /// Prüft, ob die Parameter in einem basierten Klassen Abhängig von einander sind
        /// </summary>
        /// <param name="shadowCopy">Die Werte-Schattenkopien der Originalparameter des DomainModels</param>
        /// <param name="listOfChangedParameters">Die DataNames, deren Paraneterobjekt im DomainModel verändert werden müssen, um es den Abhängigkeiten anzupassen</param>
        /// <param name="parameterWhichDependencyFailed">Der Name des Parameters, bei dessen Prüfung die Abhängigkeit verletzt wurde</param>
        /// <returns><c>true</c> wenn die Überprüfung aller Arameter auf ihre funktionale Richtigkeit erfolgreich verläuft andernfalls <c>false</c></returns>
        internal virtual bool CheckDependenciesOnShadowCopy(Dictionary<DataName, BaseParameter> shadowCopy, out List<DataName> listOfChangedParameters, out DataName? parameterWhichDependencyFailed)
        {
            // Passes repeat while any parameter changes or asks for a later check. A pass with no
            // change ends the loop.
            bool granted = true;
            bool checkSuccessful = true;
            listOfChangedParameters = new List<DataName>();
            parameterWhichDependencyFailed = null;
            int securuityLoopCounter = 0;

            // A maximum of ten passes. Rules that keep changing each other count as a program
            // error, not as a failed dependency.
            while (granted && checkSuccessful && securuityLoopCounter++ < 10)
            {
                // zurücksetzen von granted, falls während der Überprüfung Parameters geändert werden
                granted = false;

                foreach (DataName name in shadowCopy.Keys)
                {
                    ResultOfParameterCheck result;

                    try
                    {
                        result = CheckDependencyOfParameter(shadowCopy, name);
                    }
                    catch (ParameterValueNotAllowedException ex)
                    {
                        throw new ParameterException(name, ex);
                    }

                    switch (result)
                    {
                        //Prüfung gescheitert
                        case ResultOfParameterCheck.DependencyFailed:
                            //übergeordnete Schleife beenden
                            checkSuccessful = false;
                            //Dependency verletzt ... hält dieses Element womöglich Schuld?
                            parameterWhichDependencyFailed = name;
                            //Änderungen werden nicht gesetzt (Negativliste)
                            listOfChangedParameters = null;
                            // On failure the list is null, not empty.
                            break;

                        //unstimmigkeit und eine änderung im parameter in der shadowCopy hat stattgefunden
                        case ResultOfParameterCheck.ParameterChanged:
                            // eine änderung wurde vorgenommen, so dass alle Werte nochmals überprüft werden müssen
                            granted = true;
                            if (listOfChangedParameters == null)
                            {
                                break;
                            }
                            // die Änderung aufnehmen. existiert der Wert schon, so soll er entfernt werden
                            // dies ist notwendig, falls der Originalwert einen anderen Wert als die shadowcopy
                            // hat
                            if (listOfChangedParameters.Contains(name))
                            {
                                // A parameter changed twice may be back at its original value. It
                                // then no longer needs to be applied and is removed.
                                if (shadowCopy[name].Equals(Parameter[name]))
                                {
                                    listOfChangedParameters.Remove(name);
                                }
                            }
                            else
                            {
                                listOfChangedParameters.Add(name);
                            }
                            break;

                        // eine erneute Prüfung ist notwendig, da die änderungen des Werts nicht an allen Stellen
                        // stattgefunden haben und somit die Gefahr einer Falschberechnung besteht
                        case ResultOfParameterCheck.LaterCheckNecessary:
                            granted = true;
                            break;
                    }
                }
            }

            // The counter is compared after the loop, so reaching ten passes throws even if the
            // last pass found no change.
            if (securuityLoopCounter >= 10)
            {
                throw new InvalidProgramException(Resources.SecurityLoopCounterHit);
            }

            return checkSuccessful;
        }

        /// <summary>
        /// Prüft die Parameter, die von anderen Parametern abhängigkeit sind. 
        /// Diese Funktion muss jederzeit dann aufrufbar sein, um zu prüfen ob ein Parameter ein Dependency-Error hat
        /// in dieser Methode gibt es für nicht von dependencys abhängige
        /// Das abschließende umsetzen auf die Domaincopy kann nicht über eine virtuelle Funktion passieren, da
        /// die Methode auch für die ShadowCopy der Parameterliste genutzt werden muss. Hier müssen einmal die Werte in die ShadowCopy gesetzt werden
        /// </summary>
        /// <param name="shadowCopy">Die Werte-Schattenkopien der Originalparameter des DomainModels</param>
        /// <param name="parameterToCheck">Die BaseParameter, deren Abhängigkeiten geprüft werden soll.</param>
        /// <returns>Zeigt an, dass die Dependendy des Parameters erfolgreich bearbeitet werden konnte</returns>
        /// in normalen Modell-klassen gibt diese Funktion nur einen NoChange-Wert zurück; wird der hier aufgerufen, so bedeutet es, dass das DomainModel eine falsche Implementierung hat, oder das Modell nicht konsitent ist
        internal virtual ResultOfParameterCheck CheckDependencyOfParameter(Dictionary<DataName, BaseParameter> shadowCopy, DataName parameterToCheck)
        {
            // The base rule set has no dependencies, so every parameter passes unchanged.
            return ResultOfParameterCheck.NoChange;
        }

        /// <summary>
        /// Überprüft, ob alle Werte passen. Einzeln geprüfte Werte können hier in einem Verbund stehen.
        /// </summary>
        /// <param name="sentParameters">Die zu sendenden Para, evt noch im SW-Format umwandeln</param>
        /// <returns></returns>
        internal virtual ResultOfParameterCheck CheckSendDependencies(Dictionary<DataName, Data> sentParameters)
        {
            return ResultOfParameterCheck.NoChange;
        }

        /// <summary>
        /// Überprüft zunächst die empfangenen Parameters und wandelt darin die Rechnereinheiten in der anderen Einheit um (je nach dem welche Einheit gewählt wurde)
        /// </summary>
        /// <param name="incoming"></param>
        /// <exception cref="ParameterChangeException">Wird geworfen, wenn der Daten an das Gerät konvertiert wurden konnte.</exception>
        internal virtual void ConvertAllIncomingData(Dictionary<DataName, Data> incoming)
        {
            // The order is pressure, counters, then time. Each step changes the dictionary in
            // place, and the first failure throws, leaving later conversions undone.
            if (ConvertAllPressureParameters(incoming, Parameter, false) == ResultOfParameterCheck.DependencyFailed)
            {
                throw new ParameterChangeException("Fehler: Bei der Konvertierung der druckeinheitsabhängigen Druckparameter ist ein Fehler aufgetreten.");
            }
            if (ConvertAllCounterParameters(incoming, false) == ResultOfParameterCheck.DependencyFailed)
            {
                throw new ParameterChangeException("Fehler: Bei der Konvertierung der zeiteinheitsabhängigen Zählerparameter ist ein Fehler aufgetreten.");
            }
            if (ConvertReceivingTimeParameters(incoming, Parameter) == ResultOfParameterCheck.DependencyFailed)
            {
                throw new ParameterChangeException("Fehler: Bei der Konvertierung der empfangenen Geräteuhrzeitparameter ist ein Fehler aufgetreten.");
            }
        }

        /// <summary>
        /// Wandelt abschließend die Parameters für den Druck in die HW-Werte um (ja nach gewählter Einheit soll eine andere Einheit übertragen werden)
        /// </summary>
        /// <param name="outgoing"></param>
        /// <exception cref="ParameterChangeException">Wird geworfen, wenn ein Fehler bei der Konvertierung der Daten oder der Prüfung der sendeabhängigen Parameter auftritt.</exception>
        internal virtual void ConvertAllOutgoingData(Dictionary<DataName, Data> outgoing)
        {
            // The same order as for incoming data, followed by the send-specific check on the
            // already converted values.
            if (ConvertAllPressureParameters(outgoing, Parameter, true) == ResultOfParameterCheck.DependencyFailed)
            {
                throw new ParameterChangeException("Fehler: Bei der Konvertierung der zu sendenden, druckeinheitsabhängigen Druckparameter ist ein Fehler aufgetreten.");
            }
            if (ConvertAllCounterParameters(outgoing, true) == ResultOfParameterCheck.DependencyFailed)
            {
                throw new ParameterChangeException("Fehler: Bei der Konvertierung der zu sendenden, zeiteinheitsabhängigen Zählerparameter ist ein Fehler aufgetreten.");
            }
            if (ConvertSendingTimeParameters(outgoing) == ResultOfParameterCheck.DependencyFailed)
            {
                throw new ParameterChangeException("Fehler: Bei der Konvertierung der zu sendenden Geräteuhrzeitparameter ist ein Fehler aufgetreten.");
            }
            if (CheckSendDependencies(outgoing) == ResultOfParameterCheck.DependencyFailed)
            {
                throw new ParameterChangeException("Fehler: Bei der Prüfung sendeabhängiger Parameter ist ein Fehler aufgetreten.");
            }
        }

        /// <summary>
        /// Konvertiert alle druckbasierten Parameter in die jeweils andere Druckeinheit
        /// Falls die Unit der jeweiligen Parameter noch nicht vorhanden ist, so wird diese mit der vorgegebenen Rechnereinheit belegt
        /// </summary>
        /// <param name="sentOrReceivedParameters">Die empfangenen/zusendenden Druckwerte</param>
        /// <param name="modelParameters">Die DomainModel Parameter</param>
        /// <param name="isOutgoingData">True, wenn es sich bei den transferierten Daten um zusendende Paramtere handelt, sonst false.</param>
        /// <returns>NoChange: Es musste nichts geändert werden; ParameterChange: die Parameter wurden verändert; DependencyFailed: es ist ein allgemeiner Fehler aufgetreten</returns>
        internal virtual ResultOfParameterCheck ConvertAllPressureParameters(
            Dictionary<DataName, Data> sentOrReceivedParameters, Dictionary<DataName, BaseParameter> modelParameters, bool isOutgoingData)
        {
            return ResultOfParameterCheck.NoChange;
        }

        /// <summary>
        /// Wandelt die Byte-Devicenamen in eine DataTime um (für den Empfang)
        /// </summary>
        /// <param name="sentOrReceivedParameters">Die empfangenen Daten</param>
        /// <param name="modelParameters"></param>
        /// <returns>NoChange: nichts geändert; ParameterChange: es wurde etwas geändert; DependencyFailed: der umwandlung ist abfot gescheitert</returns>
        internal virtual ResultOfParameterCheck ConvertReceivingTimeParameters(Dictionary<DataName, Data> sentOrReceivedParameters, Dictionary<DataName, BaseParameter> modelParameters)
        {
            return ResultOfParameterCheck.NoChange;
        }

        /// <summary>
        /// Rechnet die Geräteuhrzeitparameter von (DateTime) in die Byte-Devicenamen um (für den Versand).
        /// </summary>
        /// <param name="sentOrReceivedParameters">Die zu sendenden Daten in Rechnerwerten</param>
        /// <returns>NoChange: nichts geändert; ParameterChange: es wurde etwas geändert; DependencyFailed: der umwandlung ist abfot gescheitert</returns>
        internal virtual ResultOfParameterCheck ConvertSendingTimeParameters(Dictionary<DataName, Data> sentOrReceivedParameters)
        {
            return ResultOfParameterCheck.NoChange;
        }

        /// <summary>
        /// Modifiziert die im Domainmodell enthaltene Parameternamenliste so, dass die Namensliste konsistent für
        /// die Kommunikationsschicht ist.
        /// </summary>
        /// <param name="modelParaNames">Eine Liste mit TLV-Parameternamen</param>
        /// <returns>Eine Liste mit Parameter, die im Domainmodell bekanntz sind</returns>
        internal virtual List<DataName> ConvertModelParaNamesForCommunication(List<DataName> modelParaNames)
        {
            // The base model reads exactly its own parameter names. The list passed in is returned
            // as it is.
            return modelParaNames;
        }

        /// <summary>
        /// Externer Funktionsstub in der Zähler in den abgeleiteten Methoden umgerechnet werden (V-, T und V%-Trigger). 
        /// </summary>
        /// <param name="sentOrReceivedParameters">Die Werte der empfangenen oder gesendeten Parameter.</param>
        /// <param name="isOutgoingData">True, wenn es sich bei den transferierten Daten um zusendende Paramtere handelt, sonst false.</param>
        internal virtual ResultOfParameterCheck ConvertAllCounterParameters(Dictionary<DataName, Data> sentOrReceivedParameters, bool isOutgoingData)
        {
            return ResultOfParameterCheck.NoChange;
        }

        #endregion

        #region Functions for special logic
        /// <summary>
        /// Gibt für ein atembasiertes "EnumParaTherapyMode"-BasedPara alle "NrParameters" zurück, die von Druck abhänge. Die Parameters sind davon
        /// </summary>
        /// <param name="therapyModeParameter">Ein atembasiertes "EnumParaTherapyMode" BasedPara</param>
        /// <returns>Eine Liste der jeder modeDataName mit Parameter-Objekt</returns>
        public virtual List<DataName> GetTherapyModeDataNames(DataName therapyModeParameter)
        {
            return null;
        }

        /// <summary>
        /// Gibt für ein atembasiertes "EnumParaTherapyMode"-Parameter alle "NrParameters" zurück, die von Druck abhänge. Die Parameters sind davon
        /// abhänig ob der Modus C, P oder S ist.
        /// </summary>
        /// <param name="therapyModeParameter">Ein atembasiertes "EnumParaTherapyMode" BaseParameter</param>
        /// <param name="domain">The domain.</param>
        /// <returns>
        /// Liste der jeder modeDataName mit Parameter-Objekt
        /// </returns>
        public virtual List<DataName> GetTherapyModeDataNames(DataName therapyModeParameter, Domain domain)
        {
            // The domain argument is ignored here unless a derived model overrides this method.
            return GetTherapyModeDataNames(therapyModeParameter);
        }

        /// <summary>
        /// Ermittelt den entsprechenden Flag-Parameter.
        /// </summary>
        /// <param name="parameter">Name des Parameters.</param>
        /// <returns>Flag-Parameter oder Null</returns>
        public virtual DataName? GetAutoFlagParameter(DataName parameter)
        {
            return null;
        }

        /// <summary>
        /// Ermittelt den entsprechenden Flag-Parameter.
        /// </summary>
        /// <param name="parameter">Name des Parameters.</param>
        /// <returns>Flag-Parameter oder Null</returns>
        public virtual DataName? GetOnFlagParameter(DataName parameter)
        {
            return null;
        }

        /// <summary>
        /// Gibt einen Namen oder mehrere Namen (bei zwei Flags pro Parameter, wie z.B. im Typberater) der zum Boolean-Parameter gehörenden Parameter (Flag und Wert)
        /// </summary>
        /// <param name="boolParameter">Flag-Parameter.</param>
        /// <returns>Namen oder Null</returns>
        public virtual List<DataName> GetCorrespondigParameter(DataName boolParameter)
        {
            return null;
        }

        /// <summary>
        /// Gibt Data im Format des Ger&auml;tes zur&uuml;ck.
        /// </summary>
        /// <param name="parameterName">Der Parametername</param>
        /// <param name="dataToFormat">Die Daten, die formatiert werden sollen</param>
        /// <returns>Format des Ger&auml;tes</returns>
        public virtual Data GetDataInDeviceFormat(DataName parameterName, Data dataToFormat)
        {
            return dataToFormat;
        }

        /// <summary>
        /// Gebe die Zugriffsrechte für einen Parameter zurück
        /// </summary>
        /// <param name="userGroup">Welches Level ist beim Nutzer aktiv</param>
        /// <param name="parameter">ID</param>
        /// <returns>Zugriffsrecht</returns>
        public virtual EnumParaAccessRights? GetAccessRights(ParameterUserGroup userGroup, DataName parameter)
        {
            return null;
        }

        /// <summary>
        /// Gebe die Zugriffsrechte für mehrere Parameter zurück
        /// </summary>
        /// <param name="userGroup">Welches Level ist beim Nutzer aktiv</param>
        /// <param name="parameters">Parameter</param>
        /// <returns>Zugriffsrecht</returns>
        public virtual Dictionary<DataName, EnumParaAccessRights> GetAccessRights(ParameterUserGroup userGroup, List<DataName> parameters)
        {
            return null;
        }
        #endregion

        #region Timer- und Eventhandler
        private void OnDeviceIdentityRead(object sender, DeviceIdentityEventArgs e)
        {
            bool compareResult = false;
            bool setCommunicationInterfaceToNull = false;

            lock (_syncCommunicationInterface)
            {
                if (_communicationInterface != null)
                {
                    // Events are only accepted from the interface currently attached. A stale
                    // sender means it was not unsubscribed.
                    if (_communicationInterface.CommunicationEvents == sender)
                    {
                        compareResult = true;
                        // The identity only counts as the same if both serial number and firmware
                        // version match. Any difference detaches the interface.
                        if (e.DeviceIdentity.SerialNumber == DeviceIdentity.SerialNumber && e.DeviceIdentity.FirmwareVersion == DeviceIdentity.FirmwareVersion)
                        {
                            return;
                        }
                        else
                        {
                            setCommunicationInterfaceToNull = true;
                        }
                    }
                    else
                    {
                        Logger.Warn("Es wurde ein Event von einem CommunicationInterface empfangen, das keinem DomainModel-Eventhandler zugeordnet sein dürfte.");
                    }
                }
            }

            // This also throws when no interface is attached, since compareResult stays false.
            if (!compareResult)
            {
                throw new InvalidOperationException(Resources.InvalidEventSender);
            }

            if (!setCommunicationInterfaceToNull)
            {
                return;
            }

            Logger.Warn("Es wurde eine ungültige DeviceID von dem CommunicationInterface gefunden, die nicht zu diesem DomainModel passt.");

            // Detaching goes through the setter, outside the lock taken above, so the unsubscribe
            // and clearing run under that lock only once.
            CommunicationInterface = null;

            // Raised after detaching, so subscribers see a model that no longer has an interface.
            DeviceIdentityChanged.Raise(this, new EventArgs());
        }

        private void OnDeviceParameterChanged(object sender, DeviceParameterChangedEventArgs e)
        {
            lock (_syncCommunicationInterface)
            {
                if (_communicationInterface != null)
                {
                    if (_communicationInterface.CommunicationEvents == sender)
                    {
                        // A change reported by the device triggers a full re-read. The answers
                        // arrive through OnParameterRead as device changes.
                        List<DataName> dataNames = ConvertModelParaNamesForCommunication(new List<DataName>(NamesOfAllParameters));
                        if (dataNames.Count > 0)
                        {
                            _communicationInterface.ReadParameters(dataNames);
                        }
                        return;
                    }
                    Logger.Warn("Es wurde ein Event von einem CommunicationInterface empfangen, das keinem DomainModel-Eventhandler zugeordnet sein dürfte.");
                }
            }

            // Reached both with no interface and with a foreign sender.
            throw new InvalidOperationException(Resources.InvalidEventSender);
        }

        private void OnParameterRead(object sender, ReadParameterEventArgs e)
        {
            Dictionary<DataName, Data> changedParameter = new Dictionary<DataName, Data>();
            Dictionary<DataName, Exception> notReadParameter = new Dictionary<DataName, Exception>();

            lock (_syncCommunicationInterface)
            {
                if (_communicationInterface == null)
                {
                    // A reply to an interface that was detached in the meantime is dropped without
                    // error.
                    return;
                }
                if (_communicationInterface.CommunicationEvents == sender)
                {
                    if (e.NotReadParameter != null)
                    {
                        notReadParameter = e.NotReadParameter;
                    }
                    if (e.Datas != null)
                    {
                        changedParameter = e.Datas;
                    }
                }
                else
                {
                    throw new InvalidOperationException(Resources.InvalidEventSender);
                }
            }

            foreach (DataName name in notReadParameter.Keys)
            {
                Logger.Error("Fehler. Der folgende Parameter wurde nicht vom Gerät übertragen: " + name, notReadParameter[name]);
            }

            // Every missing parameter is logged first, then the whole reply is rejected, and none
            // of its values are applied.
            if (notReadParameter.Count > 0)
            {
                throw new InvalidProgramException(Resources.ParameterReadingFailed);
            }
            // Device units are converted before anything is compared with or stored in the model.
            ConvertAllIncomingData(changedParameter);

            //Sollen die Parameters durch Initialisierung gesetzt werden
            lock (_parameterToBeInitialised)
            {
                // While initialisation is pending, the values are collected, not applied as device
                // changes, and no change events are raised.
                if (_parameterToBeInitialised.Count > 0)
                {
                    IncomingParameterDuringInitialisation(changedParameter);
                    return;
                }
            }

            //setzen der Werte im DomainModel
            Dictionary<DataName, Data> parameterChangedByDevice = new Dictionary<DataName, Data>();
            Dictionary<DataName, Data> parameterChangedByDeviceUser = new Dictionary<DataName, Data>();
            lock (Parameter)
            {
                foreach (DataName name in changedParameter.Keys)
                {
                    //setze den Parameter in der Paraliste
                    try
                    {
                        // The result tells whether the device value is new, or whether it reverted
                        // a pending device change. Other results raise no event.
                        switch (Parameter[name].SetDeviceValue(changedParameter[name].Value))
                        {
                            case SetValuesResult.ValuesChanged:
                                parameterChangedByDevice.Add(name, Parameter[name].GetParameterAsExchangeData());
                                break;
                            case SetValuesResult.ValuesChangeUndone:
                                parameterChangedByDeviceUser.Add(name, Parameter[name].GetParameterAsExchangeData());
                                break;
                        }
                    }
                    catch (ParameterValueNotAllowedException ex)
                    {
                        throw new ParameterException(name, ex);
                    }
                }
                if (parameterChangedByDevice.Count > 0)
                {
                    AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(parameterChangedByDevice), EventType.ParameterChangedByDevice));
                }
                if (parameterChangedByDeviceUser.Count > 0)
                {
                    AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(parameterChangedByDeviceUser), EventType.ParameterChangedByDeviceUndone));
                }
            }
            RaiseEvents();
        }

        private void OnParameterSent(object sender, SentParameterEventArgs e)
        {
            Dictionary<DataName, Data> parameterChangedByDevice = null;
            bool success;

            lock (_syncCommunicationInterface)
            {
                if (_communicationInterface == null)
                {
                    return;
                }
                if (_communicationInterface.CommunicationEvents == sender)
                {
                    if (e.ParameterChangedByDevice != null)
                    {
                        parameterChangedByDevice = e.ParameterChangedByDevice;
                    }
                    success = e.Success;
                }
                else
                {
                    throw new InvalidOperationException(Resources.InvalidEventSender);
                }
            }
            // On failure nothing is taken into the domain. Pending user changes remain and can be
            // sent again.
            if (success)
            {
                lock (Parameter)
                {
                    List<DataName> parameterChangeTakenToDomainModel = new List<DataName>();
                    List<DataName> parameterDeviceTakenAsUserChangeUndone = new List<DataName>();

                    // Every pending user change is now stored. A device change on the same
                    // parameter is dropped, because the value sent replaced it.
                    foreach (KeyValuePair<DataName, BaseParameter> parameterToSend in Parameter)
                    {
                        switch (parameterToSend.Value.TakeUserChangeToDomain())
                        {
                            case TakeUserChangeToDomainResult.UserValueToDomain:
                                if (parameterToSend.Value.HasDeviceValueChange())
                                {
                                    parameterToSend.Value.UndoDeviceChange();
                                    parameterDeviceTakenAsUserChangeUndone.Add(parameterToSend.Key);
                                }
                                else
                                {
                                    parameterChangeTakenToDomainModel.Add(parameterToSend.Key);
                                }
                                break;
                            case TakeUserChangeToDomainResult.UserValueToDomainDeviceUndone:
                                parameterDeviceTakenAsUserChangeUndone.Add(parameterToSend.Key);
                                break;
                            case TakeUserChangeToDomainResult.NoChange:
                                break;
                            default: throw new InvalidProgramException(Resources.InvalidCase);
                        }
                    }

                    if (parameterChangedByDevice != null)
                    {
                        foreach (KeyValuePair<DataName, Data> curParameter in parameterChangedByDevice)
                        {
                            // Parameter einer Gruppe ohne zugeordneten Wertesatz werden ignoriert
                            TlvParameterGroup? parameterGroup = TlvDataNameMapping.GetTlvParameterGroupFromDataName(curParameter.Key);
                            if (parameterGroup.HasValue && !TlvDataNameMapping.TlvParameterGroupToValuesSetName.ContainsKey(parameterGroup.Value))
                            {
                                continue;
                            }

                            // The device ended up with a value other than the one sent. The device
                            // value is stored directly and reported with the written parameters.
                            if (Parameter.ContainsKey(curParameter.Key) && !Parameter[curParameter.Key].EqualsCurrentValue(curParameter.Value.Value))
                            {
                                Logger.Error("Parameter " + curParameter.Key + " wurde unerwartet vom Gerät geändert.");

                                Parameter[curParameter.Key].SetDomainValue(curParameter.Value.Value);
                                // auf Master-Ebene ändern
                                if (!parameterChangeTakenToDomainModel.Contains(curParameter.Key))
                                {
                                    parameterChangeTakenToDomainModel.Add(curParameter.Key);
                                }
                            }
                        }
                    }

                    List<DataName> parameterModifiedDirectlyForConsistency = new List<DataName>();

                    // As in TakeDeviceChangesToDomainModel, the stored values are made consistent
                    // first, and after that the remaining pending user changes.
                    Dictionary<DataName, BaseParameter> modelParameterWhichChangedForConsistency = CheckDomainModelParameterForConsistency();
                    foreach (DataName name in modelParameterWhichChangedForConsistency.Keys)
                    {
                        parameterChangeTakenToDomainModel.Add(name);
                        //im Domainmodel einfach den veränderten Wert auf die bestehenden Para setzen
                        switch (Parameter[name].SetDomainValuesFromOtherDomainValues(modelParameterWhichChangedForConsistency[name]))
                        {
                            case SetDomainResult.ValueChangedUserUndone:
                            case SetDomainResult.ValueChangedUserChanged:
                                parameterModifiedDirectlyForConsistency.Add(name);
                                break;
                            case SetDomainResult.NoChange:
                                parameterChangeTakenToDomainModel.Remove(name);
                                break;
                            case SetDomainResult.ValueChanged: break;
                            default: throw new InvalidProgramException(Resources.InvalidCase);
                        }
                    }

                    parameterModifiedDirectlyForConsistency.AddRange(ModifyCurrentParametersToBeConsistent());

                    // Only parameters that still have a user change and are not already reported
                    // as written get the dependency event, so no parameter appears in both.
                    List<DataName> paraChangedDueToConsistencyButUnhandled =
                        parameterModifiedDirectlyForConsistency.Where(
                            i => Parameter[i].HasUserChange() && !parameterChangeTakenToDomainModel.Contains(i)).ToList();
                    if (parameterChangeTakenToDomainModel.Count > 0)
                    {
                        Dictionary<DataName, Data> changedValues = parameterChangeTakenToDomainModel.Distinct().ToDictionary(i => i, i => Parameter[i].GetParameterAsExchangeData());
                        AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(changedValues), EventType.ParameterWrittenToDevice));
                    }
                    if (paraChangedDueToConsistencyButUnhandled.Count > 0)
                    {
                        Dictionary<DataName, Data> changedValues = paraChangedDueToConsistencyButUnhandled.ToDictionary(i => i, i => Parameter[i].GetParameterAsExchangeData());
                        AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(changedValues), EventType.ParameterChangedInDomainDueToDependency));
                    }
                    if (parameterDeviceTakenAsUserChangeUndone.Count > 0)
                    {
                        Dictionary<DataName, Data> changedValues = parameterDeviceTakenAsUserChangeUndone.ToDictionary(i => i, i => Parameter[i].GetParameterAsExchangeData());
                        AddToEventQueue(new EventQueueElement(new ParameterChangedEventArgs(changedValues), EventType.ParameterChangedByDeviceUndone));
                    }
                }
                RaiseEvents();
                return;
            }

            Logger.Error("Es konnten nicht alle Parameter an das Gerät übertragen werden.");
            // The message box blocks the calling thread until it is closed. It is shown in
            // English, not from the resources.
            MessageBox.Show("Parameters could not be sent to the ventilator. Please check the connection between PC and ventilator and that no parameters are currently edited on the ventilator.",
                "Transmission failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Wird aufgerufen, wenn der Timer abgelaufen ist, ohne die Initialisierung vollständig gemacht zu haben
        /// </summary>
        /// <param name="sender">CommunicationInterface</param>
        /// <param name="e">Argument</param>
        private void OnInitialisationTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Locks the same list object as OnParameterRead, so a late reply and the timeout
            // cannot both finish the initialisation.
            lock (_parameterToBeInitialised)
            {
                // Entries still missing after the timeout end the initialisation with whatever has
                // arrived, and InitialisationFailed is raised.
                if (_parameterToBeInitialised.Count > 0)
                {
                    ProcessInitialisationValues();
                    return;
                }

                // With nothing missing the initialisation already completed, so the timer is only
                // stopped.
                _initialisationTimer.Stop();
                Logger.Warn("Der Initialisierunsg-Timer ist abgelaufen, obwohl die Initialisierung erfolgreich war.");
            }
        }
        #endregion

        #region ClassHelper
        /// <summary>
        /// One value per public change event. RaiseEvents maps each value to its event, and an
        /// unknown value throws InvalidEnumArgumentException.
        /// </summary>
        private enum EventType
        {
            /// <summary>
            /// Beschreibt <see cref="ParameterWrittenToDevice"/>
            /// </summary>
            ParameterWrittenToDevice,
            /// <summary>
            /// Beschreibt <see cref="ParameterOfDeviceTakenToDomainModel"/>
            /// </summary>
            ParameterOfDeviceTakenToDomainModel,
            /// <summary>
            /// Beschreibt <see cref="ParameterChangedByUser"/>
            /// </summary>
            ParameterChangedByUser,
            /// <summary>
            /// Beschreibt <see cref="ParameterChangedByUserUndone"/>
            /// </summary>
            ParameterChangedByUserUndone,
            /// <summary>
            /// Beschreibt <see cref="ParameterChangedByDevice"/>
            /// </summary>
            ParameterChangedByDevice,
            /// <summary>
            /// Beschreibt <see cref="ParameterChangedByDeviceUndone"/>
            /// </summary>
            ParameterChangedByDeviceUndone,
            /// <summary>
            /// Beschreibt <see cref="ParameterValuesReset"/>
            /// </summary>
            ParameterValuesReset,
            /// <summary>
            /// Beschreibt <see cref="ParameterChangedInDomainDueToDependency"/>
            /// </summary>
            ParameterChangedInDomainDueToDependency,
            /// <summary>
            /// Beschreibt <see cref="InitialisationSuccessful"/>
            /// </summary>
            ParameterInitialisationSuccessful,
            /// <summary>
            /// Beschreibt <see cref="InitialisationFailed"/>
            /// </summary>
            InitialisationFailed,
        }

        /// <summary>
        /// A queue entry pairs the arguments with the event they belong to, so one queue keeps the
        /// order across all event kinds.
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

        /// <summary>
        /// Results of a single dependency check or conversion. DependencyFailed rejects the whole
        /// set, while ParameterChanged and LaterCheckNecessary each trigger another pass.
        /// </summary>
        internal enum ResultOfParameterCheck
        {
            NoChange,
            ParameterChanged,
            DependencyFailed,
            LaterCheckNecessary
        }
        #endregion
    }
}
