using System;

namespace CommunicationLayer.CommunicationInterface
{
    public class DebugEventArgs : EventArgs
    {
        private byte[] _debugData;

        public DebugEventArgs(byte[] debugData)
        {
            // Stores the caller's array itself, so later changes to it show through DebugData.
            _debugData = debugData;
        }

        public byte[] DebugData => _debugData;
    }
}
