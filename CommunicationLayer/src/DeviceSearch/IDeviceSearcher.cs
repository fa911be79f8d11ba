using System;
using System.Collections.Generic;

using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.EventArgs;

namespace CommunicationLayer.DeviceSearch
{
    /// <summary>
    /// Provides interface for specific ways of searching devices, currently 
    /// CI, APM and Ethernet devices. Only one type at a time can be selected.
    /// </summary>
    public interface IDeviceSearcher
    {
        /// <summary>
        /// Provides a list of <see cref="IDeviceIdentity"/> objects which are plugged into Computer [Reha Device].
        /// </summary>
        event EventHandler<DeviceIdentitiesArgs> DevicesChanged;
        /// <summary>
        /// Provides a device search status.
        /// </summary>
        event EventHandler<DeviceSearcherStatusChangedArgs> DeviceSearcherStatusChanged;

        /// <summary>
        /// Provides a list of available devices.
        /// </summary>
        /// <returns>Available devices.</returns> 
        IEnumerable<IDeviceIdentity> GetAvailableDevices();

        /// <summary>
        /// Tells if this DeviceSearcher is active or not.
        /// </summary>
        EnumDevSearcherStatus SearchingStatus { get; }

        /// <summary>
        /// Starts device search. Returns when search process has been started.
        /// Found devices are reported asynchronously via callback event <see cref="DevicesChanged"/>.
        /// </summary>
        void Start();

        /// <summary>
        /// Only pauses the active search after it has completed, but can be quickly started 
        /// where it left off. 
        /// </summary>
        void Pause();

        /// <summary>
        /// Requests to stop and erase available devices, while returning right away.
        /// </summary>
        void Stop();
        
    }
}
