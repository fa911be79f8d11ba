/*
 * Abstract contract for a probe that takes a connection and returns an online device identity.
 */
using CommunicationLayer.Connection;
using CommunicationLayer.DeviceIdentity;

namespace CommunicationLayer.DeviceSearch
{
    internal abstract class BaseDeviceDetection
    {
        internal abstract IDeviceIdentityOnline DetectDevice(BaseConnection baseConnection);
    }
}
