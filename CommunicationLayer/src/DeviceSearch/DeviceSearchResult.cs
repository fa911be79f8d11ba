/*
 * Holds the outcome of one device probe: the state starts as NoDevice, and the searchers set
 * Exception or DeviceIdentity only together with the matching state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CommunicationLayer.DeviceIdentity;

namespace CommunicationLayer.DeviceSearch
{
    internal class DeviceSearchResult
    {
        internal DeviceSearchResult()
        {
            DeviceSearchState = DeviceSearchState.NoDevice;
        }

        public DeviceSearchState DeviceSearchState { get; set; }

        public Exception Exception { get; set; }

        public IDeviceIdentityOnline DeviceIdentity { get; set; }
    }
}
