/*
 * Carries one value of any type as event data, fixed when constructed.
 */
using System;

namespace ExchangeData.EventArgs
{
    public class EventArgs<T> : System.EventArgs
    {
        public T Payload { get; private set; }
        public EventArgs(T payload)
        {
            Payload = payload;
        }
    }
}
