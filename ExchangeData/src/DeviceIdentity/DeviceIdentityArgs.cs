using System;

namespace ExchangeData.DeviceIdentity
{
    /// <summary>
    /// Event Argumente für einen Event der Classe DeviceIdentity übergibt.
    /// </summary>
    public class DeviceIdentityArgs : System.EventArgs
    {
        /// <summary>
        /// Wraps a single identity for events, and the identity may be null because it is not
        /// checked.
        /// </summary>
        public DeviceIdentityArgs(IDeviceIdentity deviceIdentity)
        {
            this.DeviceIdentity = deviceIdentity;
        }

        /// <summary>
        /// Die Gerätedaten
        /// </summary>
        public IDeviceIdentity DeviceIdentity { get; private set; }
    }
}
