using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.DeviceSearch;
using DeviceStandIn;
using DomainModel;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using USBIOCOMLib;

namespace Tests.Online
{
    /// <summary>
    /// The device stand-in started in the test's process, announced in a registry file of its own
    /// and, with usb, offered to the USB driver stand-in; the environment of the process points the
    /// program's search at it.
    /// </summary>
    internal sealed class RunningStandIn : IDisposable
    {
        internal RunningStandIn(bool usb = false, string logFolder = null, Action<StandInDevice> identity = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), "easySET-online-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable(StandInDevice.RegistryVariable, Path.Combine(Folder, "zeroconf.txt"));
            Device = new StandInDevice { LogFolder = logFolder };
            identity?.Invoke(Device);
            Device.Start(0, usb ? 0 : -1);
            Environment.SetEnvironmentVariable(USBIOInterface3Class.DeviceVariable, usb ? "127.0.0.1:" + Device.UsbPort : null);
        }

        internal StandInDevice Device { get; }

        internal string Folder { get; }

        /// <summary>
        /// Runs the device search as DeviceSearchingView does (DevicesChanged, Start) until the
        /// identities of the wanted connection types are listed, then stops it.
        /// </summary>
        internal static List<IDeviceIdentityOnline> Search(params ConnectionType[] connectionTypes)
        {
            var searcher = DeviceSearcher.GetInstance();
            Tests.easySET.EasySetFixture.ForgetClosedWindows(searcher);
            var found = new ManualResetEvent(false);
            List<IDeviceIdentityOnline> devices = null;
            EventHandler<DeviceIdentitiesArgs> onDevicesChanged = (sender, e) =>
            {
                var listed = e.DeviceIdentities.OfType<IDeviceIdentityOnline>().ToList();
                if (connectionTypes.All(type => listed.Any(identity => identity.ConnectionType == type)))
                {
                    devices = listed;
                    found.Set();
                }
            };
            searcher.DevicesChanged += onDevicesChanged;
            searcher.Start();
            try
            {
                found.WaitOne(30000);
            }
            finally
            {
                searcher.DevicesChanged -= onDevicesChanged;
                searcher.Stop();
            }
            return devices;
        }

        /// <summary>The identity of the stand-in that the network search lists.</summary>
        internal static TlvDeviceIdentityOnline SearchOnNetwork()
        {
            return (TlvDeviceIdentityOnline)Search(ConnectionType.Wlan)?.Single(identity => identity.ConnectionType == ConnectionType.Wlan);
        }

        /// <summary>
        /// Loads the found network device as DeviceSearchingView's load button does: the identity read
        /// over TCP completes the announced one, DomainFactory builds the model and its first
        /// parameter read initialises it. Null if the initialisation did not succeed.
        /// </summary>
        internal static ModelController Load(TlvDeviceIdentityOnline identity)
        {
            var identityRead = new ManualResetEvent(false);
            identity.Communication.CommunicationEvents.DeviceIdentityRead += (sender, e) =>
            {
                if (e.DeviceIdentity is TlvDeviceIdentityOnline read && read.SerialNumber == identity.SerialNumber && read.FirmwareVersion == identity.FirmwareVersion)
                {
                    identity.TlvDataList = read.TlvDataList;
                    identity.IdentityData = read.IdentityData;
                    identity.RefreshIdentity();
                    DeviceIdentityDefinitions.VerifyDeviceIdentity(identity);
                    identityRead.Set();
                }
            };
            identity.Communication.ReadDeviceIdentity();
            if (!identityRead.WaitOne(3000))
            {
                return null;
            }

            var model = DomainFactory.CreateDeviceModel(identity, false) as ModelController;
            var initialised = new ManualResetEvent(false);
            model.InitialisationSuccessful += (sender, e) => initialised.Set();
            model.ReadParameterForInit();
            return initialised.WaitOne(10000) ? model : null;
        }

        /// <summary>The user's pending value of an integer parameter of the model; null when none is pending.</summary>
        internal static int? UserValue(IDomainModel model, DataName name)
        {
            return ((global::ExchangeData.Objects.ExtendedIntDataParameter)model.GetParameterData(name)).UserValue;
        }

        public void Dispose()
        {
            // The searcher keeps what it found; the next test's stand-in is a new device.
            var searcher = DeviceSearcher.GetInstance();
            foreach (var identity in searcher.UsedDevices.ToList())
            {
                identity.Communication?.Close();
            }
            searcher.UsedDevices = new List<IDeviceIdentityOnline>();
            Device.Stop();
            Environment.SetEnvironmentVariable(USBIOInterface3Class.DeviceVariable, null);
            Environment.SetEnvironmentVariable(StandInDevice.RegistryVariable, null);
            Directory.Delete(Folder, true);
        }
    }
}
