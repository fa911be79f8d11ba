/*
 * Event data carrying a TLV object, returned typed by a Value that hides the base property.
 */
using TLV;

namespace CommunicationLayer.TlvTransport
{
    internal class TlvTransportEventArgs : TransportEventArgs
    {
        internal TlvTransportEventArgs(ITlvObject value) : base(value) { }

        internal new ITlvObject Value => (ITlvObject)_value;
    }
}
