/*
 * Base event data holding one untyped payload, which subclasses cast back to their own type.
 */
using System;

namespace CommunicationLayer.TlvTransport
{
    internal abstract class TransportEventArgs : EventArgs
    {
        protected object _value;

        protected TransportEventArgs(object value)
        {
            _value = value;
        }

        internal virtual object Value => _value;
    }
}
