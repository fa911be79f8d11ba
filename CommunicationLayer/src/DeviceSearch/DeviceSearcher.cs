/*
 * Finds devices on USB ports, serial ports and the local network via Zeroconf, and keeps a shared
 * list of the identities in use. One instance is created in the stopped state. It runs either a
 * one-off search through GetAvailableDevices or a repeating search on a timer that Start creates
 * and Stop discards. Each pass probes only ports and hosts not already held by a used identity,
 * waits for the per-port searches, merges new identities by swapping in a copied list, and raises
 * DevicesChanged. Removals come from RemoveIdentity or from connection events, are held as one
 * pending identity, and are applied at the next tick, search or removal.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.Connection.Usb;
using CommunicationLayer.DeviceIdentity;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.EventArgs;
using TaldaLix;
using log4net;
using Zeroconf;
using Timer = System.Timers.Timer;
using EventArgs = System.EventArgs;
using ConnectionType = ExchangeData.DeviceIdentity.ConnectionType;
using static CommunicationLayer.DeviceIdentity.DeviceIdentityDefinitions;
using static ExchangeData.Enums.EnumDevSearcherStatus;

namespace CommunicationLayer.DeviceSearch
{
    /// <summary>
    /// The constructor is private, so the static Instance returned by GetInstance is the only
    /// object, and all callers share its list, timer and status.
    /// </summary>
    public sealed class DeviceSearcher : IDeviceSearcher
    {
        #region Fields

        /// <summary>
        /// Null whenever the searcher is stopped. SetupTimer(true) creates it and SetupTimer(false)
        /// detaches and drops it, so On_Timer_Elapsed uses null-conditional calls on it.
        /// </summary>
        private Timer _timer;
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Guards only reading and replacing the _usedDevices reference. Callers walk the returned
        /// list outside the lock, which is why writers swap in a new copy instead of changing the
        /// list in place.
        /// </summary>
        private static readonly object LockUsedDevices = new object();

        /// <summary>
        /// Holds at most one identity waiting for removal; CheckForRemoving_TimerElapsed removes it
        /// from UsedDevices and clears it.
        /// </summary>
        private IDeviceIdentityOnline _identityToRemove;

        /// <summary>
        /// In seconds; SetupTimer multiplies it by 1000, so the value 1 gives a 1000 ms timer
        /// interval.
        /// </summary>
        private int _searchInterval = 1;
        private List<IDeviceIdentityOnline> _usedDevices = new List<IDeviceIdentityOnline>();

        #endregion

        #region instance

        /// <summary>
        /// Built with false, so the constructor calls Stop. Because the status already starts as
        /// Stop, that call creates no timer and raises no event.
        /// </summary>
        private static readonly DeviceSearcher Instance = new DeviceSearcher(false);

        #endregion

        #region events

        /// <summary>
        /// Carries the UsedDevices reference current when raised; raised after every search pass,
        /// even when nothing changed.
        /// </summary>
        public event EventHandler<DeviceIdentitiesArgs> DevicesChanged;

        public event EventHandler<DeviceSearcherStatusChangedArgs> DeviceSearcherStatusChanged;

        public event EventHandler<Rs232PortsEventArgs> AvailableRs232PortsChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Liste der aktiven, modularisierten Geräte
        /// </summary>
        public List<IDeviceIdentityOnline> UsedDevices
        {
            get
            {
                lock (LockUsedDevices)
                {
                    // Hands out the list itself, not a copy; writers replace it rather than mutate
                    // it.
                    return _usedDevices;
                }
            }
            set
            {
                lock (LockUsedDevices)
                {
                    _usedDevices = value;
                }
            }
        }

        /// <summary>
        /// Timeout für die Suche nach Balanus-ProtocolTypes via Rs232-Verbindungen
        /// </summary>
        public uint Rs232TimeOut { get; set; } = 2000;

        /// <summary>
        /// Filled at construction and replaced by CheckRs232Ports whenever the set of port names on
        /// the machine changes.
        /// </summary>
        public List<string> AvailableRs232Ports { get; private set; }

        /// <summary>
        /// Restriktion of the Rs232Ports that will be checked for connected devices.
        /// When null the device searcher checks all available ports. Otherwise only the serial ports witch a specified name.
        /// </summary>
        private List<string> Rs232PortRestriction { get; set; } = null;

        /// <summary>
        /// Die von der Gerätesuche auf den USB-Ports zu durchsuchenden ProtocolTypes
        /// </summary>
        public ProtocolType SearchProtocolTypes { get; set; } = ProtocolType.Hf_Murr | ProtocolType.Lif | ProtocolType.Balanus | ProtocolType.TLV;

        /// <summary>
        /// Die von der Gerätesuche zu durchsuchenden Verbindungen
        /// </summary>
        public ConnectionType SearchConnectionTypes { get; set; } = ConnectionType.Usb | ConnectionType.Rs232 | ConnectionType.Wlan;

        /// <summary>
        /// Der Status der Gerätesuche
        /// </summary>
        public EnumDevSearcherStatus SearchingStatus { get; private set; } = EnumDevSearcherStatus.Stop;

        #endregion

        #region Constructor

        private DeviceSearcher(bool startSearch = false)
        {
            // Gives CheckRs232Ports a first set to compare against, so the change event fires only
            // for later differences.
            AvailableRs232Ports = SerialPort.GetPortNames().ToList();
            if (startSearch)
                Start();
            else
                Stop();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Fragt den aktuellen Status ab und sucht bei Bedarf Geräte auf den entsprechenden Verbindungen zu;
        /// gibt dann eine Liste der verwalteten Geräte zurück
        /// </summary>
        public IEnumerable<IDeviceIdentity> GetAvailableDevices()
        {
            // While the automatic search runs, returns the current list without probing, so no
            // second pass starts next to the timer's.
            if (SearchingStatus == Search)
                return UsedDevices;

            // Applies a pending removal first, so an identity already queued for removal is not in
            // the result.
            CheckForRemoving_TimerElapsed();

            Log.Info("Einmalige Gerätesuche: an");
            // Must be Search during the pass: EnumerateAllServicesFromAllHosts returns null for
            // any other status, which would drop all network results.
            SearchingStatus = Search;

            SearchAllConnectedDevices();

            Log.Info("Einmalige Gerätesuche: aus");
            SearchingStatus = EnumDevSearcherStatus.Stop;

            return UsedDevices;
        }

        /// <summary>
        /// Restricts the Rs232Ports to search for devices to the passed ports.
        /// </summary>
        /// <param name="ports">The list of COM Ports as string e.g. {COM1, COM2,...}</param>
        public void RestrictRs232Ports(IEnumerable<string> ports)
        {
            // Duplicates are removed, e.g. {COM1, COM1, COM3} becomes {COM1, COM3}. Null lifts the
            // restriction, while an empty list leaves no serial port to test.
            Rs232PortRestriction = ports != null ? ports.Distinct().ToList() : null;
        }

        /// <summary>
        /// Also called by the connection event handlers. The identity stays in UsedDevices until
        /// the next timer tick, GetAvailableDevices or RemoveIdentity call.
        /// </summary>
        public void RemoveIdentity(IDeviceIdentityOnline onlineDeviceIdentity)
        {
            // Only one removal can be pending, so an earlier pending removal is applied before
            // the new one is stored.
            CheckForRemoving_TimerElapsed();
            _identityToRemove = onlineDeviceIdentity;
        }

        /// <summary>
        /// Schaltet die dauerhafte Suche auf allen verfügbaren Verbindungen ein
        /// </summary>
        public void Start()
        {
            // Works from Stop or Pause. Coming from Pause, the timer still exists, so SetupTimer
            // leaves it running unchanged.
            if (SearchingStatus != Search)
            {
                Log.Info("Automatische Suche: an");
                SearchingStatus = Search;
                SetupTimer(true);
                OnDeviceSearcherStatusChanged(Search);
            }
        }

        /// <summary>
        /// Schaltet die dauerhafte Suche auf allen verfügbaren Verbindungen aus; bereits verbundene Geräte werden
        /// weiterhin abgerufen
        /// </summary>
        public void Pause()
        {
            // Only leaves Search. The timer keeps ticking, but On_Timer_Elapsed then only applies
            // pending removals and skips the search.
            if (SearchingStatus == Search)
            {
                Log.Info("Automatische Suche: pausiert");
                SearchingStatus = EnumDevSearcherStatus.Pause;
                OnDeviceSearcherStatusChanged(EnumDevSearcherStatus.Pause);
            }
        }

        /// <summary>
        /// Schaltet die dauerhafte Suche auf allen verfügbaren Verbindungen aus
        /// </summary>
        public void Stop()
        {
            // From Search or Pause, drops the timer, so pending removals are no longer applied by
            // ticks.
            if (SearchingStatus != EnumDevSearcherStatus.Stop)
            {
                Log.Info("Automatische Suche: aus");
                SearchingStatus = EnumDevSearcherStatus.Stop;
                SetupTimer(false);
                OnDeviceSearcherStatusChanged(EnumDevSearcherStatus.Stop);
            }
        }

        #endregion

        public static DeviceSearcher GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Switches the shared instance for every caller, not just for the one asking.
        /// </summary>
        public static DeviceSearcher GetInstance(bool startSearch)
        {
            if (startSearch)
                Instance.Start();
            else
                Instance.Stop();

            return Instance;
        }

        #region Private methods

        /// <summary>
        /// Calling it twice with the same flag does nothing the second time, because it checks
        /// whether _timer already exists or is already null.
        /// </summary>
        private void SetupTimer(bool start)
        {
            if (start)
            {
                if (_timer == null)
                {
                    _timer = new Timer(_searchInterval * 1000);
                    _timer.Elapsed += On_Timer_Elapsed;
                    // A System.Timers.Timer repeats by default and raises Elapsed on a thread-pool
                    // thread, so handlers run in parallel with callers of the public methods.
                    _timer.Start();
                }
            }
            else
            {
                if (_timer != null)
                {
                    _timer.Stop();
                    // Detaching the handler before dropping the reference stops the old timer from
                    // calling On_Timer_Elapsed again.
                    _timer.Elapsed -= On_Timer_Elapsed;
                    _timer = null;
                }
            }
        }

        /// <summary>
        /// Überprüft alle Verbindungen auf vorhandene Modularisierte Geräte
        /// </summary>
        private void SearchAllConnectedDevices()
        {
            Log.Warn("Abrufen der Geräte auf allen Verbindungen");

            // Collects results in the order USB, RS232, network, each only if its flag is set in
            // SearchConnectionTypes.
            var curFoundDeviceIdentities = new List<IDeviceIdentityOnline>();

            // USB-Suche
            if (SearchConnectionTypes.HasFlag(ConnectionType.Usb))
                curFoundDeviceIdentities.AddRange(CheckUsbPorts());

            // COM-Suche
            if (SearchConnectionTypes.HasFlag(ConnectionType.Rs232))
                curFoundDeviceIdentities.AddRange(CheckRs232Ports());

            // Zeroconf-Geräte
            if (SearchConnectionTypes.HasFlag(ConnectionType.Wlan))
            {
                try
                {
                    var zeroconfDeviceIdentities = CheckNetworkConnections();
                    // Runs before the merge, so Wlan identities whose host the browse no longer
                    // reports are dropped from UsedDevices in the same pass.
                    RemoveMissingIdentities_TimerElapsed(zeroconfDeviceIdentities);

                    curFoundDeviceIdentities.AddRange(zeroconfDeviceIdentities);
                }
                catch (Exception ex)
                {
                    // A network failure is only logged; the USB and RS232 results found in this
                    // pass are still merged below.
                    Log.Error("Dehler: Die Netzwerk-Gerätesuche ist fehlgeschlagen. Möglicher Bibliothekenfehler. Klick mich für Details...", ex);
                }
            }

            // Drops identities already in use. Known network hosts are re-added by
            // CheckNetworkConnections as the same objects, so they fall out here and are not added
            // twice.
            curFoundDeviceIdentities = curFoundDeviceIdentities.Except(UsedDevices).ToList();

            if (curFoundDeviceIdentities.Any())
            {
                // The list is changed as a copy that replaces it, so a caller walking the old list
                // is not disturbed.
                lock (LockUsedDevices)
                {
                    // The property getter and setter take the same lock again on this thread,
                    // which a C# lock allows.
                    UsedDevices = new List<IDeviceIdentityOnline>(UsedDevices);
                    UsedDevices.AddRange(curFoundDeviceIdentities);
                }

                foreach (var identity in curFoundDeviceIdentities)
                {
                    // Network identities get no handlers; RemoveMissingIdentities_TimerElapsed
                    // removes them when their host disappears from the browse.
                    if (identity.ConnectionType != ConnectionType.Wlan)
                    {
                        identity.Communication.CommunicationEvents.ConnectionCheckerNotified +=
                            On_ConnectionCheckerNotified;

                        identity.Communication.CommunicationEvents.ConnectionLost +=
                            On_ConnectionLost;
                    }
                }
                Log.Info("Neue Online-Geräte sind hinzugekommen...");
            }

            // Raised on every pass, even when nothing was added, so listeners see the list after
            // each search.
            OnDevicesChanged();
        }

        /// <summary>
        /// Closes the communication of each identity that reports not connected, then lets
        /// RemoveClosedCommunications_TimerElapsed remove every closed one.
        /// </summary>
        private void RemovePausedConnections()
        {
            foreach (var usedDevice in UsedDevices)
            {
                if (!usedDevice.IsConnected)
                    usedDevice.Communication.Close();
            }
            RemoveClosedCommunications_TimerElapsed();
        }

        /// <summary>
        /// Entfernt Geräte von den verwalteten Geräten, die keine aktive Verbindung mehr haben
        /// </summary>
        private void RemoveClosedCommunications_TimerElapsed()
        {
            // The set to remove is taken before the lock, from the list that is current at that
            // moment.
            var identitiesToRemove = UsedDevices.Where(di => di.Communication.Closed).ToList();
            lock (LockUsedDevices)
            {
                UsedDevices = new List<IDeviceIdentityOnline>(UsedDevices);
                UsedDevices.RemoveAll(di => identitiesToRemove.Contains(di));
            }

            if (identitiesToRemove.Any())
                OnDevicesChanged();
        }

        private void CheckForRemoving_TimerElapsed()
        {
            if (_identityToRemove != null)
            {
                lock (LockUsedDevices)
                {
                    UsedDevices = new List<IDeviceIdentityOnline>(UsedDevices);
                    // If the identity is not in the list, a copy is still swapped in and
                    // DevicesChanged is still raised.
                    UsedDevices.Remove(_identityToRemove);
                }
                _identityToRemove = null;
                OnDevicesChanged();
            }
        }

        /// <summary>
        /// Entfernt die Identitäten deren Verbindungstyp Zeroconf ist und von denen nicht im gefundenen Liste ist.
        /// Dieser Methoden wird für den Fall gebraucht, wenn sich das Gerät aus dem Netzwerk abgemeldet wird.
        /// </summary>
        private void RemoveMissingIdentities_TimerElapsed(List<IDeviceIdentityOnline> curFoundZeroConfDeviceIdentities)
        {
            bool needOffDevicesChangedOccured = false;

            // An empty browse result, including the empty list returned after a network error,
            // removes nothing. Example: used {A on Wlan, B on USB} with found {} keeps A; with
            // found {C} it removes A.
            if (curFoundZeroConfDeviceIdentities.Count == 0)
                return;

            var oldUsedDevicesIdentities = new List<IDeviceIdentityOnline>(UsedDevices);
            foreach (var device in UsedDevices)
            {
                if (device.ConnectionType == ConnectionType.Wlan && !curFoundZeroConfDeviceIdentities.Contains(device))
                {
                    oldUsedDevicesIdentities.Remove(device);
                    needOffDevicesChangedOccured = true;
                }
            }

            if (needOffDevicesChangedOccured)
            {
                // Assigned through the property, whose setter takes the lock for the swap.
                UsedDevices = oldUsedDevicesIdentities;
                OnDevicesChanged();
            }
        }

        /// <summary>
        /// Überprüft alle Modularisierten Geräteverbindung via USB
        /// </summary>
        private IEnumerable<IDeviceIdentityOnline> CheckUsbPorts()
        {
            try
            {
                var portDeviceIdentities = new Dictionary<string, UsbDeviceSearch>();
                // Every USB port found here is searched unless a used identity already claims it.
                var usbPortsToSearch = UsbDetectFunctions.GetDevicePorts();

                // Bereits verwaltete USB-Geräte aus der Suche entfernen
                if (UsedDevices?.Count > 0)
                {
                    var usedUsbPorts = new List<ushort>();
                    foreach (var dev in UsedDevices)
                    {
                        // A Source such as "USB3" becomes 3. Sources such as "COM4" or an IP
                        // address do not parse as a number and so exclude no USB port.
                        if (ushort.TryParse(dev.Source?.Replace("USB", ""), out ushort port))
                        {
                            usedUsbPorts.Add(port);
                        }
                    }
                    usbPortsToSearch = usbPortsToSearch.Except(usedUsbPorts).ToList();
                }
                Log.Info(usbPortsToSearch.Count > 0 ? "Suche nach USB-verbundenen Geräten." : "Keine weiteren USB-Geräte gefunden.");
                foreach (var port in usbPortsToSearch)
                {
                    Log.Info($"{port}: suche nach USB-verbundenem Gerät");
                    // One search object per port, started asynchronously and keyed by the port's
                    // text, so all ports are probed in parallel.
                    var deviceSearch = new UsbDeviceSearch(port, SearchProtocolTypes);
                    portDeviceIdentities.Add(port.ToString(), deviceSearch);
                    deviceSearch.AsyncDeviceSearch();
                }
                // Polls every 5 ms until each search reports finished; this loop sets no upper
                // time limit of its own.
                while (portDeviceIdentities.Values.Any(deviceSearch => !deviceSearch.AsyncSearchFinished))
                    Thread.Sleep(5);

                // Die Suchergebnisse ohne Geräteerkennung von der HashMap entfernen...
                foreach (var source in portDeviceIdentities.Keys
                    .Select(source => new { source, deviceSearch = portDeviceIdentities[source] })
                    .Where(a => a.deviceSearch.DeviceSearchResult.DeviceSearchState != DeviceSearchState.DeviceIdentity)
                    .Select(a => a.source)
                    .ToList())
                {
                    portDeviceIdentities.Remove(source);
                }

                foreach (var usbDeviceSearch in portDeviceIdentities.Values)
                {
                    VerifyDeviceIdentity(usbDeviceSearch.DeviceSearchResult.DeviceIdentity);
                }

                // ...und die eigentliche Information zurückgeben
                return portDeviceIdentities.Values.Where(c => c.DeviceSearchResult.DeviceIdentity != null).Select(c => c.DeviceSearchResult.DeviceIdentity)
                    .ToList();
            }
            catch (Exception ex)
            {
                Log.Error("Die Gerätesuche auf den USB-ports schlug fehl.", ex);
                return new List<IDeviceIdentityOnline>();
            }
        }

        /// <summary>
        /// Überprüft alle seriellen Geräteverbindung
        /// </summary>
        private List<IDeviceIdentityOnline> CheckRs232Ports()
        {
            try
            {
                var portDeviceIdentities = new Dictionary<string, Rs232DeviceSearch>();

                List<string> portNamesOfInterest = SerialPort.GetPortNames().ToList();
                // Comparing in both directions catches both added and vanished ports; a pure
                // change of order raises no event.
                if (AvailableRs232Ports.Except(portNamesOfInterest).Any() ||
                    portNamesOfInterest.Except(AvailableRs232Ports).Any())
                {
                    AvailableRs232Ports = portNamesOfInterest;
                    // Listeners get a copy, so changing it does not affect AvailableRs232Ports.
                    OnAvailableRs232PortsChanged(new List<string>(AvailableRs232Ports));
                }

                // Copy of restriction to have restriction for check(in case the check method will change the restriction itself)
                var curRestriction = Rs232PortRestriction?.ToList();

                var portNamesToTest = portNamesOfInterest.ToArray();
                // Example: ports {COM1, COM3} with restriction {COM3, COM7} leaves only COM3 to
                // test.
                portNamesToTest = curRestriction != null ? portNamesToTest.Intersect(curRestriction).ToArray() : portNamesToTest;

                // Filter out the ports used by UsedIdentities
                if (UsedDevices != null && UsedDevices.Count > 0)
                {
                    // Skips any port whose name equals the Source of a used identity, e.g. "COM3"
                    // when a device on COM3 is already in use.
                    portNamesToTest = portNamesToTest.Except(UsedDevices.Select(c => c.Source)).ToArray();
                }
                
                if (portNamesToTest.Length != 0)
                    Log.Info("Suche nach RS232-verbundenen Geräten.");

                foreach (var source in portNamesToTest)
                {
                    // Empty names are skipped, so they get no search object and do not hold up the
                    // wait below.
                    if (!string.IsNullOrEmpty(source))
                    {
                        Log.Info(source + ": suche nach RS232-verbundenem Gerät.");

                        var deviceSearch =
                            new Rs232DeviceSearch(source, SearchProtocolTypes, Rs232TimeOut, false);
                        portDeviceIdentities.Add(source, deviceSearch);

                        deviceSearch.AsyncDeviceSearch();
                    }
                }

                // Waits on AsyncSearchReady in 5 ms steps; with no port to test the loop ends at
                // once.
                while (portDeviceIdentities.Values.Any(deviceSearch => !deviceSearch.AsyncSearchReady))
                    Thread.Sleep(5);

                // Die Suchergebnisse ohne Geräteerkennung von der HashMap entfernen...
                foreach (var source in portDeviceIdentities.Keys
                    .Select(source => new { source, deviceSearch = portDeviceIdentities[source] })
                    .Where(a => a.deviceSearch.DeviceSearchResult.DeviceSearchState != DeviceSearchState.DeviceIdentity)
                    .Select(a => a.source)
                    .ToList())
                {
                    portDeviceIdentities.Remove(source);
                }

                foreach (var rs232DeviceSearch in portDeviceIdentities.Values.ToList())
                {
                    VerifyDeviceIdentity(rs232DeviceSearch.DeviceSearchResult.DeviceIdentity);
                }
                // ...und die eigentliche Information zurückgeben
                return portDeviceIdentities.Values.Where(c => c.DeviceSearchResult.DeviceIdentity != null).Select(c => c.DeviceSearchResult.DeviceIdentity)
                    .ToList();
            }
            catch (Exception ex)
            {
                Log.Error("Die Gerätesuche auf den Rs232(COM)-ports schlug fehl.", ex);
                return new List<IDeviceIdentityOnline>();
            }
        }

        /// <summary>
        /// Überprüft alle Modularisierten Geräteverbindungen via TcpIp
        /// </summary>
        private List<IDeviceIdentityOnline> CheckNetworkConnections()
        {
            try
            {
                List<IDeviceIdentityOnline> curFoundTlvDeviceIdentities = new List<IDeviceIdentityOnline>();
                // Blocks this thread until the browse finishes. An exception in the task arrives
                // wrapped in an AggregateException and is caught below.
                IReadOnlyList<IZeroconfHost> results = Task.Run(() => EnumerateAllServicesFromAllHosts()).Result;

                // Null means the status left Search during the browse, so nothing is reported and
                // no network identity is removed.
                if (results == null) return curFoundTlvDeviceIdentities;

                foreach (IZeroconfHost host in results)
                {
                    if (string.IsNullOrEmpty(host.IPAddress))
                    {
                        Log.Warn("Keine IP-Adresse zum zeroconfHost " + host.DisplayName + "  vorhanden. Ignoriere dieses Gerät.");
                        continue;
                    }

                    // The first property set of the host's "_tlv._tcp.local." service, or null
                    // when the host lacks that service or properties.
                    var properties = host.Services.FirstOrDefault(s => s.Key.Equals("_tlv._tcp.local.")).Value?.Properties.FirstOrDefault();

                    // Weil man die ganzen digitialen IO aus dem Netzwerk einfach neu finden kann.
                    if (UsedDevices.Any(c => !string.IsNullOrEmpty(c.Source) && c.Source.Equals(host.IPAddress)))
                    {
                        // The "Socket" key is matched ignoring case, and its value must exactly
                        // equal the name of ConnectedState. A missing key or missing properties
                        // gives null.
                        var isConnected = properties?.FirstOrDefault(p => p.Key.Equals("Socket",
                            StringComparison.CurrentCultureIgnoreCase)).Value?.Equals(CommunicationLayer.Connection.TcpIp.TcpIpConnectionState.ConnectedState.ToString());
                        var identity = UsedDevices.FirstOrDefault(d => d.Source.Equals(host.IPAddress));
                        // With null the occupation stays as it was. Otherwise the change event
                        // fires only when the value actually flips.
                        if (identity != null && isConnected.HasValue)
                        {
                            if (identity.IsConnectionOccupied != isConnected)
                            {
                                identity.IsConnectionOccupied = (bool)isConnected;
                                identity.Communication.CommunicationEvents?.OnConnectionCheckerOccupationChanged(
                                    new ExchangeData.EventArgs.EventArgs<bool>(identity.IsConnectionOccupied));
                            }

                        }
                        // Reporting the known identity keeps RemoveMissingIdentities_TimerElapsed
                        // from dropping it; the Except in the merge then filters it out.
                        curFoundTlvDeviceIdentities.Add(identity);
                    }
                    else
                    {
                        IDeviceIdentityOnline deviceIdentity = null;

                        // If TLV is not in SearchProtocolTypes, no detection is tried, and each
                        // new host is only logged as having no device.
                        TlvDeviceDetection tlvDeviceDetection = (SearchProtocolTypes & ProtocolType.TLV) == ProtocolType.TLV ? new TlvDeviceDetection() : null;
                        if (tlvDeviceDetection != null)
                        {
                            deviceIdentity = tlvDeviceDetection.DetectDevice(host.IPAddress, ConnectionType.Wlan, properties);
                        }

                        if (deviceIdentity != null)
                        {
                            curFoundTlvDeviceIdentities.Add(deviceIdentity);
                            Log.Info("Host: TLV-Gerät gefunden (" + deviceIdentity + ") An IP-Adresse: " + host.IPAddress);
                        }
                        else
                        {
                            Log.Warn("An IP-Adresse: " + host.IPAddress + " kein Gerät gefunden.");
                        }
                    }
                }

                return curFoundTlvDeviceIdentities;
            }
            catch (Exception ex)
            {
                Log.Error("Die Netzwerk-Gerätesuche aller möglichen TcpIp-Geräteverbindungen schlug fehl.", ex);
                return new List<IDeviceIdentityOnline>();
            }
        }


        private async Task<IReadOnlyList<IZeroconfHost>> EnumerateAllServicesFromAllHosts()
        {
            // Browses for the TLV service type for 2 seconds per scan, with 3 retries spaced 2000
            // ms apart.
            var allZeroconf = await ZeroconfResolver.ResolveAsync("_tlv._tcp.local.", TimeSpan.FromSeconds(2), 3, 2000);

            // Also true during GetAvailableDevices, which sets the status to Search for its
            // one-off pass.
            if (SearchingStatus != Search)
                return null;

            // Keeps only hosts whose TLV service has a property with a fixed marker value; all
            // other hosts are ignored.
            var onlyQuatenoZeroconfs = allZeroconf?.ToList().FindAll(h =>
                h.Services.FirstOrDefault(s => s.Key.Equals("_tlv._tcp.local.")).Value?.Properties
                   ?.FirstOrDefault(v => v.Values.Contains("Quateno")) != null);

            Log.Info($"Gefunde Anzahl Netzwerkgeräte via Zeroconf: {onlyQuatenoZeroconfs?.Count ?? 0}");
            return onlyQuatenoZeroconfs;
        }


        private void On_Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on every tick regardless of status, so queued removals are applied even while
            // paused.
            CheckForRemoving_TimerElapsed();

            if (SearchingStatus != Search)
                return;

            // Stops the timer for the pass, since waiting on USB, serial and network searches can
            // outlast the interval and would otherwise start overlapping passes.
            _timer?.Stop();
            try
            {
                SearchAllConnectedDevices();
                // Reached only when Pause is called on another thread during the pass, since the
                // check above returns early for any status other than Search.
                if (SearchingStatus == EnumDevSearcherStatus.Pause)
                    RemovePausedConnections();
            }
            catch (Exception exc)
            {
                Log.Error(exc.Message, exc);
            }
            // If Stop ran during the pass, _timer is null and the timer stays off.
            _timer?.Start();
        }

        #endregion Private methods

        #region event Handling
        private void On_ConnectionCheckerNotified(object sender, ConnectionCheckerEventArgs e)
        {
            // Other checker messages are ignored; DeviceRemoved only queues the identity for
            // removal.
            if (e.Message == ConnectionCheckerMessage.DeviceRemoved)
                RemoveIdentity(e.DeviceIdentity);
        }

        private void On_ConnectionLost(object sender, IDeviceIdentityOnline e)
        {
            // Acts only when the identity reports not connected: it closes the communication, then
            // queues the identity for removal.
            if (!e.IsConnected)
            {
                e.Communication?.Close();
                RemoveIdentity(e);
            }
        }

        private void OnDevicesChanged()
        {
            // The event args carry the live UsedDevices reference, so later changes arrive as a
            // new list, not as edits to this one.
            DevicesChanged.Raise(this, new DeviceIdentitiesArgs(UsedDevices));
        }

        private void OnDeviceSearcherStatusChanged(EnumDevSearcherStatus deviceSearcherStatus)
        {
            DeviceSearcherStatusChanged.Raise(this, new DeviceSearcherStatusChangedArgs(deviceSearcherStatus));
        }

        private void OnAvailableRs232PortsChanged(List<string> availableRs232Ports)
        {
            AvailableRs232PortsChanged.Raise(this, new Rs232PortsEventArgs(availableRs232Ports));
        }
        #endregion event Handling
    }
}
