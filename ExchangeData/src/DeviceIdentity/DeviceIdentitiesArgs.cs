using System;
using System.Collections.Generic;
using ExchangeData.DeviceIdentity;

namespace ExchangeData.DeviceIdentity
{
    /// <summary>
    /// Event Argumente für einen Event der DeviceIdentities Arrayliste übergibt.
    /// </summary>
    public class DeviceIdentitiesArgs:System.EventArgs
    {
        /// <summary>
        /// The sequence is kept by reference and is not copied, so a lazy sequence is evaluated by
        /// each reader.
        /// </summary>
        public DeviceIdentitiesArgs(IEnumerable<IDeviceIdentity> deviceIdentities)
        {
            DeviceIdentities = deviceIdentities;
        }

        /// <summary>
        /// Die Gerätedaten
        /// </summary>
        public IEnumerable<IDeviceIdentity> DeviceIdentities { get; }
    }
}
