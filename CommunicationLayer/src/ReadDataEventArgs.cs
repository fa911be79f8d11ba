/*
 * Passes one block of received bytes to event handlers. The array is kept by reference, not
 * copied.
 */
using System;

namespace CommunicationLayer
{
    public class ReadDataEventArgs : EventArgs
    {
        private readonly byte[] _data;

        public ReadDataEventArgs(byte[] data)
        {
            _data = data;
        }

        public byte[] Data
        {
            get { return _data; }
        }
    }
}
