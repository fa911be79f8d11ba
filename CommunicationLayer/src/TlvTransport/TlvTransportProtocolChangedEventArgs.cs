/*
 * Event data carrying a ProtocolVersion; Value casts the stored object back to that type.
 */
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.TlvTransport
{
    internal sealed class TlvTransportProtocolChangedEventArgs : TransportEventArgs
    {
        internal TlvTransportProtocolChangedEventArgs(ProtocolVersion value) : base(value) { }

        internal ProtocolVersion Value => (ProtocolVersion)_value;
    }
}
