using System;
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.CommunicationInterface
{
    public sealed class DeviceIdentityEventArgs : EventArgs
    {
        public DeviceIdentityEventArgs(IDeviceIdentity deviceIdentity)
        {
            // The identity is stored as given; the constructor does not check for null.
            DeviceIdentity = deviceIdentity;
        }

        public IDeviceIdentity DeviceIdentity { get; }
    }
}
