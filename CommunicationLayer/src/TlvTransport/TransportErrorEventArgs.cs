/*
 * Event data carrying an Exception, which Value casts back from the stored object.
 */
using System;

namespace CommunicationLayer.TlvTransport
{
    internal sealed class TransportErrorEventArgs : TransportEventArgs
    {
        internal TransportErrorEventArgs(Exception value) : base(value) { }

        internal Exception Value => (Exception)_value;
    }
}
