/*
 * Probes one USB port for a device on a background thread and publishes what it found.
 * AsyncDeviceSearch starts DeviceSearch through BeginInvoke, and CallbackProcess stores the result
 * before setting AsyncSearchFinished. DeviceSearch reads the port's device descriptor and rejects
 * it unless CheckDescriptionIds accepts it. It then picks exactly one protocol from the product
 * id: 0x82D0 is probed with RCI, 0x82D1 with TLV, and anything else counts as no device. Errors
 * are returned as an Exception state instead of being thrown.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using CommunicationLayer.Connection;
using CommunicationLayer.Connection.Usb;
using CommunicationLayer.DeviceIdentity;
using ExchangeData.DeviceIdentity;
using log4net;

namespace CommunicationLayer.DeviceSearch
{
    internal sealed class UsbDeviceSearch
    {
        /// <summary>
        /// Static, so every instance shares these locks; each guards one of the fields written by
        /// the callback thread.
        /// </summary>
        private static readonly object LockDeviceSearchResult = new object();

        private static readonly object LockReady = new object();

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly ushort _port;

        private readonly ProtocolType _searchProtocolTypes;

        /// <summary>
        /// Kept so CallbackProcess can call EndInvoke on the same delegate that started the search.
        /// </summary>
        private PortArgumentDelegate _portArgumentDelegate;

        private DeviceSearchResult _deviceSearchResult;

        /// <summary>
        /// Set once the callback has stored the result; nothing in this class resets it.
        /// </summary>
        private bool _asyncSearchFinished;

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

        internal bool AsyncSearchFinished
        {
            get
            {
                lock (LockReady)
                {
                    return _asyncSearchFinished;
                }
            }
        }

        internal UsbDeviceSearch(ushort port, ProtocolType searchProtocolTypes)
        {
            _port = port;
            _searchProtocolTypes = searchProtocolTypes;
        }

        internal void AsyncDeviceSearch()
        {
            _portArgumentDelegate = DeviceSearch;
            _portArgumentDelegate.BeginInvoke(_port, CallbackProcess, null);
        }

        private DeviceSearchResult DeviceSearch(ushort port)
        {
            UsbConnection usbConnection = null;
            var usbDeviceSearchResult = new DeviceSearchResult();
            try
            {
                // The descriptor is read before any connection exists; if reading throws, the
                // outer catch reports an Exception state.
                var usbDeviceDescriptor = UsbDetectFunctions.GetDeviceDescriptor(port);
                if (UsbDetectFunctions.CheckDescriptionIds(usbDeviceDescriptor))
                {
                    // The connection is created only for accepted descriptors and is handed to
                    // whichever probe the product id selects.
                    usbConnection = new UsbConnection(port, usbDeviceDescriptor);
                    
                    // Product id 0x82D0 selects the RCI probe, which runs only when the Rci or
                    // RciUpdate bit is set; with neither bit set the result is NoDevice.
                    if (usbDeviceDescriptor.ProductId == 0x000082D0)
                    {
                        IDeviceIdentityOnline rciDeviceIdentity = null;

                        // A communication timeout from the RCI probe is swallowed and reported as
                        // NoDevice rather than as an Exception state.
                        try
                        {
                            var rciDetectDevice = (_searchProtocolTypes & ProtocolType.Rci) == ProtocolType.Rci || (_searchProtocolTypes & ProtocolType.RciUpdate) == ProtocolType.RciUpdate ? new RciDetectDevice() : null;
                            if (rciDetectDevice != null)
                            {
                                rciDeviceIdentity = rciDetectDevice.DetectDevice(usbConnection);
                            }
                        }
                        catch (CommunicationLayer.Exceptions.CommunicationTimeOutException) {};

                        if (rciDeviceIdentity != null)
                        {
                            usbDeviceSearchResult.DeviceIdentity = rciDeviceIdentity;
                            usbDeviceSearchResult.DeviceSearchState = DeviceSearchState.DeviceIdentity;

                            Log.Info("USB " + port + ": RCI-Gerät gefunden (" + rciDeviceIdentity + ")");
                        }
                        else
                        {
                            usbDeviceSearchResult.DeviceSearchState = DeviceSearchState.NoDevice;

                            Log.Info("USB " + port + ": kein Gerät gefunden");
                        }
                    }
                    else if (usbDeviceDescriptor.ProductId == 0x000082D1)
                    {
                        // Product id 0x82D1 selects the TLV probe, enabled by the Tlv bit; the TLV
                        // detection prefixes the source with "USB " and creates the transmission
                        // with both extra USB flags set.
                        IDeviceIdentityOnline tlvDeviceIdentity = null;

                        var tlvDeviceDetection = (_searchProtocolTypes & ProtocolType.Tlv) == ProtocolType.Tlv ? new TlvDeviceDetection() : null;
                        if (tlvDeviceDetection != null)
                        {
                            tlvDeviceIdentity = tlvDeviceDetection.DetectDevice(usbConnection);
                        }
                        
                        if (tlvDeviceIdentity != null)
                        {
                            usbDeviceSearchResult.DeviceIdentity = tlvDeviceIdentity;
                            usbDeviceSearchResult.DeviceSearchState = DeviceSearchState.DeviceIdentity;

                            Log.Info("USB " + port + ": TLV-Gerät gefunden (" + tlvDeviceIdentity + ")");
                        }
                        else
                        {
                            usbDeviceSearchResult.DeviceSearchState = DeviceSearchState.NoDevice;

                            Log.Info("USB " + port + ": kein Gerät gefunden");
                        }
                    }
                    else
                    {
                        // Any other product id is treated as no device without probing.
                        usbDeviceSearchResult.DeviceSearchState = DeviceSearchState.NoDevice;

                        Log.Info("USB " + port + ": kein Gerät gefunden");
                    }
                }
                else
                {
                    // Descriptors rejected by CheckDescriptionIds also end as NoDevice.
                    usbDeviceSearchResult.DeviceSearchState = DeviceSearchState.NoDevice;

                    Log.Info("USB " + port + ": kein Gerät gefunden");
                }
            }
            catch (Exception e)
            {
                // Any exception other than the swallowed RCI timeout is stored with the Exception
                // state, so EndInvoke still returns a result.
                usbDeviceSearchResult.DeviceSearchState = DeviceSearchState.Exception;
                usbDeviceSearchResult.Exception = e;

                Log.Error(e.Message + "\n" + e.StackTrace);
            }
            finally
            {
            }

            return usbDeviceSearchResult;
        }

        private delegate DeviceSearchResult PortArgumentDelegate(ushort port);

        private void CallbackProcess(IAsyncResult result)
        {
            // Storing the result before raising AsyncSearchFinished means a caller polling the
            // flag finds the result already set.
            lock (LockDeviceSearchResult)
            {
                _deviceSearchResult = _portArgumentDelegate.EndInvoke(result);
            }

            lock (LockReady)
            {
                _asyncSearchFinished = true;
            }
        }
    }
}
