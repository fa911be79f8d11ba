/*
 * Probes one serial port for a device on a background thread and publishes what it found.
 * AsyncDeviceSearch starts DeviceSearch through a delegate's BeginInvoke. When that finishes,
 * CallbackProcess stores the DeviceSearchResult and then sets AsyncSearchReady, so a caller polls
 * AsyncSearchReady and reads DeviceSearchResult once it turns true. DeviceSearch opens one
 * Rs232Connection, tries the enabled protocols in the fixed order APM, CI, RCI, TLV, stops at the
 * first hit, and closes the connection before returning. Failures become an Exception state in the
 * result instead of being thrown.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using CommunicationLayer.Connection.Rs232;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.Exceptions;
using ExchangeData.DeviceIdentity;
using log4net;

namespace CommunicationLayer.DeviceSearch
{
    internal sealed class Rs232DeviceSearch
    {
        /// <summary>
        /// Both lock objects are static, so every instance of this class shares them; each guards
        /// one of the two fields that the callback thread writes.
        /// </summary>
        private static readonly object LockDeviceSearchResult = new object();

        private static readonly object LockReady = new object();

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string _port = string.Empty;

        /// <summary>
        /// Passed unchanged to the Rs232Connection as its timeout.
        /// </summary>
        private readonly uint _timeOut;

        private readonly ProtocolType _searchProtocolTypes;

        /// <summary>
        /// When true, APM and CI probing is skipped, the flag is forwarded to the RCI probe, and an
        /// RCI identity found by that probe is not taken as the result.
        /// </summary>
        private readonly bool _findRciUpdateDevices;

        /// <summary>
        /// Kept in a field because CallbackProcess needs the same delegate instance to call
        /// EndInvoke.
        /// </summary>
        private PortArgumentDelegate _portArgumentDelegate;

        /// <summary>
        /// Null until CallbackProcess runs; it is written on the callback thread and read by
        /// callers, both under LockDeviceSearchResult.
        /// </summary>
        private DeviceSearchResult _deviceSearchResult;

        private bool _asyncSearchReady;

        internal DeviceSearchResult DeviceSearchResult
        {
            get
            {
                lock (LockDeviceSearchResult)
                {
                    return _deviceSearchResult;
                }
            }
        }

        internal bool AsyncSearchReady
        {
            get
            {
                lock (LockReady)
                {
                    return _asyncSearchReady;
                }
            }
        }

        internal Rs232DeviceSearch(string port, ProtocolType searchProtocolTypes, uint timeOut, bool findRciUpdateDevices = false)
        {
            _port = port;
            _timeOut = timeOut;
            _searchProtocolTypes = searchProtocolTypes;
            _findRciUpdateDevices = findRciUpdateDevices;
        }

        internal void AsyncDeviceSearch()
        {
            // Runs DeviceSearch on a thread-pool thread with the configured port; CallbackProcess
            // is called when it completes.
            _portArgumentDelegate = DeviceSearch;
            _portArgumentDelegate.BeginInvoke(_port, CallbackProcess, null);
        }

        private DeviceSearchResult DeviceSearch(string port)
        {
            Rs232Connection rs232Connection = null;
            var rs232DeviceSearchResult = new DeviceSearchResult();
            try
            {
                rs232Connection = new Rs232Connection(port, _timeOut);

                //Ist Firmswork
                var apmDetectDevice = !_findRciUpdateDevices && (_searchProtocolTypes & ProtocolType.Apm) == ProtocolType.Apm ? new DetectApmDevice() : null;
                // The APM probe exists only when the Apm bit is set in the searched flags and RCI
                // update devices are not searched; a null probe falls through to the CI check.
                if (apmDetectDevice != null && apmDetectDevice.DetectDevice(rs232Connection))
                {
                    rs232DeviceSearchResult.DeviceSearchState = DeviceSearchState.Apm;

                    Log.Info(port + ": APM gefunden");
                }
                else
                {
                    //Ist Bootloader
                    var detectCiDevice = !_findRciUpdateDevices && (_searchProtocolTypes & ProtocolType.Ci) == ProtocolType.Ci ? new DetectCiDevice() : null;
                    // Same rule as for APM: the CI probe needs the Ci bit and a search that is not
                    // for RCI update devices.
                    if (detectCiDevice != null && detectCiDevice.DetectDevice(rs232Connection))
                    {
                        rs232DeviceSearchResult.DeviceSearchState = DeviceSearchState.Ci;

                        Log.Info(port + ": CI-Gerät gefunden");
                    }
                    else
                    {
                        IDeviceIdentityOnline deviceIdentityOnline = null;

                        // A CommunicationTimeOutException from the RCI probe is swallowed so the
                        // TLV probe still runs on the same connection; any other exception ends
                        // the search in the outer catch.
                        try
                        {
                            // Either the Rci or the RciUpdate bit enables the RCI probe.
                            var rciDetectDevice = (_searchProtocolTypes & ProtocolType.Rci) == ProtocolType.Rci || (_searchProtocolTypes & ProtocolType.RciUpdate) == ProtocolType.RciUpdate ? new RciDetectDevice() : null;
                            if (rciDetectDevice != null)
                            {
                                deviceIdentityOnline = rciDetectDevice.DetectDevice(rs232Connection, _findRciUpdateDevices);
                            }
                        }
                        catch (CommunicationTimeOutException)
                        {
                        }
                        ;

                        // With _findRciUpdateDevices set, even a non-null RCI identity is passed
                        // over and the TLV probe runs.
                        if (deviceIdentityOnline != null && !_findRciUpdateDevices)
                        {
                            rs232DeviceSearchResult.DeviceIdentity = deviceIdentityOnline;
                            rs232DeviceSearchResult.DeviceSearchState = DeviceSearchState.DeviceIdentity;

                            Log.Info(port + ": RCI-Gerät gefunden (" + deviceIdentityOnline + ")");
                        }
                        else
                        {
                            IDeviceIdentityOnline tlvDeviceIdentity = null;

                            var tlvDeviceDetection = (_searchProtocolTypes & ProtocolType.Tlv) == ProtocolType.Tlv ? new TlvDeviceDetection() : null;
                            if (tlvDeviceDetection != null)
                            {
                                tlvDeviceIdentity = tlvDeviceDetection.DetectDevice(rs232Connection);
                            }
                            
                            if (tlvDeviceIdentity != null)
                            {
                                rs232DeviceSearchResult.DeviceIdentity = tlvDeviceIdentity;
                                rs232DeviceSearchResult.DeviceSearchState = DeviceSearchState.DeviceIdentity;

                                Log.Info(port + ": TLV-Gerät gefunden (" + tlvDeviceIdentity + ")");
                            }
                            else
                            {
                                // Reached when every enabled probe came back negative, or when no
                                // probe was enabled at all.
                                rs232DeviceSearchResult.DeviceSearchState = DeviceSearchState.NoDevice;

                                Log.Info(port + ": kein Gerät gefunden");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from opening the port or from a probe are stored in the result
                // instead of propagating, so EndInvoke in the callback still returns a result.
                rs232DeviceSearchResult.DeviceSearchState = DeviceSearchState.Exception;
                rs232DeviceSearchResult.Exception = e;

                Log.Error(e.Message + "\n" + e.InnerException + "\n" + e.StackTrace);
            }
            finally
            {
                // The connection is still null here if the Rs232Connection constructor threw.
                if (rs232Connection != null)
                {
                    // A failing Close is only logged, so it cannot replace the result already
                    // built.
                    try
                    {
                        rs232Connection.Close();
                    }
                    catch (Exception e)
                    {
                        Log.Error("Rs232 Verbindung konnte nicht getrennt werden. Es ist ein Fehler aufgetreten.", e);
                    }
                }
            }

            return rs232DeviceSearchResult;
        }

        private delegate DeviceSearchResult PortArgumentDelegate(string port);

        private void CallbackProcess(IAsyncResult result)
        {
            // The result is stored before the ready flag is raised, so a caller that sees
            // AsyncSearchReady true also sees the result.
            lock (LockDeviceSearchResult)
            {
                _deviceSearchResult = _portArgumentDelegate.EndInvoke(result);
            }

            lock (LockReady)
            {
                _asyncSearchReady = true;
            }
        }
    }
}
